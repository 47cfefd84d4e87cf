using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// Reader of a drawing file (.dwy) of the structural program: UTF-8 text, one entity a line,
    /// fields split by '|': kind|id|layer|R,G,B|… (see the README); blank lines and lines starting
    /// with '#' are skipped. The drawing opened last is the open one, whose colours
    /// ReturEntColorByID gives until CloseCstDwy.
    /// </summary>
    public class Hi_CstDwyInfo
    {
        private static Hi_CstDwyInfo m_Open;

        private List<string> m_LayNames = new List<string>();
        private Dictionary<int, string> m_LayById = new Dictionary<int, string>();
        private Dictionary<int, Color> m_ColorById = new Dictionary<int, Color>();
        private List<Hi_DrawCurve> m_Lines = new List<Hi_DrawCurve>();
        private List<Hi_DrawPolyCurve> m_Polys = new List<Hi_DrawPolyCurve>();
        private List<Hi_DrawHatch> m_Hatches = new List<Hi_DrawHatch>();
        private List<Hi_DrawDim> m_Dims = new List<Hi_DrawDim>();
        private List<Hi_DrawText> m_Texts = new List<Hi_DrawText>();
        private List<Hi_DrawText> m_MTexts = new List<Hi_DrawText>();

        /// <summary>Reads the drawing file strPath + ".dwy" and makes it the open drawing.</summary>
        public static void OpenCstDwy(string strPath)
        {
            Hi_CstDwyInfo dwy = new Hi_CstDwyInfo();
            foreach (string strLine in File.ReadAllLines(strPath + ".dwy", Encoding.UTF8))
            {
                if (strLine.Trim() != "" && !strLine.StartsWith("#"))
                {
                    dwy.ReadEntity(strLine.Split('|'));
                }
            }
            m_Open = dwy;
        }

        public static Hi_CstDwyInfo LoadCstDwyInfo()
        {
            return m_Open;
        }

        public static void CloseCstDwy()
        {
            m_Open = null;
        }

        /// <summary>The colour of entity nID of the open drawing.</summary>
        public static Color ReturEntColorByID(int nID)
        {
            return m_Open.m_ColorById[nID];
        }

        /// <summary>The layers in the order they first appear in the file.</summary>
        public List<string> ReturnLayNames()
        {
            return new List<string>(m_LayNames);
        }

        public string ReturnLayNameById(int nID)
        {
            return m_LayById[nID];
        }

        public List<Hi_DrawCurve> ReturnLine()
        {
            return m_Lines;
        }

        public List<Hi_DrawPolyCurve> ReturnPoly()
        {
            return m_Polys;
        }

        public List<Hi_DrawHatch> ReturnHatch()
        {
            return m_Hatches;
        }

        public List<Hi_DrawDim> ReturnDim()
        {
            return m_Dims;
        }

        /// <summary>The single-line texts.</summary>
        public List<Hi_DrawText> ReturnText()
        {
            return m_Texts;
        }

        /// <summary>The multi-line texts.</summary>
        public List<Hi_DrawText> ReturnMText()
        {
            return m_MTexts;
        }

        private void ReadEntity(string[] f)
        {
            int nID = int.Parse(f[1], CultureInfo.InvariantCulture);
            string strLay = f[2];
            if (!m_LayNames.Contains(strLay))
            {
                m_LayNames.Add(strLay);
            }
            m_LayById.Add(nID, strLay);
            double[] rgb = Nums(f[3]);
            m_ColorById.Add(nID, Color.FromArgb((int)rgb[0], (int)rgb[1], (int)rgb[2]));
            switch (f[0])
            {
                case "LINE":
                    m_Lines.Add(new Hi_DrawCurve { nObjID = nID, nWidth = int.Parse(f[4], CultureInfo.InvariantCulture), Cv = Chain(f[5])[0] });
                    break;
                case "PLINE":
                    m_Polys.Add(new Hi_DrawPolyCurve { nObjID = nID, dWidthS = Nums(f[4]).ToList(), Pc = new Mi_PolyCurve(Chain(f[5])) });
                    break;
                case "HATCH":
                    m_Hatches.Add(new Hi_DrawHatch { nObjID = nID, Area = new Mi_Area(Chain(f[4])) });
                    break;
                case "DIM":
                    List<Mi_XYZ> pts = f[4].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(Point).ToList();
                    m_Dims.Add(new Hi_DrawDim { nObjID = nID, pt1 = pts[0], pt2 = pts[1], ptLn = pts[2], strValue = Rest(f, 5) });
                    break;
                case "TEXT":
                case "MTEXT":
                    Hi_DrawText text = new Hi_DrawText();
                    text.nObjID = nID;
                    text.TextPt = Point(f[4]);
                    text.dAng = Nums(f[5])[0] * Mi_Angle.ATR;
                    text.dHeight = Nums(f[6])[0];
                    text.wdAlign = int.Parse(f[7], CultureInfo.InvariantCulture);
                    if (f[0] == "TEXT")
                    {
                        text.strValue = Rest(f, 8);
                        m_Texts.Add(text);
                    }
                    else
                    {
                        text.strMtValue = f.Skip(8).ToList();
                        m_MTexts.Add(text);
                    }
                    break;
            }
        }

        /// <summary>
        /// Curves of a chain "x,y x,y ccw(cx,cy) x,y …": a point after a point makes a line, a
        /// centre between two points an arc, counter-clockwise (ccw) or clockwise (cw). A clockwise
        /// arc is kept counter-clockwise with its ends swapped.
        /// </summary>
        private static List<Mi_Curve> Chain(string strChain)
        {
            string[] tokens = strChain.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            List<Mi_Curve> cvs = new List<Mi_Curve>();
            Mi_XYZ ptPrev = Point(tokens[0]);
            for (int i = 1; i < tokens.Length; i++)
            {
                string strTok = tokens[i];
                if (strTok.EndsWith(")"))
                {
                    Mi_XYZ ptC = Point(strTok.Substring(strTok.IndexOf('(') + 1).TrimEnd(')'));
                    Mi_XYZ pt = Point(tokens[++i]);
                    cvs.Add(strTok.StartsWith("cw") ? new Mi_Arc(pt, ptPrev, ptC) : new Mi_Arc(ptPrev, pt, ptC));
                    ptPrev = pt;
                }
                else
                {
                    Mi_XYZ pt = Point(strTok);
                    cvs.Add(new Mi_Line(ptPrev, pt));
                    ptPrev = pt;
                }
            }
            return cvs;
        }

        private static Mi_XYZ Point(string str)
        {
            double[] xy = Nums(str);
            return new Mi_XYZ(xy[0], xy[1]);
        }

        private static double[] Nums(string str)
        {
            return str.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        /// <summary>Fields n and after joined again: a text may hold '|'.</summary>
        private static string Rest(string[] f, int n)
        {
            return string.Join("|", f, n, f.Length - n);
        }
    }
}
