// Stand-in for the Revit API: the element base, element types, categories and locations.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Element
    {
        internal readonly List<Parameter> m_params = new List<Parameter>();
        private string m_name = "";

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public Category Category { get; internal set; }
        public virtual ElementId LevelId { get; internal set; } = ElementId.InvalidElementId;
        public ElementId OwnerViewId { get; internal set; } = ElementId.InvalidElementId;
        public Location Location { get; internal set; }
        internal ElementId TypeId { get; set; } = ElementId.InvalidElementId;

        public virtual string Name
        {
            get { return m_name; }
            set { string old = m_name; Document?.Modify(() => m_name = old); m_name = value; }
        }

        internal void InitName(string name) { m_name = name; }

        public ParameterSet Parameters { get { return new ParameterSet(m_params); } }

        public ElementId GetTypeId() { return TypeId; }

        public Parameter LookupParameter(string name)
        {
            return m_params.FirstOrDefault(p => p.Definition.Name == name);
        }

        public IList<Parameter> GetParameters(string name)
        {
            return m_params.Where(p => p.Definition.Name == name).ToList();
        }

        public Parameter get_Parameter(BuiltInParameter bip)
        {
            return m_params.FirstOrDefault(p => p.Id == bip);
        }

        /// <summary>Adds a parameter to the element as Revit's own definitions or a family would.</summary>
        public Parameter AddParameter(string name, StorageType st, ParameterType pt, object value, BuiltInParameter bip = BuiltInParameter.INVALID)
        {
            Parameter p = new Parameter(this, new Definition(name, pt), st, bip, value);
            m_params.Add(p);
            return p;
        }

        internal Parameter AddParameter(Definition def, StorageType st)
        {
            Parameter p = new Parameter(this, def, st, BuiltInParameter.INVALID, null);
            m_params.Add(p);
            return p;
        }

        /// <summary>True where this element goes when the other is deleted (a hosted or owned element).</summary>
        internal virtual bool DependsOn(Element other) { return false; }

        public override string ToString() { return GetType().Name + " " + Id + " " + Name; }
    }

    public partial class ParameterSet : List<Parameter>
    {
        public ParameterSet(IEnumerable<Parameter> items) : base(items) { }
        public int Size { get { return Count; } }
        public bool IsEmpty { get { return Count == 0; } }
    }

    public partial class ElementType : Element
    {
        public string FamilyName { get; internal set; } = "";

        /// <summary>Revit renders a thumbnail of the type; the stand-in gives a blank image of the size asked for.</summary>
        public System.Drawing.Bitmap GetPreviewImage(System.Drawing.Size size) { return new System.Drawing.Bitmap(size.Width, size.Height); }
    }

    public partial class Category
    {
        private static readonly Dictionary<BuiltInCategory, string> s_names = new Dictionary<BuiltInCategory, string>
        {
            { BuiltInCategory.OST_Walls, "墙" }, { BuiltInCategory.OST_Floors, "楼板" },
            { BuiltInCategory.OST_Doors, "门" }, { BuiltInCategory.OST_Windows, "窗" },
            { BuiltInCategory.OST_Stairs, "楼梯" }, { BuiltInCategory.OST_GenericModel, "常规模型" },
            { BuiltInCategory.OST_StructuralColumns, "结构柱" }, { BuiltInCategory.OST_StructuralFraming, "结构框架" },
            { BuiltInCategory.OST_Levels, "标高" }, { BuiltInCategory.OST_Grids, "轴网" },
            { BuiltInCategory.OST_Views, "视图" }, { BuiltInCategory.OST_TextNotes, "文字注释" },
            { BuiltInCategory.OST_Lines, "线" }, { BuiltInCategory.OST_Materials, "材质" },
            { BuiltInCategory.OST_SWallRectOpening, "矩形直墙洞口" }, { BuiltInCategory.OST_FloorOpening, "楼板洞口" },
            { BuiltInCategory.OST_DetailComponents, "详图项目" }, { BuiltInCategory.OST_Dimensions, "尺寸标注" },
            { BuiltInCategory.OST_PointLoads, "点荷载" }, { BuiltInCategory.OST_LineLoads, "线荷载" },
            { BuiltInCategory.OST_AreaLoads, "面荷载" },
        };
        private static readonly Dictionary<BuiltInCategory, Category> s_all = new Dictionary<BuiltInCategory, Category>();

        private Category(BuiltInCategory bic)
        {
            BuiltInCategory = bic;
            Id = new ElementId((int)bic);
            // Unlike Revit, whose category names follow the language it runs in, this stub gives
            // fixed Chinese names to the listed categories and the enum name to any other
            // category.
            Name = s_names.TryGetValue(bic, out string n) ? n : bic.ToString();
        }

        public ElementId Id { get; }
        public string Name { get; }
        internal BuiltInCategory BuiltInCategory { get; }

        internal static Category Get(BuiltInCategory bic)
        {
            if (!s_all.TryGetValue(bic, out Category c))
            {
                c = new Category(bic);
                s_all.Add(bic, c);
            }
            return c;
        }
    }

    public partial class Categories
    {
        public Category get_Item(BuiltInCategory bic) { return Category.Get(bic); }
    }

    public partial class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public abstract partial class Location
    {
    }

    public partial class LocationPoint : Location
    {
        private XYZ m_point;
        private double m_rotation;
        internal Element Owner { get; set; }

        public LocationPoint(XYZ point, double rotation = 0) { m_point = point; m_rotation = rotation; }

        public XYZ Point
        {
            get { return m_point; }
            set { XYZ old = m_point; Owner?.Document?.Modify(() => m_point = old); m_point = value; }
        }

        public double Rotation { get { return m_rotation; } }

        public bool Move(XYZ translation) { Point = m_point + translation; return true; }

        /// <summary>
        /// Unlike Revit, which turns the point about the given axis line, this stub ignores the
        /// axis direction and always turns about the vertical Z axis through the axis's start
        /// point.
        /// </summary>
        public bool Rotate(Line axis, double angle)
        {
            double old = m_rotation;
            Owner?.Document?.Modify(() => m_rotation = old);
            m_rotation += angle;
            XYZ c = axis.GetEndPoint(0);
            Point = Transform.CreateRotationAtPoint(XYZ.BasisZ, angle, c).OfPoint(m_point);
            return true;
        }
    }

    public partial class LocationCurve : Location
    {
        private Curve m_curve;
        internal Element Owner { get; set; }

        public LocationCurve(Curve curve) { m_curve = curve; }

        public Curve Curve
        {
            // A beam's or brace's end heights follow its end offsets (FamilyInstance.Match.cs).
            // A wall's line lies at its base level and offset (Instances.cs).
            get { return Owner is FamilyInstance fi ? fi.AtEndOffsets(m_curve) : Owner is Wall w ? w.AtBase(m_curve) : m_curve; }
            set { Curve old = m_curve; Owner?.Document?.Modify(() => m_curve = old); m_curve = value; }
        }

        public bool Move(XYZ translation) { Curve = m_curve.CreateTransformed(Transform.CreateTranslation(translation)); return true; }
    }
}
