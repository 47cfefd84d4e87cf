/*
 * Holds one column's settings in private fields that no member of the class writes; each is
 * returned by a getter. Text settings start as "" and numbers as 0. Related values are read in
 * groups through out parameters: six lengths by ColumnCL, the top and bottom end values by
 * ColumnRest, the two rigid values by ColumnRigid, and the X and Y shear values by ColumnShear.
 */
namespace RevitData
{
    /// <summary>
    /// A column's pre-processing settings (a row of the SpreColumn table).
    /// </summary>
    public class Hi_SpreColumnInfo
    {
        /// <summary>
        /// Model number of the column. It is internal and has no getter, so outside this class only
        /// code in this assembly can read it.
        /// </summary>
        internal int m_MdlNo;
        private int m_ColumnBK;
        /// <summary>
        /// The six float lengths from ColumnLX to ColumnCLY are returned together by ColumnCL, in
        /// their declaration order.
        /// </summary>
        private float m_ColumnLX;
        private float m_ColumnLY;
        private float m_ColumnQX208;
        private float m_ColumnQY208;
        private float m_ColumnCLX;
        private float m_ColumnCLY;
        private string m_ColumnConcreteGrade = "";
        private double m_ColumnEta;
        private string m_ColumnGZKZDJ = "";
        private double m_ColumnHHGEXS;
        private double m_ColumnHHZJXS;
        private string m_ColumnHoopStl = "";
        private int m_ColumnIsConcrete;
        private int m_ColumnIsRainCon;
        private int m_ColumnIsSteel;
        private string m_ColumnKZDJ = "";
        private string m_ColumnMainStl = "";
        private int m_ColumnPerformType;
        private int m_ColumnRestTop;
        private int m_ColumnRestBottom;
        private float m_ColumnRigidBottom;
        private float m_ColumnRigidTop;
        private float m_ColumnShearX;
        private float m_ColumnShearY;
        private string m_ColumnSteelGrade = "";
        private string m_ColumnSteelRibGrade = "";
        private int m_ColumnStlCover;
        private double m_ColumnZYBZJ;
        /// <summary>
        /// The Is... fields are ints rather than bools, so more than two values can be stored, and
        /// the getters pass them on as is.
        /// </summary>
        private int m_IsColmEnvelope;
        private int m_IsColumnAd;
        private int m_IsColumnSolid;
        private int m_IsJIAOZHU;
        private int m_IsMENGANGZHU;
        private int m_IsSPZH;
        private int m_IsZCZZ;
        private int m_IsZHUANHUANZHU;

        public int ColumnBK()
        {
            return m_ColumnBK;
        }

        /// <summary>
        /// Outputs six floats in the order LX, LY, QX208, QY208, CLX, CLY. Every parameter is
        /// float, so a caller that misorders its arguments gets no compile error, only swapped
        /// values.
        /// </summary>
        public void ColumnCL(out float fColumnLX, out float fColumnLY, out float fColumnQX208, out float fColumnQY208,
            out float fColumnCLX, out float fColumnCLY)
        {
            fColumnLX = m_ColumnLX;
            fColumnLY = m_ColumnLY;
            fColumnQX208 = m_ColumnQX208;
            fColumnQY208 = m_ColumnQY208;
            fColumnCLX = m_ColumnCLX;
            fColumnCLY = m_ColumnCLY;
        }

        public string ColumnConcreteGrade()
        {
            return m_ColumnConcreteGrade;
        }

        public double ColumnEta()
        {
            return m_ColumnEta;
        }

        public string ColumnGZKZDJ()
        {
            return m_ColumnGZKZDJ;
        }

        public double ColumnHHGEXS()
        {
            return m_ColumnHHGEXS;
        }

        public double ColumnHHZJXS()
        {
            return m_ColumnHHZJXS;
        }

        public string ColumnHoopStl()
        {
            return m_ColumnHoopStl;
        }

        public int ColumnIsConcrete()
        {
            return m_ColumnIsConcrete;
        }

        public int ColumnIsRainCon()
        {
            return m_ColumnIsRainCon;
        }

        public int ColumnIsSteel()
        {
            return m_ColumnIsSteel;
        }

        public string ColumnKZDJ()
        {
            return m_ColumnKZDJ;
        }

        public string ColumnMainStl()
        {
            return m_ColumnMainStl;
        }

        public int ColumnPerformType()
        {
            return m_ColumnPerformType;
        }

        /// <summary>
        /// Top end first and bottom end second, matching the parameter names.
        /// </summary>
        public void ColumnRest(out int nColumnRestTop, out int nColumnRestBottom)
        {
            nColumnRestTop = m_ColumnRestTop;
            nColumnRestBottom = m_ColumnRestBottom;
        }

        /// <summary>
        /// Bottom comes before top here, the reverse of the order in ColumnRest.
        /// </summary>
        public void ColumnRigid(out float fColumnRigidBottom, out float fColumnRigidTop)
        {
            fColumnRigidBottom = m_ColumnRigidBottom;
            fColumnRigidTop = m_ColumnRigidTop;
        }

        /// <summary>
        /// X then Y, as floats with no conversion.
        /// </summary>
        public void ColumnShear(out float fColumnShearX, out float fColumnShearY)
        {
            fColumnShearX = m_ColumnShearX;
            fColumnShearY = m_ColumnShearY;
        }

        public string ColumnSteelGrade()
        {
            return m_ColumnSteelGrade;
        }

        public string ColumnSteelRibGrade()
        {
            return m_ColumnSteelRibGrade;
        }

        public int ColumnStlCover()
        {
            return m_ColumnStlCover;
        }

        /// <summary>
        /// Returns the double as stored; no range is checked.
        /// </summary>
        public double ColumnZYBZJ()
        {
            return m_ColumnZYBZJ;
        }

        public int IsColmEnvelope()
        {
            return m_IsColmEnvelope;
        }

        public int IsColumnAd()
        {
            return m_IsColumnAd;
        }

        public int IsColumnSolid()
        {
            return m_IsColumnSolid;
        }

        /// <summary>
        /// The IsJIAOZHU to IsZHUANHUANZHU getters each return a stored int unchanged; the class
        /// gives no meaning to particular values.
        /// </summary>
        public int IsJIAOZHU()
        {
            return m_IsJIAOZHU;
        }

        public int IsMENGANGZHU()
        {
            return m_IsMENGANGZHU;
        }

        public int IsSPZH()
        {
            return m_IsSPZH;
        }

        public int IsZCZZ()
        {
            return m_IsZCZZ;
        }

        public int IsZHUANHUANZHU()
        {
            return m_IsZHUANHUANZHU;
        }
    }
}
