using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>A wall in millimetres.</summary>
    public class Hi_RcWall
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcWall(ExternalCommandData cmdData, Wall wall)
        {
            m_cmdData = cmdData;
            this.wall = wall;
        }

        public Wall wall { get; private set; }

        public Hi_RcWallType Type { get { return new Hi_RcWallType(m_cmdData, wall.WallType); } }

        public Mi_Curve Curve { get { return ((LocationCurve)wall.Location).Curve.TransCv(); } }

        public Hi_RcLevel BaseConstraint { get { return Hi_RcLevel.Of(m_cmdData, wall, BuiltInParameter.WALL_BASE_CONSTRAINT); } }

        public double BaseOffset { get { return Hi_RcLevel.Mm(wall, BuiltInParameter.WALL_BASE_OFFSET); } }

        /// <summary>The top level, or null for a wall of unconnected height.</summary>
        public Hi_RcLevel HightType { get { return Hi_RcLevel.Of(m_cmdData, wall, BuiltInParameter.WALL_HEIGHT_TYPE); } }

        public double TopOffset { get { return Hi_RcLevel.Mm(wall, BuiltInParameter.WALL_TOP_OFFSET); } }

        /// <summary>From base to top: up to the top level and its offset, else the unconnected height.</summary>
        public double Height
        {
            get
            {
                Hi_RcLevel top = HightType;
                if (top == null)
                {
                    return Hi_RcLevel.Mm(wall, BuiltInParameter.WALL_USER_HEIGHT_PARAM);
                }
                return top.Elevation + TopOffset - BaseConstraint.Elevation - BaseOffset;
            }
        }

        /// <summary>1 for a structural wall, else 0.</summary>
        public int Structural { get { return wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT)?.AsInteger() ?? 0; } }
    }
}
