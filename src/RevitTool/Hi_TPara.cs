using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.ExtensibleStorage;
using Autodesk.Revit.UI;

namespace RevitTool
{
    /// <summary>
    /// Reading and writing element parameters by name. Lengths stay in feet, as Revit keeps them.
    /// </summary>
    public static class Hi_TPara
    {
        /// <summary>The value of a named parameter as T; T's default where the element has no such parameter.</summary>
        public static T GetParaValue<T>(this Autodesk.Revit.DB.Element elem, string strName)
        {
            Parameter para = elem.LookupParameter(strName);
            if (para == null)
                return default(T);
            object value;
            switch (para.StorageType)
            {
                case StorageType.Double: value = para.AsDouble(); break;
                case StorageType.Integer: value = para.AsInteger(); break;
                case StorageType.ElementId: value = para.AsElementId(); break;
                default: value = para.AsString() ?? ""; break;
            }
            if (value is T)
                return (T)value;
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public static bool SetParaValue<T>(this Autodesk.Revit.DB.Element elem, string strName, T value)
        {
            Parameter para = elem.LookupParameter(strName);
            return para != null && SetValue(para, value);
        }

        public static bool SetParaValue<T>(this Autodesk.Revit.DB.Element elem, BuiltInParameter bip, T value)
        {
            Parameter para = elem.get_Parameter(bip);
            return para != null && SetValue(para, value);
        }

        private static bool SetValue(Parameter para, object value)
        {
            if (para.IsReadOnly)
                return false;
            switch (para.StorageType)
            {
                case StorageType.Double: return para.Set(Convert.ToDouble(value));
                case StorageType.Integer: return para.Set(Convert.ToInt32(value));
                case StorageType.ElementId: return para.Set((ElementId)value);
                default: return para.Set(Convert.ToString(value));
            }
        }

        /// <summary>
        /// The length parameters of an element by name; values in millimetres when bMM holds, else in feet.
        /// </summary>
        public static Dictionary<string, double> FindElementLengthPara(Document doc, ElementId id, bool bMM)
        {
            Dictionary<string, double> dict = new Dictionary<string, double>();
            Autodesk.Revit.DB.Element elem = doc.GetElement(id);
            if (elem == null)
                return dict;
            foreach (Parameter para in elem.Parameters)
            {
                if (para.Definition.ParameterType == ParameterType.Length && !dict.ContainsKey(para.Definition.Name))
                    dict.Add(para.Definition.Name, bMM ? para.AsDouble() * 304.8 : para.AsDouble());
            }
            return dict;
        }

        /// <summary>A named parameter's value as the user sees it (lengths in mm); "" where there is none.</summary>
        public static string GetParaString(Autodesk.Revit.DB.Element elem, string strName)
        {
            Parameter para = elem.LookupParameter(strName);
            if (para == null)
                return "";
            return para.StorageType == StorageType.String ? para.AsString() ?? "" : para.AsValueString();
        }

        /// <summary>The writable parameters of the family instances of a category, each name once, in the order met.</summary>
        public static List<Parameter> ReturnFamilyInstancPara(ExternalCommandData cmdData, BuiltInCategory bic)
        {
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            return InstancePara(new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).OfCategory(bic));
        }

        /// <summary>The writable parameters of the walls, each name once.</summary>
        public static List<Parameter> ReturnWallPara(ExternalCommandData cmdData)
        {
            return InstancePara(new FilteredElementCollector(cmdData.Application.ActiveUIDocument.Document).OfClass(typeof(Wall)));
        }

        /// <summary>The writable parameters of the floors, each name once.</summary>
        public static List<Parameter> ReturnSlabPara(ExternalCommandData cmdData)
        {
            return InstancePara(new FilteredElementCollector(cmdData.Application.ActiveUIDocument.Document).OfClass(typeof(Floor)));
        }

        private static List<Parameter> InstancePara(IEnumerable<Autodesk.Revit.DB.Element> elems)
        {
            return elems.SelectMany(e => e.Parameters.Cast<Parameter>()).Where(p => !p.IsReadOnly)
                .GroupBy(p => p.Definition.Name).Select(g => g.First()).ToList();
        }

        /// <summary>
        /// The group of that name in the application's shared-parameter file, made when absent. With
        /// no file chosen, the file is SharedParameters.txt in the add-in's application-data folder.
        /// </summary>
        public static DefinitionGroup CreateShareParameterGroup(Autodesk.Revit.ApplicationServices.Application app, string strGroup)
        {
            if (string.IsNullOrEmpty(app.SharedParametersFilename))
            {
                app.SharedParametersFilename = Path.Combine(Hi_TFilePath.ReturnAppDataPath(), "SharedParameters.txt");
            }
            if (!File.Exists(app.SharedParametersFilename))
            {
                File.WriteAllText(app.SharedParametersFilename, "");
            }
            DefinitionFile file = app.OpenSharedParameterFile();
            return file.Groups.get_Item(strGroup) ?? file.Groups.Create(strGroup);
        }

        /// <summary>The group's definition of that name, made with the type when absent.</summary>
        public static Definition CreateShareParamterRow(DefinitionGroup group, string strName, ParameterType type, bool bVisible)
        {
            return group.Definitions.get_Item(strName) ??
                group.Definitions.Create(new ExternalDefinitionCreationOptions(strName, type) { Visible = bVisible });
        }

        /// <summary>
        /// Binds the named definitions of a group of the shared-parameter file to the category's
        /// instances, under the parameter group pg; a definition bound to other categories keeps them.
        /// </summary>
        public static void BindSharedParameter(Document doc, Autodesk.Revit.ApplicationServices.Application app, Category category,
            string strGroup, List<string> names, BuiltInParameterGroup pg)
        {
            DefinitionGroup group = CreateShareParameterGroup(app, strGroup);
            foreach (string name in names)
            {
                Definition def = group.Definitions.get_Item(name);
                CategorySet cats = app.Create.NewCategorySet();
                cats.Insert(category);
                ElementBinding old = doc.ParameterBindings.get_Item(def) as ElementBinding;
                if (old == null)
                {
                    doc.ParameterBindings.Insert(def, app.Create.NewInstanceBinding(cats), pg);
                }
                else if (!old.Categories.Contains(category))
                {
                    foreach (Category c in old.Categories)
                    {
                        cats.Insert(c);
                    }
                    doc.ParameterBindings.ReInsert(def, app.Create.NewInstanceBinding(cats), pg);
                }
            }
        }

        /// <summary>
        /// Writes an entity of the schema strSchema (made with string fields strFields when absent)
        /// holding strValues on the element. A dimension's entity goes on the detail curves it
        /// measures too: Hi_TDwBase.CreateDimension draws them for it, so they are found with it.
        /// </summary>
        public static void AddElementEntity(Autodesk.Revit.DB.Element elem, string strSchema, List<string> strFields, List<string> strValues)
        {
            Schema schema = Schema.ListSchemas().FirstOrDefault(s => s.SchemaName == strSchema);
            if (schema == null)
            {
                SchemaBuilder builder = new SchemaBuilder(Guid.NewGuid());
                builder.SetSchemaName(strSchema);
                foreach (string strField in strFields)
                {
                    builder.AddSimpleField(strField, typeof(string));
                }
                schema = builder.Finish();
            }
            Entity entity = new Entity(schema);
            for (int i = 0; i < strFields.Count; i++)
            {
                entity.Set(strFields[i], strValues[i]);
            }
            elem.SetEntity(entity);
            Dimension dim = elem as Dimension;
            if (dim != null)
            {
                foreach (Reference r in dim.References)
                {
                    DetailCurve dtCv = elem.Document.GetElement(r.ElementId) as DetailCurve;
                    if (dtCv != null && dtCv.OwnerViewId == dim.OwnerViewId)
                    {
                        dtCv.SetEntity(entity);
                    }
                }
            }
        }

        /// <summary>The field strField of the element's entity of the schema strSchema; "NULL" where it has none.</summary>
        public static string GetElementEntity(Autodesk.Revit.DB.Element elem, string strSchema, string strField)
        {
            Schema schema = Schema.ListSchemas().FirstOrDefault(s => s.SchemaName == strSchema);
            if (schema == null)
            {
                return "NULL";
            }
            Entity entity = elem.GetEntity(schema);
            return entity.IsValid() ? entity.Get<string>(strField) : "NULL";
        }
    }
}
