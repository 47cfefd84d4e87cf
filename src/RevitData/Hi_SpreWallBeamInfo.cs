/*
 * Holds one wall beam's settings in private fields, each returned unchanged by its own getter; no
 * member of the class writes them. Text settings start as "" and numeric ones as 0. Unlike the
 * beam, brace and column classes, it has no paired out-parameter getters.
 */
namespace RevitData
{
    /// <summary>
    /// A wall beam's pre-processing settings (a row of the SpreWallBeam table).
    /// </summary>
    public class Hi_SpreWallBeamInfo
    {
        /// <summary>
        /// Model number of the wall beam. It is internal and has no getter, so outside this class
        /// only code in this assembly can read it.
        /// </summary>
        internal int m_MdlNo;
        /// <summary>
        /// The IsWB... fields are ints returned as stored; no value is mapped to text or bool.
        /// </summary>
        private int m_IsWBAd;
        private int m_IsWBEnvelope;
        private int m_IsWBSolid;
        private string m_WallBeamConcreteGrade = "";
        private double m_WallBeamEta;
        private double m_WallBeamGDZJ;
        private string m_WallBeamGZKZDJ = "";
        private double m_WallBeamHHGEXS;
        private double m_WallBeamHHZJXS;
        private string m_WallBeamHoopStl = "";
        private int m_WallBeamIsConcrete;
        private int m_WallBeamIsSteel;
        private string m_WallBeamKZDJ = "";
        private string m_WallBeamMainStl = "";
        private int m_WallBeamPerformType;
        private string m_WallBeamSteelGrade = "";
        /// <summary>
        /// Cover, thickness and type are ints, so their getters return whole numbers with no unit
        /// conversion.
        /// </summary>
        private int m_WallBeamStlCover;
        private int m_WallBeamStlThick;
        private int m_WallBeamStlType;

        public int IsWBAd()
        {
            return m_IsWBAd;
        }

        public int IsWBEnvelope()
        {
            return m_IsWBEnvelope;
        }

        public int IsWBSolid()
        {
            return m_IsWBSolid;
        }

        /// <summary>
        /// Returns the grade text as stored, or "" if it was never set.
        /// </summary>
        public string WallBeamConcreteGrade()
        {
            return m_WallBeamConcreteGrade;
        }

        /// <summary>
        /// Doubles such as Eta and GDZJ are returned unchanged, with no rounding.
        /// </summary>
        public double WallBeamEta()
        {
            return m_WallBeamEta;
        }

        public double WallBeamGDZJ()
        {
            return m_WallBeamGDZJ;
        }

        public string WallBeamGZKZDJ()
        {
            return m_WallBeamGZKZDJ;
        }

        public double WallBeamHHGEXS()
        {
            return m_WallBeamHHGEXS;
        }

        public double WallBeamHHZJXS()
        {
            return m_WallBeamHHZJXS;
        }

        public string WallBeamHoopStl()
        {
            return m_WallBeamHoopStl;
        }

        public int WallBeamIsConcrete()
        {
            return m_WallBeamIsConcrete;
        }

        public int WallBeamIsSteel()
        {
            return m_WallBeamIsSteel;
        }

        public string WallBeamKZDJ()
        {
            return m_WallBeamKZDJ;
        }

        public string WallBeamMainStl()
        {
            return m_WallBeamMainStl;
        }

        public int WallBeamPerformType()
        {
            return m_WallBeamPerformType;
        }

        public string WallBeamSteelGrade()
        {
            return m_WallBeamSteelGrade;
        }

        public int WallBeamStlCover()
        {
            return m_WallBeamStlCover;
        }

        /// <summary>
        /// Returned as stored; no range is checked.
        /// </summary>
        public int WallBeamStlThick()
        {
            return m_WallBeamStlThick;
        }

        public int WallBeamStlType()
        {
            return m_WallBeamStlType;
        }
    }
}
