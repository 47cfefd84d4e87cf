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

        public Mi_Curve Curve { get { return m_grid.Curve.TransCv(); } }
    }
}
