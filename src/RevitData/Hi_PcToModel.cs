using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RevitTool;

namespace RevitData
{
    /// <summary>
    /// The prefabricated members of a project, which the transfer-up leaves out: the text file
    /// "&lt;project&gt;_PcModel.txt" beside the project file, a line "floor,kind,id,id,..." where
    /// floor is the natural floor number (from 1) and kind one of 梁, 柱, 墙, 板. A missing file
    /// lists nothing.
    /// </summary>
    public class Hi_PcToModel
    {
        // Ids by "floor,kind".
        private Dictionary<string, List<int>> m_IDs = new Dictionary<string, List<int>>();

        public void LoadData(string strNorratroPath)
        {
            m_IDs.Clear();
            string strFile = Hi_TFilePath.ReturnFloderPath(strNorratroPath) + Hi_TFilePath.ReturnFileName(strNorratroPath) + "_PcModel.txt";
            if (!File.Exists(strFile))
            {
                return;
            }
            foreach (string strLine in File.ReadAllLines(strFile))
            {
                List<string> parts = strLine.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(e => e.Trim()).ToList();
                if (parts.Count < 2)
                {
                    continue;
                }
                string strKey = Convert.ToInt32(parts[0]) + "," + parts[1];
                if (!m_IDs.ContainsKey(strKey))
                {
                    m_IDs[strKey] = new List<int>();
                }
                m_IDs[strKey].AddRange(parts.Skip(2).Select(e => Convert.ToInt32(e)));
            }
        }

        public List<int> ReturnBeamIDs(int nFlrIdx)
        {
            return IDs("梁", nFlrIdx);
        }

        public List<int> ReturnColumnIDs(int nFlrIdx)
        {
            return IDs("柱", nFlrIdx);
        }

        public List<int> ReturnWallIDs(int nFlrIdx)
        {
            return IDs("墙", nFlrIdx);
        }

        public List<int> ReturnSlabIdxs(int nFlrIdx)
        {
            return IDs("板", nFlrIdx);
        }

        private List<int> IDs(string strKind, int nFlrIdx)
        {
            List<int> ids;
            return m_IDs.TryGetValue((nFlrIdx + 1) + "," + strKind, out ids) ? ids : new List<int>();
        }
    }
}
