/*
 * Holds one brace's settings in private fields, each read back by a getter; no member of the class
 * writes them. Text settings start as "" and numbers as 0. The length values come out four at a
 * time through BraceCL, and the two end values through BraceRest. IsBraceTruss alone turns its
 * number into a display text.
 */
namespace RevitData
{
    /// <summary>
    /// A brace's pre-processing settings (a row of the SpreBrace table).
    /// </summary>
    public class Hi_SpreBraceInfo
    {
        /// <summary>
        /// Model number of the brace. It is internal and has no getter, so outside this class only
        /// code in this assembly can read it.
        /// </summary>
        internal int m_MdlNo;
        /// <summary>
        /// BraceLX and BraceLY pair with BraceCLX and BraceCLY, and BraceCL reads all four
        /// together.
        /// </summary>
        private float m_BraceLX;
        private float m_BraceLY;
        private float m_BraceCLX;
        private float m_BraceCLY;
        private string m_BraceConcreteGrade = "";
        private double m_BraceEta;
        private string m_BraceGZKZDJ = "";
        private double m_BraceHHGEXS;
        private double m_BraceHHZJXS;
        private string m_BraceHoopStl = "";
        private int m_BraceIsConcrete;
        private int m_BraceIsRainCon;
        private int m_BraceIsSteel;
        private string m_BraceKZDJ = "";
        private string m_BraceMainStl = "";
        private int m_BracePerformType;
        private int m_BraceRestTop;
        private int m_BraceRestBottom;
        private string m_BraceSteelGrade = "";
        private string m_BraceSteelRibGrade = "";
        private int m_BraceStlCover;
        private int m_IsBraceAd;
        private int m_IsBraceEnvelope;
        private int m_IsBraceSolid;
        /// <summary>
        /// Stored as an int but shown only as text through IsBraceTruss, unlike the other Is...
        /// fields, whose getters return the number.
        /// </summary>
        private int m_IsBraceTruss;
        /// <summary>
        /// The IsJIAOZHUC to IsZHUANHUANC flags are each read back unchanged as ints by their own
        /// getters.
        /// </summary>
        private int m_IsJIAOZHUC;
        private int m_IsKUANGZHIC;
        private int m_IsPUTONGXC;
        private int m_IsRENZIC;
        private int m_IsSHIZC;
        private int m_IsZHUANHUANC;

        /// <summary>
        /// Outputs the four floats in the order LX, LY, CLX, CLY. All four have the same type, so a
        /// caller that swaps arguments gets swapped values and no compile error.
        /// </summary>
        public void BraceCL(out float fBraceLX, out float fBraceLY, out float fBraceCLX, out float fBraceCLY)
        {
            fBraceLX = m_BraceLX;
            fBraceLY = m_BraceLY;
            fBraceCLX = m_BraceCLX;
            fBraceCLY = m_BraceCLY;
        }

        public string BraceConcreteGrade()
        {
            return m_BraceConcreteGrade;
        }

        public double BraceEta()
        {
            return m_BraceEta;
        }

        public string BraceGZKZDJ()
        {
            return m_BraceGZKZDJ;
        }

        public double BraceHHGEXS()
        {
            return m_BraceHHGEXS;
        }

        public double BraceHHZJXS()
        {
            return m_BraceHHZJXS;
        }

        public string BraceHoopStl()
        {
            return m_BraceHoopStl;
        }

        public int BraceIsConcrete()
        {
            return m_BraceIsConcrete;
        }

        public int BraceIsRainCon()
        {
            return m_BraceIsRainCon;
        }

        public int BraceIsSteel()
        {
            return m_BraceIsSteel;
        }

        public string BraceKZDJ()
        {
            return m_BraceKZDJ;
        }

        public string BraceMainStl()
        {
            return m_BraceMainStl;
        }

        public int BracePerformType()
        {
            return m_BracePerformType;
        }

        /// <summary>
        /// Top end first and bottom end second, both as stored ints.
        /// </summary>
        public void BraceRest(out int nBraceRestTop, out int nBraceRestBottom)
        {
            nBraceRestTop = m_BraceRestTop;
            nBraceRestBottom = m_BraceRestBottom;
        }

        public string BraceSteelGrade()
        {
            return m_BraceSteelGrade;
        }

        public string BraceSteelRibGrade()
        {
            return m_BraceSteelRibGrade;
        }

        public int BraceStlCover()
        {
            return m_BraceStlCover;
        }

        public int IsBraceAd()
        {
            return m_IsBraceAd;
        }

        public int IsBraceEnvelope()
        {
            return m_IsBraceEnvelope;
        }

        public int IsBraceSolid()
        {
            return m_IsBraceSolid;
        }

        /// <summary>是 or 否.</summary>
        public string IsBraceTruss()
        {
            // Only 0 gives 否. Any other stored value, such as 1, 2 or -1, gives 是, so the text
            // cannot tell those values apart.
            return m_IsBraceTruss == 0 ? "否" : "是";
        }

        public int IsJIAOZHUC()
        {
            return m_IsJIAOZHUC;
        }

        public int IsKUANGZHIC()
        {
            return m_IsKUANGZHIC;
        }

        public int IsPUTONGXC()
        {
            return m_IsPUTONGXC;
        }

        public int IsRENZIC()
        {
            return m_IsRENZIC;
        }

        public int IsSHIZC()
        {
            return m_IsSHIZC;
        }

        public int IsZHUANHUANC()
        {
            return m_IsZHUANHUANC;
        }
    }
}
