/*
 * Holds the shared state and helpers for matching model elements against records read from a
 * project database: reference floors, a picked rectangular range, tolerances and a per-kind list
 * of match results. Derived classes fill m_strKind and m_strType and override the virtual hooks,
 * above all ReturnValueList, which hands back the live result list for each kind index. ExportFile
 * walks the kinds in index order and writes every non-empty list to an XML file whose path depends
 * on m_strType. ReadFile later maps each XML child back to its kind by exact name and appends the
 * records to the same lists.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.UI;
using RevitTool;
using RevitGeo;
using RevitData;
using RevitElment;
using System.IO;
using System.Xml.Linq;

namespace RevitModel
{
    /// <summary>
    /// Base for one matching kind; the virtual members here return neutral defaults (null, empty
    /// string, 0, true, false) until a derived class overrides them.
    /// </summary>
    public class Hi_MmModelInfo
    {
        //-----------------------------------------------------------------------
        protected Hi_TCommandData m_tDoc;
        public Hi_BuildProject m_pInfo;
        protected Control m_ctrl;
        /// <summary>
        /// Kind names, addressed by index in ReturnTypeName, ReturnValueList and the XML helpers;
        /// ReturnTypeNum reads its Length, so it must be assigned before ExportFile or ReadFile
        /// runs.
        /// </summary>
        protected string[] m_strKind;

        //-----------------------------------------------------------------------
        public bool m_pRangeBox;
        protected string m_strTip = "模型匹配";
        protected string m_strFlrLabel = "参照楼层:";
		protected string m_strType = "";
        public bool m_pChkRange = true;

        public string m_prFlr = "";
        public string m_pyFlr = "";
        /// <summary>
        /// Top-left corner of the range, with the larger Y; IsPtIn tests points against this corner
        /// and m_pPtRB.
        /// </summary>
        public Mi_XYZ m_pPtLT = new Mi_XYZ();
        public Mi_XYZ m_pPtRB = new Mi_XYZ();

        public double m_pTol = 500;
        public double m_eTol = 200;
        /// <summary>
        /// Ten flags, all false until set; nothing in this class reads them.
        /// </summary>
        public bool[] m_pUcPara = new bool[10];
        public List<string> m_UnSection = new List<string>();
        //-----------------------------------------------------------------------
        public Hi_MmModelInfo(Hi_TCommandData tDoc)
        {
            m_tDoc = tDoc;
        }

        public string GetElementType()
        {
            return m_strType;
        }

        public string GetTipString()
        {
            return m_strTip;
        }

        public string GetFlrLabelString()
        {
            return m_strFlrLabel;
        }

        public Control GetUserControl()
        {
            return m_ctrl;
        }

        public List<string> GetFlrList()
        {
            List<string> labelList = new List<string>();
            // The new list above is discarded; the result is whatever GetStructLevelstrList
            // returns for the document.
            labelList = Hi_TLevel.GetStructLevelstrList(m_tDoc.Doc);

            return labelList;
        }

        public string GetCurFlrInfo()
        {
            Level level = Hi_TLevel.GetCurrentLevelPlan(m_tDoc.Doc);
            // With no current plan level the literal text NULL is returned rather than a null
            // reference, so callers can show it directly.
            if (level == null)
                return "NULL";
            else
                return level.Name;
        }

        public bool PickBoxRange(ref Mi_XYZ ptLT, ref Mi_XYZ ptRB)
        {
            // Returns false without prompting unless the active view passes the plan-view check,
            // leaving ptLT and ptRB unchanged.
            if (!Hi_TView.IsViewPlan(m_tDoc.Doc, true))
                return false;

            Selection pSel = m_tDoc.uiDoc.Selection;
            PickedBox picked = pSel.PickBox(PickBoxStyle.Directional, "请框选一个范围框");
            Mi_XYZ pPt1 = Hi_TGeo.TransPt(picked.Min);
            Mi_XYZ pPt2 = Hi_TGeo.TransPt(picked.Max);

            // The box can be dragged in any direction, so the corners are sorted by coordinate:
            // for picked points (10,50) and (30,20) this yields ptLT (10,50) and ptRB (30,20).
            double Y1 = (pPt1.Y < pPt2.Y) ? pPt1.Y : pPt2.Y;
            double Y2 = (pPt1.Y >= pPt2.Y) ? pPt1.Y : pPt2.Y;
            double X1 = (pPt1.X < pPt2.X) ? pPt1.X : pPt2.X;
            double X2 = (pPt1.X >= pPt2.X) ? pPt1.X : pPt2.X;

            // Only X and Y are written into the caller's objects, which must already exist; Z
            // keeps whatever it held.
            ptLT.SetX(X1);
            ptLT.SetY(Y2);

            ptRB.SetX(X2);
            ptRB.SetY(Y1);

            return true;
        }

        public string GetFilePath()
        {
            //----------用于保存和读取匹配比对不一致的构件的记录信息xml文件--------
            string filePath = Hi_TFilePath.ReturnNorratroPath(m_tDoc.Doc.PathName);
            string folderPath = Hi_TFilePath.ReturnProjectFloder(filePath);
            string projName = Hi_TFilePath.ReturnProjectName(filePath);
            // For project name A and m_strType Wall the result is the project folder followed by
            // A_WallMatch.XML; with an empty m_strType the name ends in _Match.XML.
            string outPath = folderPath + projName + "_" + m_strType + "Match.XML";
            //---------------------------------------------------------
			
			
            return outPath;
        }

        public virtual void SetParaValue()
        {
        }

        public void LoadNorratroProjectInfo()
        {
            string norratroPath = Hi_TFilePath.ReturnNorratroPath(m_tDoc.Doc.PathName);
            // The static current-project name is cleared before the build call, which touches
            // every user of Hi_LoadNORRATROFile, not only this instance.
            Hi_LoadNORRATROFile.strCurPrjName = "";
            m_pInfo = Hi_BuildProject.BdrProjectInfo(norratroPath, false);
        }

        public int GetNtrlFlrNum()
        {
            string norratroPath = Hi_TFilePath.ReturnNorratroPath(m_tDoc.Doc.PathName);
            Hi_DbReadInfo readDb = new Hi_DbModelReadInfo();
            readDb.OpenDataBase(norratroPath);
            // The floor count comes from table 2 of the database; the database is closed before
            // the count is read from the returned model.
            readDb.ReadTable(2);
            Hi_DbModelData model = readDb.ReturnDtlModel();
            readDb.CloseDataBase();
            return model.m_Floor.Count;
        }

        public void ShowElement(List<int> nIDs)
        {
            List<ElementId> showIds = new List<ElementId>();
            foreach (int nId in nIDs)
            {
                // Revit ids are rebuilt from plain integers here, the same integers stored as
                // RevitID in the XML file.
                ElementId eleId = new ElementId(nId);
                showIds.Add(eleId);
            }

            Hi_TElement.ShowElements(m_tDoc.uiDoc, showIds);
        }

        public bool IsPtIn(Mi_XYZ pt)
        {
            // All four bounds are inclusive, so a point exactly on an edge counts as inside: with
            // LT (0,100) and RB (50,0), (50,100) passes and (50.1,100) fails.
            if (pt.X < m_pPtLT.X)
                return false;
            if (pt.X > m_pPtRB.X)
                return false;
            if (pt.Y > m_pPtLT.Y)
                return false;
            if (pt.Y < m_pPtRB.Y)
                return false;

            return true;
        }

        public bool bPiFileExist()
        {
            Hi_PiParameter piClass = new Hi_PiParameter(m_tDoc);
            string strFamilyPath = piClass.ReturnParaPath();
            return System.IO.File.Exists(strFamilyPath);
        }

        public virtual void MathModel()
        {
        }

        public void ExportFile()
        {
            string outPath = GetFilePath(); // 保存和读取匹配比对不一致的构件的记录信息xml文件的地址

            if (File.Exists(outPath))
            {
                // The old file is removed first so that a kind with no results this run leaves no
                // stale records behind.
                File.Delete(outPath); // 删除已经存在的文件
            }

            XDocument doc = new XDocument(); // 先创建一个文档对象
            // The root is named WallMatchInfo whatever m_strType is; ReadFile looks for this exact
            // name.
            XElement root = new XElement("WallMatchInfo");  // 先创建根节点

            List<Hi_MmRst> rstList = null;
            for (int i = 0; i < ReturnTypeNum(); i++)
            {
                string strType = ReturnTypeName(i);
                // Each kind's list comes from the override; an empty list produces no element for
                // that kind at all.
                rstList = ReturnValueList(i);

                if (rstList.Count == 0)
                    continue;

                // The kind name becomes an XML element name, so every entry in m_strKind must be a
                // valid XML name or the XElement constructor throws.
                XElement zz = new XElement(strType);
                foreach (Hi_MmRst item in rstList)
                {
                    XElement child = new XElement("MatchInfo");
                    XElement yID = new XElement("NorratroID", item.nNorratroID.ToString());
                    child.Add(yID);
                    XElement rID = new XElement("RevitID", item.nRvtID.ToString());
                    child.Add(rID);

                    // Coordinates are joined with "," in the invariant culture, which ReadFile
                    // reads back whatever the machine's culture.
                    string pt1Str = item.yPt1.X.ToString(CultureInfo.InvariantCulture) + "," + item.yPt1.Y.ToString(CultureInfo.InvariantCulture) + "," + item.yPt1.Z.ToString(CultureInfo.InvariantCulture);
                    string pt2Str = item.yPt2.X.ToString(CultureInfo.InvariantCulture) + "," + item.yPt2.Y.ToString(CultureInfo.InvariantCulture) + "," + item.yPt2.Z.ToString(CultureInfo.InvariantCulture);
                    XElement yptA = new XElement("NorratroPt1", pt1Str);
                    child.Add(yptA);
                    XElement yptB = new XElement("NorratroPt2", pt2Str);
                    child.Add(yptB);

                    pt1Str = item.rPt1.X.ToString(CultureInfo.InvariantCulture) + "," + item.rPt1.Y.ToString(CultureInfo.InvariantCulture) + "," + item.rPt1.Z.ToString(CultureInfo.InvariantCulture);
                    pt2Str = item.rPt2.X.ToString(CultureInfo.InvariantCulture) + "," + item.rPt2.Y.ToString(CultureInfo.InvariantCulture) + "," + item.rPt2.Z.ToString(CultureInfo.InvariantCulture);
                    XElement rptA = new XElement("RevitPt1", pt1Str);
                    child.Add(rptA);
                    XElement rptB = new XElement("RevitPt2", pt2Str);
                    child.Add(rptB);

                    // Integer fields are written with plain ToString and read back with
                    // Convert.ToInt32, so each round-trips as a whole number.
                    XElement yFlr = new XElement("NorratroFlr", item.yFlrNo.ToString());
                    child.Add(yFlr);
                    XElement rLev = new XElement("RevitLev", item.rLevel);
                    child.Add(rLev);

                    XElement ySec = new XElement("NorratroSection", item.ySec);
                    child.Add(ySec);
                    XElement rSec = new XElement("RevitSection", item.rSec);
                    child.Add(rSec);

                    XElement yHB = new XElement("NorratroHiddfB", item.yHiddfB.ToString());
                    child.Add(yHB);
                    XElement rHB = new XElement("RevitHiddfB", item.rHiddfB.ToString());
                    child.Add(rHB);
                    XElement yHT = new XElement("NorratroHiddfT", item.yHiddfT.ToString());
                    child.Add(yHT);
                    XElement rHT = new XElement("RevitHiddfT", item.rHiddfT.ToString());
                    child.Add(rHT);

                    XElement yRotation = new XElement("NorratroRotation", item.yRotation.ToString());
                    child.Add(yRotation);
                    XElement rRotation = new XElement("RevitRotation", item.rRotation.ToString());
                    child.Add(rRotation);

                    // The two tip strings are stored as written, so ReadFile gives back the same
                    // text.
                    XElement Sec = new XElement("secTip", item.secTip);
                    child.Add(Sec);
                    XElement Len = new XElement("lenTip", item.lenTip);
                    child.Add(Len);

                    zz.Add(child);
                }

                root.Add(zz);
            }

            doc.Add(root);
            // The root is always added just above, so this test always passes and a file holding
            // only an empty root is written even when every kind was skipped.
            if (doc.Elements().Count() != 0)
            {
                doc.Save(outPath);
            }
        }

        public void ReadFile()
        {
            string inPath = GetFilePath();
            if (!System.IO.File.Exists(inPath))
                return;

            var doc = XDocument.Load(inPath);
            var root = doc.Element("WallMatchInfo");
            // Children whose names match no entry in m_strKind are skipped, so a file written with
            // other kind names loads nothing for them.
            foreach (XElement element in root.Elements())
            {
                string enterType = element.Name.ToString();

                int nTypeIndex = -1;
                for (int i = 0; i < ReturnTypeNum(); i++)
                {
                    if (ReturnTypeName(i) == enterType)
                    {
                        nTypeIndex = i;
                        break;
                    }
                }

                if (nTypeIndex == -1)
                    continue;

                // Records are appended to the live list without clearing it first; calling
                // ReadFile twice without emptying the lists doubles every record.
                List<Hi_MmRst> rstList = ReturnValueList(nTypeIndex);
                if (rstList == null)
                    continue;

                foreach (XElement ele in element.Elements("MatchInfo"))
                {
                    if (ele == null)
                        continue;

                    Hi_MmRst mr = new Hi_MmRst();

                    // Each MatchInfo must carry every child that ExportFile writes; a missing one
                    // makes the following Value access throw.
                    XElement yID = ele.Element("NorratroID");
                    mr.nNorratroID = Convert.ToInt32(yID.Value);

                    XElement rID = ele.Element("RevitID");
                    mr.nRvtID = Convert.ToInt32(rID.Value);

                    // Each point is split on commas and must yield at least three parts, read in
                    // the invariant culture to match how ExportFile wrote them.
                    string[] pt1Str = ele.Element("NorratroPt1").Value.Split(new char[] { ',' });
                    mr.yPt1 = new Mi_XYZ(Convert.ToDouble(pt1Str[0], CultureInfo.InvariantCulture), Convert.ToDouble(pt1Str[1], CultureInfo.InvariantCulture), Convert.ToDouble(pt1Str[2], CultureInfo.InvariantCulture));
                    string[] pt2Str = ele.Element("NorratroPt2").Value.Split(new char[] { ',' });
                    mr.yPt2 = new Mi_XYZ(Convert.ToDouble(pt2Str[0], CultureInfo.InvariantCulture), Convert.ToDouble(pt2Str[1], CultureInfo.InvariantCulture), Convert.ToDouble(pt2Str[2], CultureInfo.InvariantCulture));

                    string[] rpt1Str = ele.Element("RevitPt1").Value.Split(new char[] { ',' });
                    mr.rPt1 = new Mi_XYZ(Convert.ToDouble(rpt1Str[0], CultureInfo.InvariantCulture), Convert.ToDouble(rpt1Str[1], CultureInfo.InvariantCulture), Convert.ToDouble(rpt1Str[2], CultureInfo.InvariantCulture));
                    string[] rpt2Str = ele.Element("RevitPt2").Value.Split(new char[] { ',' });
                    mr.rPt2 = new Mi_XYZ(Convert.ToDouble(rpt2Str[0], CultureInfo.InvariantCulture), Convert.ToDouble(rpt2Str[1], CultureInfo.InvariantCulture), Convert.ToDouble(rpt2Str[2], CultureInfo.InvariantCulture));

                    XElement yFlr = ele.Element("NorratroFlr");
                    mr.yFlrNo = Convert.ToInt32(yFlr.Value);
                    mr.rLevel = ele.Element("RevitLev").Value;

                    mr.ySec = ele.Element("NorratroSection").Value;
                    mr.rSec = ele.Element("RevitSection").Value;

                    XElement yHB = ele.Element("NorratroHiddfB");
                    mr.yHiddfB = Convert.ToInt32(yHB.Value);
                    XElement rHB = ele.Element("RevitHiddfB");
                    mr.rHiddfB = Convert.ToInt32(rHB.Value);
                    XElement yHT = ele.Element("NorratroHiddfT");
                    mr.yHiddfT = Convert.ToInt32(yHT.Value);
                    XElement rHT = ele.Element("RevitHiddfT");
                    mr.rHiddfT = Convert.ToInt32(rHT.Value);

                    XElement yRotation = ele.Element("NorratroRotation");
                    mr.yRotation = Convert.ToInt32(yRotation.Value);
                    XElement rRotation = ele.Element("RevitRotation");
                    mr.rRotation = Convert.ToInt32(rRotation.Value);

                    XElement Sec = ele.Element("secTip");
                    mr.secTip = Sec.Value;
                    XElement Len = ele.Element("lenTip");
                    mr.lenTip = Len.Value;

                    rstList.Add(mr);
                }
            }
        }

        public int ReturnTypeNum()
        {
            return m_strKind.Length;
        }
        /// <summary>
        /// An index at or past the end gives an empty string instead of an exception.
        /// </summary>
        public string ReturnTypeName(int nTypeIdx)
        {
            if (nTypeIdx >= m_strKind.Length)
                return "";

            return m_strKind[nTypeIdx];
        }
        /// <summary>
        /// Must return the list that ReadFile fills and ExportFile writes for the given kind;
        /// ReadFile skips a kind when this is null.
        /// </summary>
        public virtual List<Hi_MmRst> ReturnValueList(int nTypeIdx)
        {
            return null;
        }
        public virtual string ReturnDetailInfo(int nTypeIdx, Hi_MmRst mr)
        {
            return "";
        }
        public virtual int ReturnDifferentInfo(int nType)
        {
            return 0;
        }
        public virtual bool bCorrect(Hi_MmRst mr)
        {
            return true;
        }

        public virtual bool bIgnore(int nTypeIdx, Hi_MmRst mr)
        {
            return false;
        }

        public virtual void StartEvent()
        {
        }
        public virtual void ModifyElement(int nTypeIdx, List<Hi_MmRst> mr)
        {
        }

        public string BarSectionString(Hi_BarSection barSec)
        {
            string strInfo = "";
            if(barSec == null)
            {
                strInfo = "未找到构件截面";
                return strInfo;
            }

            strInfo += Hi_TString.GetBarSectionText((EN_SECTIONTYPE)barSec.SecKind);
            strInfo += " - ";
            // For kind 26 and any kind above 300 the six fixed dimensions are joined in order B,
            // H, U, T, D, F, and the text keeps a trailing X.
            if (barSec.SecKind == 26 || barSec.SecKind > 300)
            {
                strInfo += barSec.B.ToString() + "X" + barSec.H.ToString() + "X" + barSec.U.ToString() + "X" + barSec.T.ToString()
                    + "X" + barSec.D.ToString() + "X" + barSec.F.ToString() + "X";
            }
            else
            {
                // Other kinds print SectionString from index 1 up to Count minus 3, leaving out
                // the first entry and the last two: with six entries, indices 1 to 3 give a X b X
                // c. With three or fewer entries nothing follows the dash.
                for (int i = 1; i < barSec.SectionString.Count - 2; i++)
                {
                    strInfo += barSec.SectionString[i].ToString();
                    if (i != barSec.SectionString.Count - 3)
                        strInfo += "X";
                }
            }
            return strInfo;
        }

        public string PiSectionString(PiSection piSec, Hi_RcFamilySymbol fs)
        {
            string strInfo = "";
            // The section-type entry is required; without it a fixed message is returned and no
            // length is read.
            if(!piSec.paraValue.ContainsKey("截面类型"))
            {
                strInfo = "未找到匹配截面项目";
                return strInfo;
            }

            strInfo += piSec.paraValue["截面类型"];
            strInfo += " - ";
            // The dictionary values are taken in enumeration order, and the first and last are
            // left out; each value in between is used as a parameter name to look up a length on
            // the symbol.
            List<string> paraList = piSec.paraValue.Values.ToList();
            for(int i = 1; i < paraList.Count - 1; i++)
            {
                double len = piSec.GetLenParaValue(fs.Symbol, paraList[i]);
                // Lengths are nudged up by 0.1 before rounding to a whole number, so 199.45 gives
                // 200.
                int nLen = Convert.ToInt32(Math.Round(len + 0.1));
                strInfo += nLen.ToString();
                // An X goes between values but not after the last one printed, which is at index
                // Count minus 2.
                if (i != paraList.Count - 2)
                    strInfo += "X";
            }
            return strInfo;
        }
    }
}
