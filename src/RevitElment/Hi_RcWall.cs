using System.Linq;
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

        /// <summary>
        /// A structural wall of the type on the level along the curve (put at the level's height),
        /// 10 feet high until its top level is set.
        /// </summary>
        public Hi_RcWall(ExternalCommandData cmdData, Hi_RcWallType type, Mi_Curve curve, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            Mi_Curve cv = curve.Copy();
            cv.EndPoint1.SetZ(level.Elevation);
            cv.EndPoint2.SetZ(level.Elevation);
            wall = Wall.Create(level.rvtLevel.Document, cv.TransCv(), type.wallType.Id, level.rvtLevel.Id, 10.0, 0, false, true);
        }

        /// <summary>A structural wall of the type on the level, made from its elevation profile (a closed loop, absolute heights).</summary>
        public Hi_RcWall(ExternalCommandData cmdData, Hi_RcWallType type, Mi_PolyCurve profile, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            wall = Wall.Create(level.rvtLevel.Document, profile.Curves.Select(cv => cv.TransCv()).ToList(), type.wallType.Id, level.rvtLevel.Id, true);
        }

        public Wall wall { get; private set; }

        public Hi_RcWallType Type
        {
            get { return new Hi_RcWallType(m_cmdData, wall.WallType); }
            set { wall.WallType = value.wallType; }
        }

        public Mi_Curve Curve { get { return ((LocationCurve)wall.Location).Curve.TransCv(); } }

        public Hi_RcLevel BaseConstraint
        {
            get { return Hi_RcLevel.Of(m_cmdData, wall, BuiltInParameter.WALL_BASE_CONSTRAINT); }
            set { wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).Set(value.rvtLevel.Id); }
        }

        public double BaseOffset
        {
            get { return Hi_RcLevel.Mm(wall, BuiltInParameter.WALL_BASE_OFFSET); }
            set { Hi_RcLevel.SetMm(wall, BuiltInParameter.WALL_BASE_OFFSET, value); }
        }

        /// <summary>The top level, or null for a wall of unconnected height.</summary>
        public Hi_RcLevel HightType
        {
            get { return Hi_RcLevel.Of(m_cmdData, wall, BuiltInParameter.WALL_HEIGHT_TYPE); }
            set { wall.get_Parameter(BuiltInParameter.WALL_HEIGHT_TYPE).Set(value.rvtLevel.Id); }
        }

        public double TopOffset
        {
            get { return Hi_RcLevel.Mm(wall, BuiltInParameter.WALL_TOP_OFFSET); }
            set { Hi_RcLevel.SetMm(wall, BuiltInParameter.WALL_TOP_OFFSET, value); }
        }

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

        /// <summary>A rectangular opening between two opposite corners (mm) in the wall's plane.</summary>
        public void Opening(Mi_XYZ pt1, Mi_XYZ pt2)
        {
            wall.Document.Create.NewOpening(wall, pt1.TransPt(), pt2.TransPt());
        }

        /// <summary>1 for a structural wall, else 0.</summary>
        public int Structural { get { return wall.get_Parameter(BuiltInParameter.WALL_STRUCTURAL_SIGNIFICANT)?.AsInteger() ?? 0; } }
    }
}
