/*
 * Loads, edits and saves a list of annotation text styles kept in a parameter file derived from
 * the current Revit document's path. GetLabSty fills the list with four default styles when that
 * file is absent, or otherwise parses one comma-separated style per line. SaveLabSty rewrites the
 * file from the list. The list is shared state that GetLabSty appends to without clearing, so
 * calling it twice duplicates every entry unless ClearData runs in between.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using RevitTool;
using RevitData;

namespace RevitModel
{
    public class Hi_MarkParaData
    {
        /// <summary>
        /// Used only to reach the document path in GetParaPath.
        /// </summary>
        private Hi_TCommandData m_tCmd;
        private List<Hi_TextStyle> m_Tss = new List<Hi_TextStyle>();

        public Hi_MarkParaData(Hi_TCommandData cmd)
        {
            m_tCmd = cmd;
        }

        /// <summary>
        /// Returns the first style whose label matches exactly and case-sensitively, or null when
        /// none matches.
        /// </summary>
        public Hi_TextStyle GetTextStyle(string strLab)
        {
            Hi_TextStyle ts = m_Tss.FirstOrDefault(e => e.strLabSty.Equals(strLab));
            return ts;
        }

        /// <summary>
        /// No duplicate check, so a lookup by label finds the earliest entry added.
        /// </summary>
        public void AddTextStyle(Hi_TextStyle ts)
        {
            m_Tss.Add(ts);
        }

        /// <summary>
        /// Returns the live list, so a caller's edits change what SaveLabSty writes.
        /// </summary>
        public List<Hi_TextStyle> GetTextStyle()
        {
            return m_Tss;
        }

        public void ClearData()
        {
            m_Tss.Clear();
        }

        private string GetParaPath()
        {
            // The path is built in two steps: a folder derived from the document path, then the
            // file for the Casing_Mark_ParaFile type inside it.
            string norratroPath = Hi_TFilePath.ReturnNorratroPath(m_tCmd.Doc.PathName);
            string strPath = Hi_TFilePath.ReturnFilePath(norratroPath, EN_FILETYPE.Casing_Mark_ParaFile);

            return strPath;
        }

        // 获取标注文字样式预设值，如果不存在，则使用默认参数值
        public void GetLabSty()
        {
            string strPath = GetParaPath();
            if (!File.Exists(strPath))
            {
                // Defaults give each of the four labels a text height of 3.5 and a width ratio of
                // 0.7.
                string[] strLabSty = { "梁截面", "柱截面", "墙厚", "板厚" };
                float[] TextHts = { 3.5f, 3.5f, 3.5f, 3.5f };
                float[] WidthRts = { 0.7f, 0.7f, 0.7f, 0.7f };
                List<string> fonts = Hi_TString.GetSystemFont();

                for (int i = 0; i < 4; i++)
                {
                    Hi_TextStyle ts = new Hi_TextStyle();
                    ts.strLabSty = strLabSty[i];
                    ts.fTextHt = TextHts[i];
                    ts.fWidthRt = WidthRts[i];
                    // Prefers the "Revit" font, falling back to "Arial" when the system font list
                    // lacks it.
                    ts.strFont = "Revit";
                    if (!fonts.Contains("Revit"))
                    {
                        ts.strFont = "Arial";
                    }
                    m_Tss.Add(ts);
                }
                return;
            }

            // Each nonblank line is label,height,width ratio,font; a line with fewer than four
            // fields, or a number not in the invariant culture format, throws here.
            StreamReader reader = new StreamReader(strPath);
            string strLine = "";
            while (!reader.EndOfStream)
            {
                strLine = reader.ReadLine();
                if (strLine.Trim() == "")
                {
                    continue;
                }

                // Fields past the fourth are ignored.
                string[] strValue = strLine.Split(',');
                Hi_TextStyle ts = new Hi_TextStyle();
                ts.strLabSty = strValue[0];
                ts.fTextHt = Convert.ToSingle(strValue[1], CultureInfo.InvariantCulture);
                ts.fWidthRt = Convert.ToSingle(strValue[2], CultureInfo.InvariantCulture);
                ts.strFont = strValue[3];
                m_Tss.Add(ts);
            }
            reader.Close();
        }

        public void SaveLabSty()
        {
            string strPath = GetParaPath();
            if (File.Exists(strPath))
            {
                // The old file is removed so the new file holds only the current list.
                File.Delete(strPath);
            }

            StreamWriter writer = new StreamWriter(strPath);

            foreach (Hi_TextStyle ts in m_Tss)
            {
                // Numbers are written in the invariant culture, which matches how GetLabSty reads
                // them back on any machine.
                writer.WriteLine(ts.strLabSty + "," + ts.fTextHt.ToString(CultureInfo.InvariantCulture) + "," + ts.fWidthRt.ToString(CultureInfo.InvariantCulture) + "," + ts.strFont);
            }
            // Closing flushes the buffered lines; without it the file may be left incomplete.
            writer.Close();
        }
    }
}
