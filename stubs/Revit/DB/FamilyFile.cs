// Stand-in for the Revit API: the stand-in's family file (.rfa), plain UTF-8 text of key=value lines:
//   category=OST_StructuralColumns      the family's category (a BuiltInCategory name)
//   param=b,Length                      a type parameter and its kind (Length, Text, Integer, Number)
//   instparam=第一行,Text                an instance parameter and its kind (also YesNo); instances start at 0 or ""
//   type=300x600                        a type; the lines after it give its values
//   b=300                               a value (lengths in millimetres)
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Autodesk.Revit.DB
{
    internal class FamilyFile
    {
        public BuiltInCategory Category = BuiltInCategory.OST_GenericModel;
        public readonly List<Definition> Params = new List<Definition>();
        public readonly List<Definition> InstanceParams = new List<Definition>();
        public readonly List<KeyValuePair<string, Dictionary<string, string>>> Types = new List<KeyValuePair<string, Dictionary<string, string>>>();

        public static FamilyFile Read(string path)
        {
            FamilyFile ff = new FamilyFile();
            Dictionary<string, string> values = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("#") || eq < 0) continue;
                string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                if (key == "category") ff.Category = (BuiltInCategory)Enum.Parse(typeof(BuiltInCategory), value);
                else if (key == "param" || key == "instparam")
                {
                    string[] p = value.Split(',');
                    (key == "param" ? ff.Params : ff.InstanceParams).Add(new Definition(p[0].Trim(), (ParameterType)Enum.Parse(typeof(ParameterType), p[1].Trim())));
                }
                else if (key == "type")
                {
                    values = new Dictionary<string, string>();
                    ff.Types.Add(new KeyValuePair<string, Dictionary<string, string>>(value, values));
                }
                else if (values != null) values[key] = value;
            }
            return ff;
        }

        /// <summary>The parameters of one type, as the elements of a document hold them (lengths in feet).</summary>
        public void AddParameters(Element e, Dictionary<string, string> values)
        {
            foreach (Definition def in Params)
            {
                values.TryGetValue(def.Name, out string v);
                switch (def.ParameterType)
                {
                    case ParameterType.Length:
                        e.AddParameter(def.Name, StorageType.Double, def.ParameterType, v == null ? 0.0 : double.Parse(v) / 304.8);
                        break;
                    case ParameterType.Number:
                        e.AddParameter(def.Name, StorageType.Double, def.ParameterType, v == null ? 0.0 : double.Parse(v));
                        break;
                    case ParameterType.Integer:
                    case ParameterType.YesNo:
                        e.AddParameter(def.Name, StorageType.Integer, def.ParameterType, v == null ? 0 : int.Parse(v));
                        break;
                    default:
                        e.AddParameter(def.Name, StorageType.String, def.ParameterType, v ?? "");
                        break;
                }
            }
        }

        /// <summary>Loads the family into a project document as Revit does: a Family with one FamilySymbol a type.</summary>
        public Family LoadInto(Document doc, string name)
        {
            Family family = doc.AddElement(new Family { FamilyCategory = DB.Category.Get(Category) });
            family.InitName(name);
            family.m_instanceParams.AddRange(InstanceParams);
            foreach (KeyValuePair<string, Dictionary<string, string>> t in Types)
            {
                FamilySymbol s = doc.AddElement(new FamilySymbol { Category = family.FamilyCategory, FamilyName = name, m_familyId = family.Id });
                s.InitName(t.Key);
                AddParameters(s, t.Value);
                family.m_symbols.Add(s.Id);
            }
            return family;
        }
    }

    public partial class Family
    {
        /// <summary>The instance parameters that each instance of the family gets.</summary>
        internal readonly List<Definition> m_instanceParams = new List<Definition>();
    }
}
