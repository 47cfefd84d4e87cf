// Stand-in for the Revit API: the stand-in's model file (.rvt), plain UTF-8 text, one element a line:
//   <kind>; <key>=<value>; <key>=<value> ...
// Lengths in mm, points "x,y" or "x,y,z", point lists "x,y x,y ...", angles in degrees, forces in kN
// (kN/m, kN/m²). '#' starts a comment line. Kinds: level, view3d, grid, phase, walltype, floortype, family,
// wall, door, window, opening (the last three belong to the wall line above them), column, beam,
// brace, floor, pointload, lineload, areaload, directshape. A key that the kind does not name sets the element's
// parameter of that name; phase= and demolished= set its phases. The README describes each kind.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.DB
{
    internal class ModelFile
    {
        private readonly Document m_doc;
        private readonly string m_dir;
        private Wall m_lastWall;
        private List<KeyValuePair<string, string>> m_fields;
        private readonly HashSet<string> m_used = new HashSet<string>();

        private ModelFile(Document doc, string dir)
        {
            m_doc = doc;
            m_dir = dir;
        }

        public static Document Read(Autodesk.Revit.ApplicationServices.Application app, string path)
        {
            Document doc = new Document(app, path);
            ModelFile mf = new ModelFile(doc, Path.GetDirectoryName(Path.GetFullPath(path)));
            string[] lines = File.ReadAllLines(path);
            doc.Load(() =>
            {
                for (int i = 0; i < lines.Length; i++)
                {
                    string line = lines[i].Trim();
                    if (line == "" || line.StartsWith("#"))
                        continue;
                    try
                    {
                        mf.ReadLine(line);
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidDataException(path + ":" + (i + 1) + ": " + ex.Message, ex);
                    }
                }
                // Every project has a text type; it comes after the file's elements, so their ids stay in file order.
                TextNoteType.AddDefault(doc);
                doc.AddStandardTypes();
            });
            doc.ActiveView = new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).FirstElement() as View;
            return doc;
        }

        private void ReadLine(string line)
        {
            string[] parts = line.Split(';');
            m_fields = parts.Skip(1).Where(p => p.Trim() != "").Select(p =>
            {
                int eq = p.IndexOf('=');
                if (eq < 0)
                    throw new FormatException("'" + p.Trim() + "' is not key=value");
                return new KeyValuePair<string, string>(p.Substring(0, eq).Trim(), p.Substring(eq + 1).Trim());
            }).ToList();
            m_used.Clear();
            Element e = null;
            string kind = parts[0].Trim();
            switch (kind)
            {
                case "level":
                    Level level = Level.Create(m_doc, Mm(Get("elevation")));
                    level.InitName(Get("name"));
                    level.get_Parameter(BuiltInParameter.LEVEL_IS_STRUCTURAL).Set(int.Parse(Get("structural", "1")));
                    ViewPlan.Create(m_doc, ElementId.InvalidElementId, level.Id);
                    e = level;
                    break;
                case "grid":
                    e = m_doc.AddElement(new Grid { Category = Category.Get(BuiltInCategory.OST_Grids), Curve = CurveOf(0) });
                    e.InitName(Get("name"));
                    break;
                case "view3d":
                    e = View3D.CreateIsometric(m_doc, ElementId.InvalidElementId);
                    e.InitName(Get("name"));
                    break;
                case "phase":
                    e = m_doc.AddElement(new Phase());
                    e.InitName(Get("name"));
                    break;
                case "walltype":
                    WallType wt = m_doc.AddElement(new WallType { Category = Category.Get(BuiltInCategory.OST_Walls), FamilyName = "基本墙" });
                    wt.m_structure = Layer(Get("width"));
                    e = wt;
                    e.InitName(Get("name"));
                    break;
                case "floortype":
                    FloorType ft = m_doc.AddElement(new FloorType { Category = Category.Get(BuiltInCategory.OST_Floors), FamilyName = "楼板" });
                    ft.m_structure = Layer(Get("thickness"));
                    ft.IsFoundationSlab = Get("foundation", "0") == "1";
                    e = ft;
                    e.InitName(Get("name"));
                    break;
                case "family":
                    string file = Path.Combine(m_dir, Get("file"));
                    if (!m_doc.LoadFamily(file))
                        throw new FileNotFoundException("cannot load the family " + file);
                    break;
                case "wall":
                    e = NewWall();
                    break;
                case "door":
                case "window":
                    Level hostLevel = (Level)m_doc.GetElement(Host().LevelId);
                    XYZ at = Pt(Get("at"), hostLevel.Elevation * 304.8 + double.Parse(Get("sill", "0")));
                    e = m_doc.Create.NewFamilyInstance(at, Symbol(), Host(), hostLevel, StructuralType.NonStructural);
                    break;
                case "opening":
                    e = m_doc.Create.NewOpening(Host(), Pt(Get("from"), 0), Pt(Get("to"), 0));
                    break;
                case "column":
                    e = NewColumn();
                    break;
                case "beam":
                case "brace":
                    e = NewFraming(kind == "beam" ? StructuralType.Beam : StructuralType.Brace);
                    break;
                case "floor":
                    e = NewFloor();
                    break;
                case "pointload":
                    e = NewLoad(new PointLoad { Point = Pt(Get("at"), 0) }, BuiltInCategory.OST_PointLoads, "", 1e6 / 304.8);
                    break;
                case "lineload":
                    e = NewLoad(new LineLoad { StartPoint = Pt(Get("from"), 0), EndPoint = Pt(Get("to"), 0) }, BuiltInCategory.OST_LineLoads, " 1", 1000);
                    break;
                case "areaload":
                    AreaLoad al = new AreaLoad();
                    CurveLoop loop = new CurveLoop();
                    loop.m_curves.AddRange(Outline(Get("outline"), 0));
                    al.m_loops.Add(loop);
                    e = NewLoad(al, BuiltInCategory.OST_AreaLoads, " 1", 304.8);
                    break;
                case "directshape":
                    CurveLoop shape = CurveLoop.Create(Outline(Get("outline"), double.Parse(Get("bottom"))));
                    DirectShape ds = DirectShape.CreateElement(m_doc, new ElementId(BuiltInCategory.OST_GenericModel));
                    ds.SetShape(new GeometryObject[] { GeometryCreationUtilities.CreateExtrusionGeometry(new[] { shape }, XYZ.BasisZ, Mm(Get("top")) - Mm(Get("bottom"))) });
                    e = ds;
                    break;
                default:
                    throw new FormatException("unknown kind '" + kind + "'");
            }
            if (GetOr("phase") != null)
                e.AddParameter("创建的阶段", StorageType.ElementId, ParameterType.Invalid, Named<Phase>(Get("phase")).Id);
            if (GetOr("demolished") != null)
                e.AddParameter("拆除的阶段", StorageType.ElementId, ParameterType.Invalid, Named<Phase>(Get("demolished")).Id);
            foreach (KeyValuePair<string, string> kv in m_fields.Where(kv => !m_used.Contains(kv.Key)))
                SetParameter(e, kv.Key, kv.Value);
        }

        private Wall NewWall()
        {
            Level level = Named<Level>(Get("level"));
            double baseOffset = Mm(Get("baseoffset", "0"));
            Curve curve = CurveOf(level.Elevation * 304.8 + baseOffset * 304.8);
            double height = GetOr("top") == null ? Mm(Get("height")) : 0;
            Wall wall = Wall.Create(m_doc, curve, Named<WallType>(Get("type")).Id, level.Id, height, baseOffset, false, Get("structural", "1") == "1");
            if (GetOr("top") != null)
                wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(Named<Level>(Get("top")).Id);
            wall.get_Parameter(BuiltInParameter.WALL_TOP_OFFSET).Set(Mm(Get("topoffset", "0")));
            m_lastWall = wall;
            return wall;
        }

        private FamilyInstance NewColumn()
        {
            Level level = Named<Level>(Get("level"));
            Level top = Named<Level>(Get("top"));
            double baseOffset = Mm(Get("baseoffset", "0"));
            double topOffset = Mm(Get("topoffset", "0"));
            FamilyInstance fi;
            if (GetOr("at") != null)
            {
                fi = m_doc.Create.NewFamilyInstance(Pt(Get("at"), (level.Elevation + baseOffset) * 304.8), Symbol(), level, StructuralType.Column);
                fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(top.Id);
                fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).Set(topOffset);
                double rot = double.Parse(Get("rotation", "0")) * Math.PI / 180;
                ((LocationPoint)fi.Location).Rotate(Line.CreateUnbound(((LocationPoint)fi.Location).Point, XYZ.BasisZ), rot);
                return fi;
            }
            // A slanted column runs from its base to its top.
            fi = m_doc.Create.NewFamilyInstance(Line.CreateBound(Pt(Get("from"), 0), Pt(Get("to"), 0)), Symbol(), level, StructuralType.Column);
            fi.AddParameter("底部标高", StorageType.ElementId, ParameterType.Invalid, level.Id, BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
            fi.AddParameter("底部偏移", StorageType.Double, ParameterType.Length, baseOffset, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
            fi.AddParameter("顶部标高", StorageType.ElementId, ParameterType.Invalid, top.Id, BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
            fi.AddParameter("顶部偏移", StorageType.Double, ParameterType.Length, topOffset, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
            return fi;
        }

        /// <summary>A beam or a brace; its curve's heights are absolute, the level's elevation by default.</summary>
        private FamilyInstance NewFraming(StructuralType st)
        {
            Level level = Named<Level>(Get("level"));
            double z = level.Elevation * 304.8;
            XYZ p0 = Pt(Get("from"), z);
            XYZ p1 = Pt(Get("to"), z);
            return m_doc.Create.NewFamilyInstance(Line.CreateBound(p0, p1), Symbol(), level, st);
        }

        private Floor NewFloor()
        {
            Level level = Named<Level>(Get("level"));
            double offset = Mm(Get("offset", "0"));
            double z = (level.Elevation + offset) * 304.8;
            CurveArray profile = new CurveArray();
            profile.AddRange(Outline(Get("outline"), z));
            Floor floor = m_doc.Create.NewFloor(profile, Named<FloorType>(Get("type")), level, true);
            floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).Set(offset);
            foreach (KeyValuePair<string, string> kv in m_fields.Where(kv => kv.Key == "hole"))
            {
                CurveArray hole = new CurveArray();
                hole.AddRange(Outline(kv.Value, z));
                Opening op = m_doc.AddElement(new Opening { Category = Category.Get(BuiltInCategory.OST_FloorOpening), Host = floor, BoundaryCurves = hole });
                op.InitName("楼板洞口");
            }
            m_used.Add("hole");
            return floor;
        }

        /// <summary>A load with its forces (kN-based values times toInternal) and moments, in its load case.</summary>
        private Element NewLoad(Element load, BuiltInCategory bic, string suffix, double toInternal)
        {
            load.Category = Category.Get(bic);
            m_doc.AddElement(load);
            load.InitName(load.Category.Name);
            foreach (string f in new[] { "Fx", "Fy", "Fz" })
                load.AddParameter(f + suffix, StorageType.Double, ParameterType.Number, double.Parse(Get(f.ToLower(), "0")) * toInternal);
            foreach (string m in new[] { "Mx", "My", "Mz" })
                load.AddParameter(m + suffix, StorageType.Double, ParameterType.Number, double.Parse(Get(m.ToLower(), "0")) * 1e9 / (304.8 * 304.8));
            string caseName = Get("case", "DL1 (1)");
            LoadCase lc = new FilteredElementCollector(m_doc).OfClass(typeof(LoadCase)).FirstOrDefault(c => c.Name == caseName) as LoadCase;
            if (lc == null)
            {
                lc = m_doc.AddElement(new LoadCase());
                lc.InitName(caseName);
            }
            load.AddParameter("荷载工况", StorageType.ElementId, ParameterType.Invalid, lc.Id);
            return load;
        }

        private void SetParameter(Element e, string name, string value)
        {
            Parameter p = e?.LookupParameter(name);
            if (p == null)
                throw new FormatException("no field or parameter '" + name + "'");
            switch (p.StorageType)
            {
                case StorageType.Double:
                    double d = double.Parse(value);
                    p.Set(p.Definition.ParameterType == ParameterType.Length ? d / 304.8 : p.Definition.ParameterType == ParameterType.Angle ? d * Math.PI / 180 : d);
                    break;
                case StorageType.Integer: p.Set(int.Parse(value)); break;
                case StorageType.ElementId: p.Set(m_doc.Elements.First(x => x.Name == value).Id); break;
                default: p.Set(value); break;
            }
        }

        private string GetOr(string key)
        {
            m_used.Add(key);
            return m_fields.Where(kv => kv.Key == key).Select(kv => kv.Value).FirstOrDefault();
        }

        private string Get(string key, string def = null)
        {
            string v = GetOr(key) ?? def;
            if (v == null)
                throw new FormatException("missing " + key + "=");
            return v;
        }

        private T Named<T>(string name) where T : Element
        {
            T e = m_doc.Elements.OfType<T>().FirstOrDefault(x => x.Name == name);
            if (e == null)
                throw new FormatException("no " + typeof(T).Name + " named '" + name + "'");
            return e;
        }

        /// <summary>The family type named "type" or "family:type", made active.</summary>
        private FamilySymbol Symbol()
        {
            string name = Get("type");
            FamilySymbol s = m_doc.Elements.OfType<FamilySymbol>().FirstOrDefault(x => x.Name == name || x.FamilyName + ":" + x.Name == name);
            if (s == null)
                throw new FormatException("no family type '" + name + "'");
            s.Activate();
            return s;
        }

        private Wall Host()
        {
            if (m_lastWall == null)
                throw new FormatException("no wall line above");
            return m_lastWall;
        }

        private static double Mm(string v)
        {
            return double.Parse(v) / 304.8;
        }

        private static XYZ Pt(string v, double zMm)
        {
            double[] c = v.Split(',').Select(double.Parse).ToArray();
            return new XYZ(c[0] / 304.8, c[1] / 304.8, (c.Length > 2 ? c[2] : zMm) / 304.8);
        }

        /// <summary>The line from= to=, or the arc through via=.</summary>
        private Curve CurveOf(double zMm)
        {
            XYZ p0 = Pt(Get("from"), zMm);
            XYZ p1 = Pt(Get("to"), zMm);
            return GetOr("via") == null ? (Curve)Line.CreateBound(p0, p1) : Arc.Create(p0, p1, Pt(Get("via"), zMm));
        }

        /// <summary>A closed polygon through the points.</summary>
        private static List<Curve> Outline(string v, double zMm)
        {
            List<XYZ> pts = v.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p => Pt(p, zMm)).ToList();
            return pts.Select((p, i) => (Curve)Line.CreateBound(p, pts[(i + 1) % pts.Count])).ToList();
        }

        private static CompoundStructure Layer(string widthMm)
        {
            return CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer(Mm(widthMm), MaterialFunctionAssignment.Structure, ElementId.InvalidElementId) });
        }
    }
}
