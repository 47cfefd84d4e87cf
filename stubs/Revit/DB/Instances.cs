// Stand-in for the Revit API: placed elements (walls, floors, family instances, openings).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Wall : Element
    {
        public WallType WallType
        {
            get { return Document.GetElement(TypeId) as WallType; }
            set { ElementId old = TypeId; Document.Modify(() => TypeId = old); TypeId = value.Id; }
        }
        public double Width { get { return WallType?.Width ?? 0; } }

        /// <summary>As in Revit, a wall stands on its 底部约束 (its level) at its 底部偏移 (its location line's height).</summary>
        public override ElementId LevelId { get { return get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT)?.AsElementId() ?? base.LevelId; } }

        internal Curve AtBase(Curve curve)
        {
            Level level = Document?.GetElement(LevelId) as Level;
            Parameter offset = get_Parameter(BuiltInParameter.WALL_BASE_OFFSET);
            return level == null || offset == null ? curve : curve.CreateTransformed(Transform.CreateTranslation(new XYZ(0, 0, level.Elevation + offset.AsDouble() - curve.GetEndPoint(0).Z)));
        }

        /// <summary>
        /// The flip argument is ignored here; in Revit it flips the wall's orientation.
        /// </summary>
        public static Wall Create(Document doc, Curve curve, ElementId wallTypeId, ElementId levelId, double height, double offset, bool flip, bool structural)
        {
            Wall wall = new Wall { Category = Category.Get(BuiltInCategory.OST_Walls), TypeId = wallTypeId, LevelId = levelId, Location = new LocationCurve(curve) };
            wall.AddParameter("底部约束", StorageType.ElementId, ParameterType.Invalid, levelId, BuiltInParameter.WALL_BASE_CONSTRAINT);
            wall.AddParameter("底部偏移", StorageType.Double, ParameterType.Length, offset, BuiltInParameter.WALL_BASE_OFFSET);
            wall.AddParameter("顶部约束", StorageType.ElementId, ParameterType.Invalid, ElementId.InvalidElementId, BuiltInParameter.WALL_HEIGHT_TYPE);
            wall.AddParameter("无连接高度", StorageType.Double, ParameterType.Length, height, BuiltInParameter.WALL_USER_HEIGHT_PARAM);
            wall.AddParameter("顶部偏移", StorageType.Double, ParameterType.Length, 0.0, BuiltInParameter.WALL_TOP_OFFSET);
            wall.AddParameter("定位线", StorageType.Integer, ParameterType.Integer, 0, BuiltInParameter.WALL_KEY_REF_PARAM);
            wall.AddParameter("结构", StorageType.Integer, ParameterType.YesNo, structural ? 1 : 0, BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT);
            if (structural)
                Autodesk.Revit.Creation.Document.AddAnalytical(wall);
            return doc.AddElement(wall);
        }
    }

    public partial class Floor : Element
    {
        public FloorType FloorType
        {
            get { return Document.GetElement(TypeId) as FloorType; }
            set { ElementId old = TypeId; Document.Modify(() => TypeId = old); TypeId = value.Id; }
        }

        /// <summary>The outer boundary of the floor (feet).</summary>
        public IList<Curve> Profile { get; internal set; }
    }

    public partial class FamilyInstance : Element
    {
        public FamilySymbol Symbol
        {
            get { return Document.GetElement(TypeId) as FamilySymbol; }
            set { ElementId old = TypeId; Document.Modify(() => TypeId = old); TypeId = value.Id; }
        }
        public Element Host { get; internal set; }
        internal override bool DependsOn(Element other) { return Host == other; }
    }

    public partial class Opening : Element
    {
        private IList<XYZ> m_rect;
        public Element Host { get; internal set; }
        public bool IsRectBoundary { get; internal set; }
        /// <summary>Two opposite corners of a rectangular wall opening, at the heights of its offsets (Opening.Match.cs).</summary>
        public IList<XYZ> BoundaryRect { get { return AtOffsets(m_rect); } internal set { m_rect = value; } }
        internal override bool DependsOn(Element other) { return Host == other; }
    }
}
