using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>
    /// A beam or a brace. Lengths in millimetres: its curve lies at the absolute heights of its
    /// ends; the end offsets are measured from its reference level.
    /// </summary>
    public class Hi_RcFraming
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcFraming(ExternalCommandData cmdData, FamilyInstance instance)
        {
            m_cmdData = cmdData;
            Instance = instance;
        }

        /// <summary>A beam of the type along the curve (absolute heights) on its reference level.</summary>
        public Hi_RcFraming(ExternalCommandData cmdData, Hi_RcFamilySymbol symbol, Mi_Curve cv, Hi_RcLevel level)
        {
            m_cmdData = cmdData;
            Instance = level.rvtLevel.Document.Create.NewFamilyInstance(cv.TransCv(), symbol.Active(), level.rvtLevel, StructuralType.Beam);
        }

        public FamilyInstance Instance { get; private set; }

        public Hi_RcFamilySymbol Symbol
        {
            get { return new Hi_RcFamilySymbol(m_cmdData, Instance.Symbol); }
            set { Instance.Symbol = value.Symbol; }
        }

        /// <summary>A copy of the location curve, or null for framing without one.</summary>
        public Mi_Curve Curve { get { return (Instance.Location as LocationCurve)?.Curve.TransCv(); } }

        /// <summary>
        /// The section's centre line: the location curve moved by the Y offset (left positive) and,
        /// for a left (0) or right (3) Y justification, by half the section's width; then up by the
        /// Z offset. Framing without a justification counts as centred. Null for framing without a
        /// curve.
        /// </summary>
        public Mi_Curve ActrualCurve
        {
            get
            {
                Mi_Curve cv = Curve;
                if (cv == null)
                {
                    return null;
                }
                int nAlign = Instance.LookupParameter("Y 方向对正") == null ? 1 : YAlign;
                double dHalf = nAlign == 0 || nAlign == 3 ? Hi_TGeo.ReturnFramingWidthByGeo(Instance)[nAlign == 0 ? 1 : 0] : 0;
                return cv.OffsetBy(EccY + dHalf).TranslateBy(new Mi_XYZ(0, 0, EccZ));
            }
        }

        public bool IsBrace { get { return Instance.StructuralType == StructuralType.Brace; } }

        public Hi_RcLevel RefLevel
        {
            get { return Hi_RcLevel.Of(m_cmdData, Instance, BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM); }
            set { Instance.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM).Set(value.rvtLevel.Id); }
        }

        /// <summary>The start's height above the reference level.</summary>
        public double ElevEnd0
        {
            get { return Mm("起点标高偏移"); }
            set { Instance.SetParaValue("起点标高偏移", value / 304.8); }
        }

        /// <summary>The end's height above the reference level.</summary>
        public double ElevEnd1
        {
            get { return Mm("终点标高偏移"); }
            set { Instance.SetParaValue("终点标高偏移", value / 304.8); }
        }

        public double EccY { get { return Mm("Y 方向偏移值"); } }

        public double EccZ { get { return Mm("Z 方向偏移值"); } }

        /// <summary>Y justification: 0 left, 1 centre, 2 origin, 3 right.</summary>
        public int YAlign { get { return Instance.GetParaValue<int>("Y 方向对正"); } }

        /// <summary>Cross-section rotation in radians.</summary>
        public double Rotation
        {
            get { return Instance.GetParaValue<double>("横截面旋转"); }
            set { Instance.SetParaValue("横截面旋转", value); }
        }

        /// <summary>The height of the section's bottom: the lower end, moved by the Z offset, less the type's height h.</summary>
        public double BottomElevation
        {
            get { return System.Math.Min(Curve.EndPoint1.Z, Curve.EndPoint2.Z) + EccZ - Instance.Symbol.GetParaValue<double>("h") * 304.8; }
        }

        public double StartExtension { get { return Mm("起点延伸"); } }

        public double EndExtension { get { return Mm("终点延伸"); } }

        public double StartCutBack { get { return Mm("起点连接缩进"); } }

        public double EndCutBack { get { return Mm("终点连接缩进"); } }

        private double Mm(string strName)
        {
            return Instance.GetParaValue<double>(strName) * 304.8;
        }
    }
}
