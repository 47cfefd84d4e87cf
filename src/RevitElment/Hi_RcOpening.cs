using System;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>A rectangular wall opening in millimetres, between its bottom and its top corner.</summary>
    public class Hi_RcOpening
    {
        private ExternalCommandData m_cmdData;
        private Opening m_opening;

        public Hi_RcOpening(ExternalCommandData cmdData, Opening opening)
        {
            m_cmdData = cmdData;
            m_opening = opening;
        }

        /// <summary>A new opening in the wall between two opposite corners (mm, absolute heights).</summary>
        public Hi_RcOpening(ExternalCommandData cmdData, Hi_RcWall wall, Mi_XYZ pt1, Mi_XYZ pt2)
        {
            m_cmdData = cmdData;
            m_opening = wall.wall.Document.Create.NewOpening(wall.wall, pt1.TransPt(), pt2.TransPt());
        }

        public Opening Instance { get { return m_opening; } }

        /// <summary>The host wall, or null when the opening is not in a wall.</summary>
        public Hi_RcWall Host
        {
            get
            {
                Wall wall = m_opening.Host as Wall;
                return wall == null ? null : new Hi_RcWall(m_cmdData, wall);
            }
        }

        /// <summary>The first corner at the bottom of the opening.</summary>
        public Mi_XYZ PointLb
        {
            get
            {
                Mi_XYZ pt = m_opening.BoundaryRect[0].TransPt();
                pt.SetZ(Math.Min(pt.Z, m_opening.BoundaryRect[1].Z * 304.8));
                return pt;
            }
        }

        /// <summary>The second corner at the top of the opening.</summary>
        public Mi_XYZ PointRt
        {
            get
            {
                Mi_XYZ pt = m_opening.BoundaryRect[1].TransPt();
                pt.SetZ(Math.Max(pt.Z, m_opening.BoundaryRect[0].Z * 304.8));
                return pt;
            }
        }

        /// <summary>The middle of the opening's bottom edge.</summary>
        public Mi_XYZ Point
        {
            get
            {
                Mi_XYZ pt = (PointLb + PointRt) * 0.5;
                pt.SetZ(PointLb.Z);
                return pt;
            }
        }

        public double Width { get { return PointLb.Distance2D(PointRt); } }

        public double Height { get { return PointRt.Z - PointLb.Z; } }

        /// <summary>The host wall's base level.</summary>
        public Hi_RcLevel BaseConstraint { get { return Host.BaseConstraint; } }

        /// <summary>The host wall's top level.</summary>
        public Hi_RcLevel HightType { get { return Host.HightType; } }

        /// <summary>The height of the opening's bottom above the base level; set, the bottom moves and the top stays.</summary>
        public double BtnOffset
        {
            get { return PointLb.Z - BaseConstraint.Elevation; }
            set { Hi_RcLevel.SetMm(m_opening, BuiltInParameter.WALL_BASE_OFFSET, value); }
        }

        /// <summary>The height of the opening's top above the base level; set, the top moves and the bottom stays.</summary>
        public double TopOffset
        {
            get { return PointRt.Z - BaseConstraint.Elevation; }
            set { Hi_RcLevel.SetMm(m_opening, BuiltInParameter.WALL_TOP_OFFSET, value); }
        }
    }
}
