/*
 * Turns a loaded model database into section lists and one Hi_BuildFloor per natural floor, sorted
 * by floor number. Each floor gets its position in that list and the position of its standard
 * floor among the standard floors sorted by number. The constructor is private, so BdrProjectInfo
 * is the only way to build a project. Floor members stay unread until LoadFloorInfoAll or the
 * floor's own Load calls run. ID lookups return the first match or null; index lookups throw
 * outside the range, as List indexing does.
 */
using System.Collections.Generic;
using System.Linq;

namespace RevitData
{
    /// <summary>
    /// The structural model of a project file: its natural floors, in the order of Mdl_Floor.No,
    /// and its sections. A floor's members are read by its Load* calls.
    /// </summary>
    public class Hi_BuildProject
    {
        private List<Hi_BuildFloor> m_Floors = new List<Hi_BuildFloor>();
        private List<Hi_BarSection> m_ColumnSects;
        private List<Hi_BarSection> m_BeamSects;
        private List<Hi_BarSection> m_BraceSects;
        private List<Hi_WallThick> m_WallThicks;

        private Hi_BuildProject(Hi_DbModelData dm)
        {
            m_ColumnSects = dm.m_ColSect.ConvertAll(e => new Hi_BarSection(e));
            m_BeamSects = dm.m_BeamSect.ConvertAll(e => new Hi_BarSection(e));
            m_BraceSects = dm.m_BraceSect.ConvertAll(e => new Hi_BarSection(e));
            // A wall section keeps only its ID and thickness B here.
            m_WallThicks = dm.m_WallSect.ConvertAll(e => new Hi_WallThick { ID = e.ID, B = e.B });

            List<Mdl_StdFlr> stdFlrs = dm.m_StdFlr.OrderBy(e => e.No).ToList();
            foreach (Mdl_Floor flr in dm.m_Floor.OrderBy(e => e.No))
            {
                Hi_Floor info = new Hi_Floor();
                // Idx equals the floor's position in m_Floors, so FindBuildFloorByIdx(info.Idx)
                // returns this floor.
                info.Idx = m_Floors.Count;
                info.Name = flr.Name ?? "";
                info.Height = flr.Height;
                info.LevelBottom = flr.LevelB;
                info.StdFlrID = flr.StdFlrID;
                // FindIndex gives -1 when no standard floor has this ID. Example: standard floors
                // numbered 1 and 2 with IDs 7 and 5 give index 1 for StdFlrID 5.
                info.StdFlrIndex = stdFlrs.FindIndex(e => e.ID == flr.StdFlrID);
                m_Floors.Add(new Hi_BuildFloor(this, dm, info));
            }
        }

        /// <summary>
        /// Reads the project file strPath (a model database); with bLoadAll every floor's members
        /// are read too. A missing file throws.
        /// </summary>
        public static Hi_BuildProject BdrProjectInfo(string strPath, bool bLoadAll)
        {
            // The one model database is handed to every floor, which all read from it.
            Hi_BuildProject prj = new Hi_BuildProject(Hi_LoadNORRATROFile.LoadModel(strPath));
            if (bLoadAll)
            {
                prj.LoadFloorInfoAll();
            }
            return prj;
        }

        /// <summary>Reads the members of every floor.</summary>
        public void LoadFloorInfoAll()
        {
            foreach (Hi_BuildFloor flr in m_Floors)
            {
                // LoadModelInfo reads joints, grids and axes before the members that need them.
                flr.LoadModelInfo();
            }
        }

        public int FloorNum()
        {
            return m_Floors.Count;
        }

        public Hi_BuildFloor FindBuildFloorByIdx(int nIdx)
        {
            return m_Floors[nIdx];
        }

        public int ColumnSectNum()
        {
            return m_ColumnSects.Count;
        }

        public Hi_BarSection FindColumnSectByIndex(int nIdx)
        {
            return m_ColumnSects[nIdx];
        }

        /// <summary>
        /// On duplicate IDs the first section wins; null when absent, a case Hi_BeamSpan.CutBack
        /// skips.
        /// </summary>
        public Hi_BarSection FindColumnSectByID(int nID)
        {
            return m_ColumnSects.FirstOrDefault(e => e.ID == nID);
        }

        public int BeamSectNum()
        {
            return m_BeamSects.Count;
        }

        public Hi_BarSection FindBeamSectByIndex(int nIdx)
        {
            return m_BeamSects[nIdx];
        }

        public Hi_BarSection FindBeamSectByID(int nID)
        {
            return m_BeamSects.FirstOrDefault(e => e.ID == nID);
        }

        public int BraceSectNum()
        {
            return m_BraceSects.Count;
        }

        public Hi_BarSection FindBraceSectByIndex(int nIdx)
        {
            return m_BraceSects[nIdx];
        }

        public Hi_BarSection FindBraceSectByID(int nID)
        {
            return m_BraceSects.FirstOrDefault(e => e.ID == nID);
        }

        public int WallThickNum()
        {
            return m_WallThicks.Count;
        }

        public Hi_WallThick FindWallThickByIndex(int nIdx)
        {
            return m_WallThicks[nIdx];
        }
    }
}
