using System.Collections.Generic;
using System.Linq;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// One storey of a continuous column in the construction drawings: its model column segments,
    /// where it stands (from the segments: plan point, rotation in radians, bottom and top
    /// elevations in mm) and its label texts.
    /// </summary>
    public class Hi_ColSpan
    {
        private RcCol_SPAN m_Row;
        private Hi_BuildFloor m_Floor;
        private List<Hi_ColumnSeg> m_Segs;

        internal Hi_ColSpan(RcCol_SPAN row, Hi_BuildFloor flr, List<Hi_ColumnSeg> segs)
        {
            m_Row = row;
            m_Floor = flr;
            m_Segs = segs;
        }

        internal int CntColID
        {
            get { return m_Row.CntColID; }
        }

        public List<Hi_ColumnSeg> ColSeg()
        {
            return m_Segs;
        }

        /// <summary>A column standing in a wall (边框柱).</summary>
        public bool IsBKZ()
        {
            return m_Row.IsBKZ != 0;
        }

        public Mi_XYZ BasePoint()
        {
            return m_Segs[0].Point;
        }

        public double Rotation()
        {
            return m_Segs[0].Rotation;
        }

        public double LevelB()
        {
            return m_Floor.FloorInfo().LevelBottom + m_Segs.Min(e => e.Hiddf1);
        }

        public double LevelT()
        {
            return m_Floor.FloorInfo().LevelTop + m_Segs.Max(e => e.Hiddf2);
        }

        public string Name()
        {
            return m_Row.Name ?? "";
        }

        public string FormatSeciton()
        {
            return m_Row.Section ?? "";
        }

        public string MainBarCorner()
        {
            return m_Row.MainBarCorner ?? "";
        }

        public string MainBarB()
        {
            return m_Row.MainBarB ?? "";
        }

        public string MainBarH()
        {
            return m_Row.MainBarH ?? "";
        }

        public string FormatHoopBarNum()
        {
            return m_Row.HoopBarNum ?? "";
        }

        public string FormatHoopBar()
        {
            return m_Row.HoopBar ?? "";
        }
    }
}
