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

        public double Width { get { return PointLb.Distance2D(PointRt); } }

        public double Height { get { return PointRt.Z - PointLb.Z; } }

        /// <summary>The host wall's base level.</summary>
        public Hi_RcLevel BaseConstraint { get { return Host.BaseConstraint; } }

        /// <summary>The height of the opening's bottom above the base level.</summary>
        public double BtnOffset { get { return PointLb.Z - BaseConstraint.Elevation; } }
    }
}
