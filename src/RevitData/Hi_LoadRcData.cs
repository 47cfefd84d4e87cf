using System.Collections.Generic;
using System.IO;
using System.Linq;
using RevitGeo;
using RevitTool;

namespace RevitData
{
    /// <summary>
    /// The construction-drawing data of a project: the column spans of the whole building and,
    /// floor by floor (as the model's floors), the beams and walls. The data files (SQLite, see
    /// Hi_TFilePath.ReturnRcDataPath) refer to the model's members by id; a missing file holds
    /// nothing.
    /// </summary>
    public class Hi_LoadRcData
    {
        /// <summary>Plan distance (mm) within which a point or curve meets a member of the data.</summary>
        internal const double RcTol = 100;

        private string m_strPath;
        private Hi_BuildProject m_Project;
        private List<Hi_LoadFlrRcData> m_Floors = new List<Hi_LoadFlrRcData>();
        private List<Hi_ColSpan> m_ColSpans = new List<Hi_ColSpan>();

        internal Hi_BuildProject Project
        {
            get { return m_Project; }
        }

        /// <summary>The data of the project file strNorratroPath and its model.</summary>
        public static Hi_LoadRcData LoadRcData(string strNorratroPath)
        {
            Hi_LoadRcData rc = new Hi_LoadRcData();
            rc.m_strPath = strNorratroPath;
            rc.m_Project = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);
            for (int i = 0; i < rc.m_Project.FloorNum(); i++)
            {
                rc.m_Floors.Add(new Hi_LoadFlrRcData(rc, i));
            }
            return rc;
        }

        public int FloorNum()
        {
            return m_Floors.Count;
        }

        public Hi_LoadFlrRcData FlrRcDataAt(int nIdx)
        {
            return m_Floors[nIdx];
        }

        /// <summary>Reads the column spans of every floor; false when there are none.</summary>
        public bool LoadRcColumnData()
        {
            m_ColSpans = ColSpans(0);
            return m_ColSpans.Count > 0;
        }

        public int NumColSpan()
        {
            return m_ColSpans.Count;
        }

        public Hi_ColSpan ReturnColSpan(int nIdx)
        {
            return m_ColSpans[nIdx];
        }

        /// <summary>
        /// The column span standing at pt: nearest in plan within RcTol, with pt.Z above its
        /// bottom and not above its top.
        /// </summary>
        public Hi_ColSpan FindColSpanByColSegGeo(Mi_XYZ pt)
        {
            return Hi_BuildFloor.Nearest(m_ColSpans.Where(e => pt.Z > e.LevelB() && pt.Z <= e.LevelT()),
                e => e.BasePoint().Distance2D(pt), RcTol);
        }

        /// <summary>
        /// The column spans of floor number nFloorNo (from 1), or of every floor for 0, whose model
        /// segments are found; the floors' columns are read for them.
        /// </summary>
        internal List<Hi_ColSpan> ColSpans(int nFloorNo)
        {
            List<Hi_ColSpan> spans = new List<Hi_ColSpan>();
            foreach (IGrouping<int, RcCol_SPAN> rows in ReadRc(0, 1).m_ColSpan.Where(e => nFloorNo == 0 || e.FloorNo == nFloorNo)
                .GroupBy(e => e.FloorNo))
            {
                Hi_BuildFloor flr = m_Project.FindBuildFloorByIdx(rows.Key - 1);
                flr.LoadFlrInfo();
                flr.LoadColumnInfo();
                List<Hi_ColumnSeg> cols = Enumerable.Range(0, flr.ColumnSegNum()).Select(e => flr.FindColumnSegByIndex(e)).ToList();
                foreach (RcCol_SPAN row in rows)
                {
                    List<double> ids = Hi_BuildFloor.Values(row.ColSegIDs);
                    List<Hi_ColumnSeg> segs = cols.Where(e => ids.Contains(e.ID)).ToList();
                    if (segs.Count > 0)
                    {
                        spans.Add(new Hi_ColSpan(row, flr, segs));
                    }
                }
            }
            return spans;
        }

        /// <summary>Reads the given tables of the data file of a kind (0 columns, 1 beams, 2 walls).</summary>
        internal Hi_DbCstRcData ReadRc(int nKind, params int[] tables)
        {
            string strFile = Hi_TFilePath.ReturnRcDataPath(m_strPath, nKind);
            Hi_DbCstRcReadInfo reader = new Hi_DbCstRcReadInfo();
            if (File.Exists(strFile))
            {
                reader.OpenDataBase(strFile);
                foreach (int nTable in tables)
                {
                    reader.ReadTable(nTable);
                }
                reader.CloseDataBase();
            }
            return reader.ReturnDtlRc();
        }
    }
}
