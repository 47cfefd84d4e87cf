using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace RevitData
{
    /// <summary>
    /// The tower's pre-processing settings of each floor, from the SpreTower table of the
    /// pre-processing file (see Hi_LoadSpre): FloorNo (1-based), SlabConcreteGrade (a number, 30
    /// for C30).
    /// </summary>
    public class Hi_SpreTowerInfo
    {
        private Dictionary<int, int> m_SlabGrades = new Dictionary<int, int>();

        private int m_nSlabGrade;

        /// <summary>Reads every floor; without a pre-processing file there are none.</summary>
        public static Hi_SpreTowerInfo LoadSpreTowerInfo()
        {
            Hi_SpreTowerInfo tower = new Hi_SpreTowerInfo();
            using (SQLiteConnection conn = Hi_LoadSpre.OpenSpreFile())
            {
                if (conn == null || !Hi_LoadSpre.HasTable(conn, "SpreTower"))
                {
                    return tower;
                }

                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT FloorNo, SlabConcreteGrade FROM SpreTower";
                    using (SQLiteDataReader rd = cmd.ExecuteReader())
                    {
                        while (rd.Read())
                        {
                            tower.m_SlabGrades[Convert.ToInt32(rd.GetValue(0))] = Convert.ToInt32(rd.GetValue(1));
                        }
                    }
                }
            }

            return tower;
        }

        /// <summary>Makes floor index nFlrIdx (0-based, so FloorNo nFlrIdx + 1) the current floor.</summary>
        public void LoadFloorInfo(int nFlrIdx)
        {
            m_SlabGrades.TryGetValue(nFlrIdx + 1, out m_nSlabGrade);
        }

        /// <summary>The current floor's slab concrete grade; 0 for a floor the file lacks.</summary>
        public int SlabConcreteGrade()
        {
            return m_nSlabGrade;
        }
    }
}
