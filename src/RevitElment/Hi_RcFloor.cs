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

        public Floor Instance { get; private set; }

        public Hi_RcFloorType Type { get { return new Hi_RcFloorType(m_cmdData, Instance.FloorType); } }

        public Hi_RcLevel Level { get { return new Hi_RcLevel(m_cmdData, (Level)Instance.Document.GetElement(Instance.LevelId)); } }

        /// <summary>The height of the floor's top above its level.</summary>
        public double EccZ { get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM); } }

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
