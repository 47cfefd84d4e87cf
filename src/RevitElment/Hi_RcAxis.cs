using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>A grid line of the model, in millimetres.</summary>
    public class Hi_RcAxis
    {
        private ExternalCommandData m_cmdData;
        private Grid m_grid;

        public Hi_RcAxis(ExternalCommandData cmdData, Grid grid)
        {
            m_cmdData = cmdData;
            m_grid = grid;
        }

        /// <summary>A new grid of that name along the line or arc (mm).</summary>
        public Hi_RcAxis(ExternalCommandData cmdData, string strName, Mi_Curve cv)
        {
            m_cmdData = cmdData;
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            Curve curve = cv.TransCv();
            m_grid = curve is Arc ? Grid.Create(doc, (Arc)curve) : Grid.Create(doc, (Line)curve);
            m_grid.Name = strName;
        }

        public Mi_Curve Curve { get { return m_grid.Curve.TransCv(); } }

        public string Name
        {
            get { return m_grid.Name; }
            set { m_grid.Name = value; }
        }

        /// <summary>Shows (1) or hides (0) the grid's bubble at its start and at its end in the model's plan views.</summary>
        public void SetBubble(int nStart, int nEnd)
        {
            foreach (ViewPlan view in new FilteredElementCollector(m_grid.Document).OfClass(typeof(ViewPlan)))
            {
                Bubble(DatumEnds.End0, view, nStart);
                Bubble(DatumEnds.End1, view, nEnd);
            }
        }

        private void Bubble(DatumEnds end, View view, int nShow)
        {
            if (nShow == 1)
            {
                m_grid.ShowBubbleInView(end, view);
            }
            else
            {
                m_grid.HideBubbleInView(end, view);
            }
        }
    }
}
