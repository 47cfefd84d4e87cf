using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>A floor in millimetres.</summary>
    public class Hi_RcFloor
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcFloor(ExternalCommandData cmdData, Floor floor)
        {
            m_cmdData = cmdData;
            Instance = floor;
        }

        /// <summary>A structural floor of the type on the level, bounded by the outline in plan.</summary>
        public Hi_RcFloor(ExternalCommandData cmdData, Hi_RcFloorType type, Mi_PolyCurve pcBoundary, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            Instance = level.rvtLevel.Document.Create.NewFloor(Profile(pcBoundary, level.Elevation), type.floorType, level.rvtLevel, true);
        }

        /// <summary>
        /// A sloped structural floor: its top at the level's height at the start of the slope line,
        /// rising by dSlope (rise over run) along the line.
        /// </summary>
        public Hi_RcFloor(ExternalCommandData cmdData, Hi_RcFloorType type, Mi_PolyCurve pcBoundary, Mi_Line slopeLine, double dSlope, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            Document doc = level.rvtLevel.Document;
            Instance = doc.Create.NewSlab(Profile(pcBoundary, level.Elevation), level.rvtLevel, (Line)slopeLine.TransCv(), dSlope, true);
            Instance.FloorType = type.floorType;
        }

        public Floor Instance { get; private set; }

        public Hi_RcFloorType Type
        {
            get { return new Hi_RcFloorType(m_cmdData, Instance.FloorType); }
            set { Instance.FloorType = value.floorType; }
        }

        public Hi_RcLevel Level { get { return new Hi_RcLevel(m_cmdData, (Level)Instance.Document.GetElement(Instance.LevelId)); } }

        /// <summary>The height of the floor's top above its level.</summary>
        public double EccZ
        {
            get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM); }
            set { Hi_RcLevel.SetMm(Instance, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM, value); }
        }

        /// <summary>An opening through the floor along the outline in plan.</summary>
        public void Opening(Mi_PolyCurve pcBoundary)
        {
            Instance.Document.Create.NewOpening(Instance, Profile(pcBoundary, Level.Elevation), true);
        }

        /// <summary>The outline's curves at the height dZ (mm).</summary>
        private static CurveArray Profile(Mi_PolyCurve pc, double dZ)
        {
            CurveArray arr = new CurveArray();
            foreach (Mi_Curve cv in pc.Curves)
            {
                Mi_Curve cvZ = cv.Copy();
                cvZ.EndPoint1.SetZ(dZ);
                cvZ.EndPoint2.SetZ(dZ);
                arr.Append(cvZ.TransCv());
            }
            return arr;
        }

        /// <summary>True when the boundary's heights differ by more than 1 mm.</summary>
        public bool IsInclined
        {
            get
            {
                List<double> zs = Instance.Profile.Select(cv => cv.GetEndPoint(0).Z * 304.8).ToList();
                return zs.Max() - zs.Min() > 1;
            }
        }

        /// <summary>The floor's outlines in plan.</summary>
        public List<Mi_Area> BoundaryPlan()
        {
            List<Mi_Area> outLine = new List<Mi_Area>();
            List<Mi_Area> hole = new List<Mi_Area>();
            PlateInfo(ref outLine, ref hole);
            return outLine;
        }

        /// <summary>The floor's outline, and the outlines of the openings cut in it.</summary>
        public void PlateInfo(ref List<Mi_Area> outLine, ref List<Mi_Area> hole)
        {
            outLine.Add(new Mi_Area(Instance.Profile.Select(cv => cv.TransCv()).ToList()));
            foreach (Opening op in new FilteredElementCollector(Instance.Document).OfClass(typeof(Opening)).Cast<Opening>())
            {
                if (op.Host == Instance && op.BoundaryCurves != null)
                {
                    hole.Add(new Mi_Area(op.BoundaryCurves.Select(cv => cv.TransCv()).ToList()));
                }
            }
        }
    }
}
