using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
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

        /// <summary>A vertical column of the type at the point in plan, standing on the level.</summary>
        public Hi_RcColumn(ExternalCommandData cmdData, Hi_RcFamilySymbol symbol, Mi_XYZ pt, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            Level lev = level.rvtLevel;
            Instance = lev.Document.Create.NewFamilyInstance(new XYZ(pt.X / 304.8, pt.Y / 304.8, lev.Elevation), symbol.Active(), lev, StructuralType.Column);
        }

        /// <summary>A slanted column of the type along the curve (absolute heights), its base on the level.</summary>
        public Hi_RcColumn(ExternalCommandData cmdData, Hi_RcFamilySymbol symbol, Mi_Curve cv, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            Instance = level.rvtLevel.Document.Create.NewFamilyInstance(cv.TransCv(), symbol.Active(), level.rvtLevel, StructuralType.Column);
        }

        public FamilyInstance Instance { get; private set; }

        public Hi_RcFamilySymbol Symbol
        {
            get { return new Hi_RcFamilySymbol(m_cmdData, Instance.Symbol); }
            set { Instance.Symbol = value.Symbol; }
        }

        /// <summary>0 for a vertical column, 2 for a slanted one placed by its two ends (Revit's 柱样式 values).</summary>
        public int SlantedType { get { return Instance.Location is LocationCurve ? 2 : 0; } }

        public Mi_XYZ Point { get { return (Instance.Location as LocationPoint)?.Point.TransPt(); } }

        public Mi_Curve Curve { get { return (Instance.Location as LocationCurve)?.Curve.TransCv(); } }

        /// <summary>The rotation of a vertical column in plan, radians; set, the column turns about its point.</summary>
        public double Rotate
        {
            get { return (Instance.Location as LocationPoint)?.Rotation ?? 0; }
            set
            {
                LocationPoint lp = (LocationPoint)Instance.Location;
                lp.Rotate(Line.CreateUnbound(lp.Point, XYZ.BasisZ), value - lp.Rotation);
            }
        }

        public Hi_RcLevel BaseLevel
        {
            get { return Hi_RcLevel.Of(m_cmdData, Instance, BuiltInParameter.FAMILY_BASE_LEVEL_PARAM); }
            set { Instance.get_Parameter(BuiltInParameter.FAMILY_BASE_LEVEL_PARAM).Set(value.rvtLevel.Id); }
        }

        public Hi_RcLevel TopLevel
        {
            get { return Hi_RcLevel.Of(m_cmdData, Instance, BuiltInParameter.FAMILY_TOP_LEVEL_PARAM); }
            set { Instance.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(value.rvtLevel.Id); }
        }

        public double BaseOffset
        {
            get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM); }
            set { Hi_RcLevel.SetMm(Instance, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM, value); }
        }

        public double TopOffset
        {
            get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM); }
            set { Hi_RcLevel.SetMm(Instance, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM, value); }
        }
    }
}
