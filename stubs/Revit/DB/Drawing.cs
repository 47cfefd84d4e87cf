// Stand-in for the Revit API: what is drawn in a view (detail curves and their line styles, filled
// regions, dimensions), the types they take, structural plan view types, and the standard types a
// new project starts with.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum GraphicsStyleType { Projection, Cut }

    /// <summary>A line style: the projection graphics of a subcategory of Lines.</summary>
    public partial class GraphicsStyle : Element
    {
        public Category GraphicsStyleCategory { get; internal set; }
        public GraphicsStyleType GraphicsStyleType { get; internal set; }
    }

    public partial class Category
    {
        private Document m_doc;
        private GraphicsStyle m_style;
        private int m_lineWeight = 1;
        private Color m_lineColor = new Color(0, 0, 0);

        /// <summary>A subcategory of parent, named name, in doc.</summary>
        internal Category(Document doc, Category parent, string name)
        {
            m_doc = doc;
            Parent = parent;
            Name = name;
            BuiltInCategory = BuiltInCategory.INVALID;
            m_style = doc.AddElement(new GraphicsStyle { GraphicsStyleCategory = this, GraphicsStyleType = GraphicsStyleType.Projection });
            m_style.InitName(name);
            Id = m_style.Id;
        }

        public Category Parent { get; }

        public GraphicsStyle GetGraphicsStyle(GraphicsStyleType type) { return type == GraphicsStyleType.Projection ? m_style : null; }

        /// <summary>Revit's line weights run from 1 to 16.</summary>
        public void SetLineWeight(int weight, GraphicsStyleType type)
        {
            if (weight < 1 || weight > 16)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The line weight must be between 1 and 16.");
            int old = m_lineWeight;
            m_doc.Modify(() => m_lineWeight = old);
            m_lineWeight = weight;
        }

        public Color LineColor
        {
            get { return m_lineColor; }
            set { Color old = m_lineColor; m_doc.Modify(() => m_lineColor = old); m_lineColor = value; }
        }
    }

    public partial class Categories
    {
        internal Document m_doc;

        public Category NewSubcategory(Category parentCategory, string name)
        {
            if (new FilteredElementCollector(m_doc).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>()
                .Any(g => g.GraphicsStyleCategory.Parent == parentCategory && g.Name == name))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use for a subcategory of this category.");
            return new Category(m_doc, parentCategory, name);
        }
    }

    public partial class CurveElement : Element
    {
        private Element m_lineStyle;

        public Curve GeometryCurve
        {
            get
            {
                Curve cv = ((LocationCurve)Location).Curve.CreateTransformed(Transform.Identity);
                cv.m_owner = this;
                return cv;
            }
        }

        public Element LineStyle
        {
            get { return m_lineStyle; }
            set { Element old = m_lineStyle; Document.Modify(() => m_lineStyle = old); m_lineStyle = value; }
        }
    }

    public partial class DetailCurve : CurveElement
    {
    }

    public partial class DetailCurveArray : List<DetailCurve>
    {
        public int Size { get { return Count; } }
        public void Append(DetailCurve dc) { Add(dc); }
    }

    /// <summary>A reference to an element, or to an end of the curve of a curve element.</summary>
    public partial class Reference
    {
        public Reference(Element element) { ElementId = element.Id; }
        internal Reference(Element element, int endIndex) : this(element) { EndIndex = endIndex; }
        public ElementId ElementId { get; }
        internal int EndIndex { get; } = -1;
    }

    public partial class ReferenceArray : List<Reference>
    {
        public int Size { get { return Count; } }
        public void Append(Reference r) { Add(r); }
    }

    public abstract partial class Curve
    {
        internal Element m_owner;

        /// <summary>A reference to an end of the curve of an element; null for a curve of no element.</summary>
        public Reference GetEndPointReference(int index) { return m_owner == null ? null : new Reference(m_owner, index); }
    }

    public partial class CurveLoop
    {
        public void Append(Curve curve) { m_curves.Add(curve); }
    }

    public partial class DimensionType : ElementType
    {
        public ElementType Duplicate(string name) { return WallType.DuplicateType(this, name, t => { }); }
    }

    /// <summary>A linear dimension along its line, measuring between its references.</summary>
    public partial class Dimension : Element
    {
        private string m_valueOverride = "";

        public Curve Curve { get; internal set; }
        public ReferenceArray References { get; internal set; }
        public DimensionType DimensionType { get { return Document.GetElement(TypeId) as DimensionType; } }

        /// <summary>The text shown instead of the measured value.</summary>
        public string ValueOverride
        {
            get { return m_valueOverride; }
            set { string old = m_valueOverride; Document.Modify(() => m_valueOverride = old); m_valueOverride = value; }
        }

        /// <summary>A dimension goes when an element it measures is deleted.</summary>
        internal override bool DependsOn(Element other) { return References.Any(r => r.ElementId == other.Id); }
    }

    public partial class FilledRegionType : ElementType
    {
        private Color m_color = new Color(0, 0, 0);

        public Color Color
        {
            get { return m_color; }
            set { Color old = m_color; Document.Modify(() => m_color = old); m_color = value; }
        }

        public ElementType Duplicate(string name) { return WallType.DuplicateType(this, name, t => ((FilledRegionType)t).m_color = m_color); }
    }

    public partial class FilledRegion : Element
    {
        private List<CurveLoop> m_loops;

        public IList<CurveLoop> GetBoundaries() { return m_loops.ToList(); }

        public static FilledRegion Create(Document document, ElementId typeId, ElementId viewId, IList<CurveLoop> boundaries)
        {
            FilledRegion fr = new FilledRegion { Category = Category.Get(BuiltInCategory.OST_DetailComponents), TypeId = typeId, OwnerViewId = viewId, m_loops = boundaries.ToList() };
            fr.InitName(document.GetElement(typeId).Name);
            return document.AddElement(fr);
        }
    }

    public enum ViewFamily { Invalid, FloorPlan, StructuralPlan, ThreeDimensional }

    public partial class ViewFamilyType : ElementType
    {
        public ViewFamily ViewFamily { get; internal set; }

        public ElementType Duplicate(string name) { return WallType.DuplicateType(this, name, t => ((ViewFamilyType)t).ViewFamily = ViewFamily); }
    }

    public static partial class ElementTransformUtils
    {
        /// <summary>Turns a point-based element about the axis (counter-clockwise, radians).</summary>
        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle)
        {
            LocationPoint lp = document.GetElement(elementToRotate).Location as LocationPoint;
            if (lp == null)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The element cannot be rotated.");
            lp.Rotate(axis, angle);
        }
    }

    public partial class Document
    {
        /// <summary>
        /// The types a project template holds for drawing: the structural plan view type 结构平面, the
        /// filled region type 实体填充 - 黑色 and the dimension type 线性尺寸标注样式.
        /// </summary>
        internal void AddStandardTypes()
        {
            AddElement(new ViewFamilyType { ViewFamily = ViewFamily.StructuralPlan, FamilyName = "结构平面" }).InitName("结构平面");
            AddElement(new FilledRegionType { Category = Category.Get(BuiltInCategory.OST_DetailComponents), FamilyName = "填充区域" }).InitName("实体填充 - 黑色");
            DimensionType dt = AddElement(new DimensionType { Category = Category.Get(BuiltInCategory.OST_Dimensions), FamilyName = "线性尺寸标注样式" });
            dt.InitName("线性尺寸标注样式");
            dt.AddParameter("颜色", StorageType.Integer, ParameterType.Integer, 0);
            dt.AddParameter("文字字体", StorageType.String, ParameterType.Text, "仿宋");
            dt.AddParameter("文字大小", StorageType.Double, ParameterType.Length, 2.5 / 304.8);
            dt.AddParameter("宽度系数", StorageType.Double, ParameterType.Number, 0.7);
        }
    }
}
