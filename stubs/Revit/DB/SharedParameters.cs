// Stand-in for the Revit API: shared parameters. The application's shared-parameter file holds groups
// of definitions (Revit's own text format, tab-separated: GROUP <id> <name>, PARAM <guid> <name>
// <TYPE> <data category> <group id> <visible> ...); a document binds definitions to categories, and
// every element of a bound category (types aside) then has the parameter, empty until it is set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class DefinitionFile
    {
        private const string Header = "# This is a Revit shared parameter file.\n# Do not edit manually.\n*META\tVERSION\tMINVERSION\nMETA\t2\t1\n";

        internal DefinitionFile(string path)
        {
            Filename = path;
            Groups = new DefinitionGroups(this);
            Dictionary<string, DefinitionGroup> ids = new Dictionary<string, DefinitionGroup>();
            foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')))
            {
                if (f[0] == "GROUP")
                    ids[f[1]] = Groups.Add(f[2]);
                else if (f[0] == "PARAM")
                    ids[f[5]].Definitions.Add(new ExternalDefinition(f[2], (ParameterType)Enum.Parse(typeof(ParameterType), f[3], true), new Guid(f[1])));
            }
        }

        public string Filename { get; }
        public DefinitionGroups Groups { get; }

        internal void Save()
        {
            List<string> lines = new List<string> { "*GROUP\tID\tNAME" };
            lines.AddRange(Groups.Select((g, i) => "GROUP\t" + (i + 1) + "\t" + g.Name));
            lines.Add("*PARAM\tGUID\tNAME\tDATATYPE\tDATACATEGORY\tGROUP\tVISIBLE\tDESCRIPTION\tUSERMODIFIABLE");
            lines.AddRange(Groups.SelectMany((g, i) => g.Definitions.Cast<ExternalDefinition>().Select(d =>
                "PARAM\t" + d.GUID + "\t" + d.Name + "\t" + d.ParameterType.ToString().ToUpper() + "\t\t" + (i + 1) + "\t1\t\t1")));
            File.WriteAllText(Filename, Header + string.Join("\n", lines) + "\n");
        }
    }

    public partial class DefinitionGroups : List<DefinitionGroup>
    {
        private readonly DefinitionFile m_file;

        internal DefinitionGroups(DefinitionFile file) { m_file = file; }

        public DefinitionGroup get_Item(string name) { return this.FirstOrDefault(g => g.Name == name); }

        public DefinitionGroup Create(string name)
        {
            DefinitionGroup g = Add(name);
            m_file.Save();
            return g;
        }

        internal DefinitionGroup Add(string name)
        {
            DefinitionGroup g = new DefinitionGroup(name, m_file);
            Add(g);
            return g;
        }
    }

    public partial class DefinitionGroup
    {
        internal DefinitionGroup(string name, DefinitionFile file) { Name = name; Definitions = new Definitions(file); }

        public string Name { get; }
        public Definitions Definitions { get; }
    }

    public partial class Definitions : List<Definition>
    {
        private readonly DefinitionFile m_file;

        internal Definitions(DefinitionFile file) { m_file = file; }

        public Definition get_Item(string name) { return this.FirstOrDefault(d => d.Name == name); }

        public Definition Create(ExternalDefinitionCreationOptions options)
        {
            if (get_Item(options.Name) != null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("A definition named " + options.Name + " exists in the group already.");
            ExternalDefinition def = new ExternalDefinition(options.Name, options.Type, Guid.NewGuid());
            Add(def);
            m_file.Save();
            return def;
        }
    }

    public partial class ExternalDefinitionCreationOptions
    {
        public ExternalDefinitionCreationOptions(string name, ParameterType type) { Name = name; Type = type; }

        public string Name { get; }
        public ParameterType Type { get; }
        public bool Visible { get; set; } = true;
    }

    public partial class ExternalDefinition : Definition
    {
        internal ExternalDefinition(string name, ParameterType type, Guid guid) : base(name, type) { GUID = guid; }

        public Guid GUID { get; }
    }

    public partial class CategorySet : List<Category>
    {
        public bool Insert(Category category)
        {
            if (Contains(category))
                return false;
            Add(category);
            return true;
        }
    }

    public abstract partial class Binding
    {
    }

    public abstract partial class ElementBinding : Binding
    {
        public CategorySet Categories { get; set; } = new CategorySet();
    }

    public partial class InstanceBinding : ElementBinding
    {
    }

    /// <summary>The document's bindings of shared parameters to categories, by definition name.</summary>
    public partial class BindingMap
    {
        private readonly Document m_doc;
        private readonly Dictionary<string, Binding> m_map = new Dictionary<string, Binding>();

        internal BindingMap(Document doc) { m_doc = doc; }

        public Binding get_Item(Definition key) { return m_map.TryGetValue(key.Name, out Binding b) ? b : null; }

        public bool Contains(Definition key) { return m_map.ContainsKey(key.Name); }

        /// <summary>Binds the definition; false when it is bound already.</summary>
        public bool Insert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            if (Contains(key))
                return false;
            Bind(key, item, parameterGroup);
            return true;
        }

        /// <summary>Binds the definition anew: the elements of categories no longer bound lose the parameter.</summary>
        public bool ReInsert(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            Bind(key, item, parameterGroup);
            return true;
        }

        private void Bind(Definition key, Binding item, BuiltInParameterGroup parameterGroup)
        {
            Binding old = get_Item(key);
            m_doc.Modify(() => { if (old == null) m_map.Remove(key.Name); else m_map[key.Name] = old; });
            m_map[key.Name] = item;
            CategorySet cats = ((ElementBinding)item).Categories;
            ExternalDefinition ext = key as ExternalDefinition;
            foreach (Element e in m_doc.Elements.Where(x => !(x is ElementType) && x.Category != null))
            {
                Parameter p = e.m_params.FirstOrDefault(x => x.Definition.Name == key.Name && x.IsShared);
                bool bound = cats.Any(c => c.Id == e.Category.Id);
                if (bound && p == null)
                {
                    Definition def = new ExternalDefinition(key.Name, key.ParameterType, ext?.GUID ?? Guid.NewGuid()) { ParameterGroup = parameterGroup };
                    Parameter added = e.AddParameter(def, StorageOf(key.ParameterType));
                    m_doc.Modify(() => e.m_params.Remove(added));
                }
                else if (!bound && p != null)
                {
                    int at = e.m_params.IndexOf(p);
                    e.m_params.Remove(p);
                    m_doc.Modify(() => e.m_params.Insert(at, p));
                }
            }
        }

        private static StorageType StorageOf(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Integer:
                case ParameterType.YesNo: return StorageType.Integer;
                case ParameterType.Number:
                case ParameterType.Length:
                case ParameterType.Angle: return StorageType.Double;
                case ParameterType.Material: return StorageType.ElementId;
                default: return StorageType.String;
            }
        }
    }

    public partial class Document
    {
        private BindingMap m_bindings;

        public BindingMap ParameterBindings { get { return m_bindings ?? (m_bindings = new BindingMap(this)); } }
    }

    public partial class Parameter
    {
        /// <summary>True for a shared parameter, bound to the element's category from a shared-parameter file.</summary>
        public bool IsShared { get { return Definition is ExternalDefinition; } }
    }
}

namespace Autodesk.Revit.Creation
{
    /// <summary>The application's creation calls (Application.Create).</summary>
    public partial class Application
    {
        public Autodesk.Revit.DB.CategorySet NewCategorySet() { return new Autodesk.Revit.DB.CategorySet(); }

        public Autodesk.Revit.DB.InstanceBinding NewInstanceBinding(Autodesk.Revit.DB.CategorySet categories)
        {
            return new Autodesk.Revit.DB.InstanceBinding { Categories = categories };
        }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public partial class Application
    {
        public Autodesk.Revit.Creation.Application Create { get; } = new Autodesk.Revit.Creation.Application();

        /// <summary>The shared-parameter file's path; empty until one is chosen.</summary>
        public string SharedParametersFilename { get; set; } = "";

        /// <summary>The shared-parameter file; null when none is chosen or it does not exist.</summary>
        public Autodesk.Revit.DB.DefinitionFile OpenSharedParameterFile()
        {
            if (string.IsNullOrEmpty(SharedParametersFilename) || !File.Exists(SharedParametersFilename))
                return null;
            return new Autodesk.Revit.DB.DefinitionFile(SharedParametersFilename);
        }
    }
}
