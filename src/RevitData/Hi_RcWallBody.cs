/*
 * Gathers the rows of one wall body label. Each row becomes a wall body piece tagged with the
 * label's index nIdx. Every text getter reads the first row and maps a null text to "". NumRow
 * also comes from that first row, as an int with no null case.
 */
using System.Collections.Generic;

namespace RevitData
{
    /// <summary>
    /// A wall body label of the construction drawings: its rebar texts and its pieces.
    /// </summary>
    public class Hi_RcWallBody
    {
        private RcWall_BODY m_Row;
        private List<Hi_WallBody> m_Bodys = new List<Hi_WallBody>();

        internal Hi_RcWallBody(IEnumerable<RcWall_BODY> rows, int nIdx)
        {
            foreach (RcWall_BODY row in rows)
            {
                // ?? keeps the first row for the label texts, so rows after it only add pieces;
                // the getters need at least one row.
                m_Row = m_Row ?? row;
                m_Bodys.Add(new Hi_WallBody(row, nIdx));
            }
        }

        /// <summary>
        /// Returns the list held by this object, not a copy, in the order of the rows.
        /// </summary>
        public List<Hi_WallBody> WallBody()
        {
            return m_Bodys;
        }

        public string Name()
        {
            return m_Row.Name ?? "";
        }

        public string HoriBar()
        {
            return m_Row.HoriBar ?? "";
        }

        public string HoriBarOS()
        {
            return m_Row.HoriBarOS ?? "";
        }

        public string HoriBarIS()
        {
            return m_Row.HoriBarIS ?? "";
        }

        public string HoriBarIn()
        {
            return m_Row.HoriBarIn ?? "";
        }

        public string VertBar()
        {
            return m_Row.VertBar ?? "";
        }

        public string VertBarOS()
        {
            return m_Row.VertBarOS ?? "";
        }

        public string VertBarIS()
        {
            return m_Row.VertBarIS ?? "";
        }

        public string VertBarIn()
        {
            return m_Row.VertBarIn ?? "";
        }

        public string TieBarSpec()
        {
            return m_Row.TieBarSpec ?? "";
        }

        public string TieBarType()
        {
            return m_Row.TieBarType ?? "";
        }

        public int NumRow()
        {
            return m_Row.NumRow;
        }
    }
}
