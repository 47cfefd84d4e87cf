/*
 * Holds one beam's settings as private fields and hands each back through a read-only getter; no
 * member of the class writes them. String settings start as "" and numeric ones as 0, so an unset
 * value reads as that default. Settings that come as a left and right pair are returned together
 * through out parameters.
 */
namespace RevitData
{
    /// <summary>
    /// A beam's pre-processing settings (a row of the SpreBeam table).
    /// </summary>
    public class Hi_SpreBeamInfo
    {
        /// <summary>
        /// Model number of the beam. It is internal and has no getter, so outside this class only
        /// code in this assembly can read it.
        /// </summary>
        internal int m_MdlNo;
        /// <summary>
        /// Starts as "", so it reads as empty text until set.
        /// </summary>
        private string m_BeamConcreteGrade = "";
        private double m_BeamGangDuCoef;
        private string m_BeamGZKZDJ = "";
        private string m_BeamKZDJ = "";
        private string m_BeamHoopStl = "";
        private int m_BeamIsConcrete;
        private int m_BeamIsHaoNeng;
        private int m_BeamIsLianLiang;
        private int m_BeamIsMenGang;
        private int m_BeamIsRainCon;
        private int m_BeamIsSteel;
        private int m_BeamIsTiaofu;
        private int m_BeamIsZhuanHuan;
        private int m_BeamIsZuHe;
        private string m_BeamMainStl = "";
        private double m_BeamNiuZhuanCoef;
        /// <summary>
        /// The two ends' values are kept apart and read together through BeamRest.
        /// </summary>
        private int m_BeamRestLeft;
        private int m_BeamRestRight;
        private string m_BeamSteelGrade = "";
        private string m_BeamSteelRibGrade = "";
        private int m_BeamStlCover;
        private double m_BeamTiaoFuCoef;
        private int m_BeamWallStlType;
        private int m_IsBeamSolid;
        private double m_BeamMianwai;
        /// <summary>
        /// Float rather than double, like the other left/right pairs read through BeamRigid and
        /// BeamDKF.
        /// </summary>
        private float m_BeamRigidLeft;
        private float m_BeamRigidRight;
        private float m_BeamDKFLeft;
        private float m_BeamDKFRight;
        private double m_BeamHHZJXS;
        private double m_BeamHHGEXS;
        private int m_IsBeamEnvelope;
        private double m_BeamEta;
        private int m_IsBeamAd;
        private int m_BeamPerformType;

        /// <summary>
        /// Returns the stored grade text as is, with no parsing and no fallback beyond the "" start
        /// value.
        /// </summary>
        public string BeamConcreteGrade()
        {
            return m_BeamConcreteGrade;
        }

        public double BeamGangDuCoef()
        {
            return m_BeamGangDuCoef;
        }

        public string BeamGZKZDJ()
        {
            return m_BeamGZKZDJ;
        }

        public string BeamKZDJ()
        {
            return m_BeamKZDJ;
        }

        public string BeamHoopStl()
        {
            return m_BeamHoopStl;
        }

        /// <summary>
        /// The Is... settings are ints, not bools. The getters return the stored number unchanged,
        /// so callers decide which values count as set.
        /// </summary>
        public int BeamIsConcrete()
        {
            return m_BeamIsConcrete;
        }

        public int BeamIsHaoNeng()
        {
            return m_BeamIsHaoNeng;
        }

        public int BeamIsLianLiang()
        {
            return m_BeamIsLianLiang;
        }

        public int BeamIsMenGang()
        {
            return m_BeamIsMenGang;
        }

        public int BeamIsRainCon()
        {
            return m_BeamIsRainCon;
        }

        public int BeamIsSteel()
        {
            return m_BeamIsSteel;
        }

        public int BeamIsTiaofu()
        {
            return m_BeamIsTiaofu;
        }

        public int BeamIsZhuanHuan()
        {
            return m_BeamIsZhuanHuan;
        }

        public int BeamIsZuHe()
        {
            return m_BeamIsZuHe;
        }

        public string BeamMainStl()
        {
            return m_BeamMainStl;
        }

        public double BeamNiuZhuanCoef()
        {
            return m_BeamNiuZhuanCoef;
        }

        /// <summary>
        /// Writes both end values through out parameters; the caller gets left then right, in the
        /// order of the arguments.
        /// </summary>
        public void BeamRest(out int nBeamRestLeft, out int nBeamRestRight)
        {
            nBeamRestLeft = m_BeamRestLeft;
            nBeamRestRight = m_BeamRestRight;
        }

        public string BeamSteelGrade()
        {
            return m_BeamSteelGrade;
        }

        public string BeamSteelRibGrade()
        {
            return m_BeamSteelRibGrade;
        }

        public int BeamStlCover()
        {
            return m_BeamStlCover;
        }

        public double BeamTiaoFuCoef()
        {
            return m_BeamTiaoFuCoef;
        }

        public int BeamWallStlType()
        {
            return m_BeamWallStlType;
        }

        public int IsBeamSolid()
        {
            return m_IsBeamSolid;
        }

        public double BeamMianwai()
        {
            return m_BeamMianwai;
        }

        /// <summary>
        /// Returns the pair as floats, with no conversion to the double used by the coefficient
        /// getters.
        /// </summary>
        public void BeamRigid(out float fBeamRigidLeft, out float fBeamRigidRight)
        {
            fBeamRigidLeft = m_BeamRigidLeft;
            fBeamRigidRight = m_BeamRigidRight;
        }

        /// <summary>
        /// Same pattern as BeamRigid: left end first, right end second.
        /// </summary>
        public void BeamDKF(out float fBeamDKFLeft, out float fBeamDKFRight)
        {
            fBeamDKFLeft = m_BeamDKFLeft;
            fBeamDKFRight = m_BeamDKFRight;
        }

        public double BeamHHZJXS()
        {
            return m_BeamHHZJXS;
        }

        public double BeamHHGEXS()
        {
            return m_BeamHHGEXS;
        }

        public int IsBeamEnvelope()
        {
            return m_IsBeamEnvelope;
        }

        public double BeamEta()
        {
            return m_BeamEta;
        }

        public int IsBeamAd()
        {
            return m_IsBeamAd;
        }

        /// <summary>
        /// Returns the stored int as is; no range is checked here.
        /// </summary>
        public int BeamPerformType()
        {
            return m_BeamPerformType;
        }
    }
}
