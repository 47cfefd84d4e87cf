/*
 * Holds one wall column's settings in private fields, each returned unchanged by a getter; no
 * member of the class writes them. Through m_Part, the settings belong either to the whole wall or
 * to one pier beside its opening. Text settings start as "" and numbers as 0.
 */
namespace RevitData
{
    /// <summary>
    /// A wall column's pre-processing settings (a row of the SpreWallColumn table).
    /// </summary>
    public class Hi_SpreWallColumnInfo
    {
        /// <summary>
        /// Model number of the wall. Like m_Part, it is internal and has no getter, so outside this
        /// class only code in this assembly can read either.
        /// </summary>
        internal int m_MdlNo;
        // 0 the whole wall, 1 and 2 the piers at the start and end side of an opening.
        internal int m_Part;
        /// <summary>
        /// The Is... fields from IsEDUAL to IsWCEnvelope are ints returned as stored; the class
        /// maps no value to text.
        /// </summary>
        private int m_IsEDUAL;
        private int m_IsEKZ;
        private int m_IsESHORT;
        private int m_IsEWBASEOUT;
        private int m_IsEWLINKONG;
        private int m_IsEWQITI;
        private int m_IsWCAd;
        private int m_IsWCEnvelope;
        /// <summary>
        /// The only double load setting here; LinKongLoad returns it unchanged.
        /// </summary>
        private double m_LinKongLoad;
        private string m_WallColumnConcreteGrade = "";
        /// <summary>
        /// DsStl and VDsStl are two separate texts, each with its own getter and a "" start value.
        /// </summary>
        private string m_WallColumnDsStl = "";
        private double m_WallColumnEta;
        private string m_WallColumnGZKZDJ = "";
        private double m_WallColumnHHGEXS;
        private double m_WallColumnHHZJXS;
        private int m_WallColumnIsConcrete;
        private int m_WallColumnIsSteel;
        private string m_WallColumnKZDJ = "";
        private string m_WallColumnMainStl = "";
        private int m_WallColumnPerformType;
        /// <summary>
        /// Returns the double as stored; no range is checked.
        /// </summary>
        private double m_WallColumnRou;
        private string m_WallColumnSteelGrade = "";
        private int m_WallColumnStlCover;
        private int m_WallColumnStlThick;
        private string m_WallColumnVDsStl = "";
        /// <summary>
        /// Edge hoop text, returned as stored by WallEdgeHoopStl.
        /// </summary>
        private string m_WallEdgeHoopStl = "";

        public int IsEDUAL()
        {
            return m_IsEDUAL;
        }

        public int IsEKZ()
        {
            return m_IsEKZ;
        }

        public int IsESHORT()
        {
            return m_IsESHORT;
        }

        public int IsEWBASEOUT()
        {
            return m_IsEWBASEOUT;
        }

        public int IsEWLINKONG()
        {
            return m_IsEWLINKONG;
        }

        public int IsEWQITI()
        {
            return m_IsEWQITI;
        }

        public int IsWCAd()
        {
            return m_IsWCAd;
        }

        public int IsWCEnvelope()
        {
            return m_IsWCEnvelope;
        }

        public double LinKongLoad()
        {
            return m_LinKongLoad;
        }

        public string WallColumnConcreteGrade()
        {
            return m_WallColumnConcreteGrade;
        }

        public string WallColumnDsStl()
        {
            return m_WallColumnDsStl;
        }

        public double WallColumnEta()
        {
            return m_WallColumnEta;
        }

        public string WallColumnGZKZDJ()
        {
            return m_WallColumnGZKZDJ;
        }

        public double WallColumnHHGEXS()
        {
            return m_WallColumnHHGEXS;
        }

        public double WallColumnHHZJXS()
        {
            return m_WallColumnHHZJXS;
        }

        public int WallColumnIsConcrete()
        {
            return m_WallColumnIsConcrete;
        }

        public int WallColumnIsSteel()
        {
            return m_WallColumnIsSteel;
        }

        public string WallColumnKZDJ()
        {
            return m_WallColumnKZDJ;
        }

        public string WallColumnMainStl()
        {
            return m_WallColumnMainStl;
        }

        public int WallColumnPerformType()
        {
            return m_WallColumnPerformType;
        }

        public double WallColumnRou()
        {
            return m_WallColumnRou;
        }

        public string WallColumnSteelGrade()
        {
            return m_WallColumnSteelGrade;
        }

        public int WallColumnStlCover()
        {
            return m_WallColumnStlCover;
        }

        /// <summary>
        /// An int, so the thickness comes back as a whole number with no unit conversion.
        /// </summary>
        public int WallColumnStlThick()
        {
            return m_WallColumnStlThick;
        }

        public string WallColumnVDsStl()
        {
            return m_WallColumnVDsStl;
        }

        /// <summary>
        /// Returns "" when the value was never set, as every text getter here does.
        /// </summary>
        public string WallEdgeHoopStl()
        {
            return m_WallEdgeHoopStl;
        }
    }
}
