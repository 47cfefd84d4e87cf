using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>
    /// A structural column in millimetres: a vertical column has a Point, a slanted one a Curve.
    /// </summary>
    public class Hi_RcColumn
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcColumn(ExternalCommandData cmdData, FamilyInstance instance)
        {
            m_cmdData = cmdData;
            Instance = instance;
        }

        public FamilyInstance Instance { get; private set; }

        public Hi_RcFamilySymbol Symbol { get { return new Hi_RcFamilySymbol(m_cmdData, Instance.Symbol); } }

        public Mi_XYZ Point { get { return (Instance.Location as LocationPoint)?.Point.TransPt(); } }

        public Mi_Curve Curve { get { return (Instance.Location as LocationCurve)?.Curve.TransCv(); } }

        /// <summary>The rotation of a vertical column in plan, radians.</summary>
        public double Rotate { get { return (Instance.Location as LocationPoint)?.Rotation ?? 0; } }

        public Hi_RcLevel BaseLevel { get { return Hi_RcLevel.Of(m_cmdData, Instance, BuiltInParameter.FAMILY_BASE_LEVEL_PARAM); } }

        public Hi_RcLevel TopLevel { get { return Hi_RcLevel.Of(m_cmdData, Instance, BuiltInParameter.FAMILY_TOP_LEVEL_PARAM); } }

        public double BaseOffset { get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM); } }

        public double TopOffset { get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM); } }
    }
}
