using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitTool;
using RevitData;
using RevitGeo;
using RevitElment;

namespace RevitModel
{
    public class Hi_MmColumnInfo : Hi_MmModelInfo
    {
        ExternalEvent m_modifyEvent = null;

        private List<Hi_MmRst> m_RstY2RGeo = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstR2YGeo = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstSection = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstHiddfB = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstHiddfT = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstRotation = new List<Hi_MmRst>();
        private ModifyColumnEvent m_mwEvent = new ModifyColumnEvent();
        public Hi_MmColumnInfo(Hi_TCommandData tDoc) : base(tDoc)
        {
            m_strTip = "结构柱模型检查";
            m_strFlrLabel = "顶部标高:";
            m_ctrl = new Hi_UcMatchColumn(this);
            m_strType = "Column";
            m_strKind = new string[] { "几何定位-YJK模型", "几何定位-Revit模型", "截面", "底部偏移", "顶部偏移", "转角" };
        }
        public override void SetParaValue()
        {
            Hi_UcMatchColumn ctrl = m_ctrl as Hi_UcMatchColumn;
            ctrl.SetParaValue();
        }
        /// <summary>
        /// This returns false when the family has no entry in the section matching file. It also
        /// adds that family name once to m_UnSection.
        /// </summary>
        public bool IsHasPiPara(Hi_PiParameter piPara, Hi_RcColumn rcCol)
        {
            int bltId = rcCol.Symbol.Symbol.Family.Id.IntegerValue;
            PiSection pisect = piPara.ReturnMatchPara(bltId);
            if (pisect == null)
            {
                string strTip = rcCol.Symbol.Family.Name;
                if (!m_UnSection.Contains(strTip))
                {
                    m_UnSection.Add(strTip);
                }
                return false;
            }
            return true;
        }
        public override void MathModel()
        {
            List<Hi_LineSeg> yLineSeg = new List<Hi_LineSeg>();
            List<Hi_RcColumn> yLineRvt = new List<Hi_RcColumn>();
            List<Hi_LineSeg> rLineSeg = new List<Hi_LineSeg>();
            List<Hi_RcColumn> rLineRvt = new List<Hi_RcColumn>();
            //窗口
            Hi_TDlgProgressBar dlgProgress = new Hi_TDlgProgressBar();
            dlgProgress.Show();
            Hi_PiParameter piPara = new Hi_PiParameter(m_tDoc);
            // The section matching file is read always, since it also tells which columns take
            // part. Only the section check cannot go on without it: then the whole check aborts
            // and the progress window is closed.
            if (!piPara.ReadMatchPara() && m_pUcPara[1])
            {
                MessageBox.Show("未找到截面匹配文件，请在项目信息中匹配项目截面!");
                dlgProgress.Close();
                dlgProgress.Dispose();
                return;
            }
            dlgProgress.SetValue(0, "读取结构模型数据");
            LoadNorratroProjectInfo();
            Hi_BpOperation bp = new Hi_BpOperation(m_tDoc);
            bp.ReadParaFromTxt();
            Hi_RcTravelElement trvElement = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcColumn> lstRvtCol = trvElement.ReturnStructColumn();
            // Columns whose family has no section mapping are dropped. IsHasPiPara records the
            // family name as a side effect.
            lstRvtCol.RemoveAll(e => !IsHasPiPara(piPara, e));
            // Only vertical columns are compared. Slanted ones are dropped before matching.
            lstRvtCol.RemoveAll(m => m.SlantedType > 0);            
            if (!m_pChkRange)
            {
                // In single-floor mode, Revit columns are filtered by top level name and NORRATRO
                // floors by number. The two must refer to the same storey for any matches to
                // occur.
                lstRvtCol.RemoveAll(e => e.TopLevel.Name != m_prFlr);
                if(m_pRangeBox)
                lstRvtCol.RemoveAll(m => m.SlantedType == 0 && !IsPtIn(m.Point));
            }
            // Revit columns whose height is at or below m_eTol are dropped, so zero-length or
            // inverted columns never enter matching.
            lstRvtCol.RemoveAll(m => m.TopLevel.Elevation + m.TopOffset - m.BaseLevel.Elevation - m.BaseOffset <= m_eTol);
            List<int> nDelIdx = new List<int>();
            int floorNum = m_pInfo.FloorNum();
            dlgProgress.SetTotal(floorNum);
            for (int i = 0; i < floorNum; i++)
            {
                if(!m_pChkRange)
                {
                    // NORRATRO floor numbers are 1-based here, while i is 0-based.
                    if (m_pyFlr != (i + 1).ToString())
                        continue;
                }
                dlgProgress.SetValue(i, "检查第" + (i + 1).ToString() + "层结构柱");
                Hi_BuildFloor bFlr = m_pInfo.FindBuildFloorByIdx(i);
                bFlr.LoadFlrInfo();
                bFlr.LoadColumnInfo();
                int colNum = bFlr.ColumnSegNum();
                double levelBottom = bFlr.FloorInfo().LevelBottom;
                double levelTop = bFlr.FloorInfo().LevelTop;
                for (int j = 0; j < colNum; j++)
                {
                    string stMsg = "检查第" + (i + 1).ToString() + "层结构柱:"
                        + (j + 1).ToString() + "/" + colNum.ToString();
                    dlgProgress.SetValue(i, stMsg);
                    Hi_ColumnSeg colSeg = bFlr.FindColumnSegByIndex(j);
                    // The NORRATRO point is converted to Revit coordinates so the same range box can be
                    // applied as on the Revit side.
                    Mi_XYZ ptSeg = bp.CvY2R(colSeg.Point.Copy());
                    // The range box applies to NORRATRO segments only in single-floor mode, which
                    // mirrors the Revit-side filter.
                    if (m_pRangeBox && !m_pChkRange && !IsPtIn(ptSeg)) continue;
                    double hiddf1 = levelBottom + colSeg.Hiddf1;
                    double hiddf2 = levelTop + colSeg.Hiddf2;
                    // The same height filter applies to NORRATRO segments, using absolute elevations
                    // from the floor levels plus the offsets.
                    if (hiddf2 - hiddf1 <= m_eTol) continue;
                    double zVal = (hiddf1 + hiddf2) * 0.5;
                    bool bFind = false;
                    for (int k = 0; k < lstRvtCol.Count; k++)
                    {
                        Hi_RcColumn rcCol = lstRvtCol[k];
                        Mi_XYZ oldPt = null;
                        // Vertical columns are located by their insertion point. A slanted column
                        // is located only when its curve is shorter than 1, using its first end;
                        // otherwise it is skipped.
                        if (rcCol.SlantedType == 0)
                        {
                            oldPt = rcCol.Point;
                        }
                        else if (rcCol.Curve.Length() < 1)
                        {
                            oldPt = rcCol.Curve.EndPoint1;
                        }
                        if(oldPt == null) continue;
                        Mi_XYZ newPt = bp.CvR2Y(oldPt);

                        // Plan positions are compared in NORRATRO coordinates against the tolerance
                        // m_pTol. Elevation is not compared here.
                        if (newPt.Distance2D(colSeg.Point) > m_pTol) continue;
                        double bltEle = rcCol.TopLevel.Elevation + rcCol.TopOffset;
                        bltEle = bp.EccZR2Y(bltEle);
                        double topEle = rcCol.BaseLevel.Elevation + rcCol.BaseOffset;
                        topEle = bp.EccZR2Y(topEle);
                        double midV1 = (bltEle + topEle) * 0.5;
                        // A pair matches when the Revit column's mid-height lies strictly inside
                        // the NORRATRO span, or the NORRATRO mid-height lies strictly inside the Revit span.
                        // Touching ends alone do not match. Here bltEle holds the converted top
                        // elevation and topEle holds the converted base elevation.
                        if ((midV1 > hiddf1 && midV1 < hiddf2) || (zVal > topEle && zVal < bltEle))
                        {
                            yLineSeg.Add(colSeg);
                            yLineRvt.Add(rcCol);
                            int nID = rcCol.Instance.Id.IntegerValue; 
                            if (!nDelIdx.Contains(nID))
                            {
                                nDelIdx.Add(nID);
                            }
                            bFind = true;
                            // The first Revit column that passes is taken and the search stops.
                            // Matched columns stay in lstRvtCol until the floor loop ends, so one
                            // Revit column can pair with several NORRATRO segments, for example when it
                            // spans more than one NORRATRO storey.
                            break;
                        }
                    }
                    if (!bFind)
                    {
                        rLineSeg.Add(colSeg);
                    }
                }
            }
            // Matched columns are removed only after every floor has been checked. This leaves
            // exactly the Revit columns that paired with nothing, and they are reported as
            // Revit-only.
            lstRvtCol.RemoveAll(e => nDelIdx.Contains(e.Instance.Id.IntegerValue));
            foreach (Hi_LineSeg yIns in rLineSeg)
            {
                // When geometry checking is off, the missing-member lists stay empty. Matching
                // still runs because the other checks depend on the matched pairs.
                if(!m_pUcPara[0]) break;
                Hi_MmRst mr = new Hi_MmRst();
                mr.nNorratroID = yIns.ID;
                Hi_Floor yFlr = yIns.bdrFloor.FloorInfo();
                mr.yFlrNo = yFlr.Idx + 1;
                if(yIns.Curve != null)
                {
                    mr.yPt1 = yIns.Curve.EndPoint1;
                    mr.yPt1.Round();
                    mr.yPt2 = yIns.Curve.EndPoint2;
                    mr.yPt2.Round();
                }
                else
                {
                    // A NORRATRO column without a curve has its ends rebuilt from the plan point and
                    // the floor level plus offset.
                    mr.yPt1 = yIns.Point + new Mi_XYZ(0, 0, yFlr.LevelBottom + yIns.Hiddf1);
                    mr.yPt2 = yIns.Point + new Mi_XYZ(0, 0, yFlr.LevelTop + yIns.Hiddf2);
                    mr.yPt1.Round();
                    mr.yPt2.Round();

                }
                Hi_BarSection ySect = null;
                Hi_ColumnSeg colSeg = yIns as Hi_ColumnSeg;
                if (colSeg != null)
                {
                    ySect = m_pInfo.FindColumnSectByID(yIns.SectionID);
                }
                else
                {
                    ySect = m_pInfo.FindBraceSectByID(yIns.SectionID);
                }
                mr.ySec = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)ySect.SecKind) + " - ";
                // Entries 1 through Count-3 of SectionString are joined with "X". For example,
                // with Count 5 only entries 1 and 2 are used, giving "aXb", as BarSectionString
                // writes it, so that a new column takes the type whose section reads the same.
                for (int k = 1; k < ySect.SectionString.Count - 2;k++)
                {
                    mr.ySec += ySect.SectionString[k].ToString();
                    if (k != ySect.SectionString.Count - 3) mr.ySec += "X";
                }
                string secName = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)ySect.SecKind);
                mr.secTip = "空" + "/" + secName + ySect.Name;                
                // Length is the top (LevelTop + Hiddf2) less the bottom (LevelBottom + Hiddf1). For
                // example, LevelBottom 0, LevelTop 3000, Hiddf1 200 and Hiddf2 -300 give 2500.
                int nLen = (int)Math.Round(yIns.Hiddf2 + yFlr.LevelTop - yIns.Hiddf1 - yFlr.LevelBottom);
                mr.lenTip = "空/" + nLen.ToString();
                m_RstY2RGeo.Add(mr);
            }
            foreach (Hi_RcColumn rIns in lstRvtCol)
            {
                if(!m_pUcPara[0]) break;
                Hi_MmRst mr = new Hi_MmRst();
                mr.nRvtID = rIns.Instance.Id.IntegerValue;
                mr.rLevel = rIns.BaseLevel.Name;
                mr.secTip = rIns.Symbol.Name + "/" + "空";
                int nLen = (int)Math.Round(rIns.TopLevel.Elevation + rIns.TopOffset - rIns.BaseLevel.Elevation - rIns.BaseOffset);
                mr.lenTip = nLen.ToString() + "/" + "空";
                if (rIns.SlantedType == 0)
                {
                    double bltElevation = rIns.BaseLevel.Elevation + rIns.BaseOffset;
                    mr.rPt1 = rIns.Point;
                    mr.rPt1.SetZ(bltElevation);
                    mr.rPt1.Round();
                    double topElevation = rIns.TopLevel.Elevation + rIns.TopOffset;
                    mr.rPt2 = rIns.Point;
                    mr.rPt2.SetZ(topElevation);
                    mr.rPt2.Round();
                }
                else
                {
                    mr.rPt1 = rIns.Curve.EndPoint1;
                    mr.rPt1.Round();
                    mr.rPt2 = rIns.Curve.EndPoint2;
                    mr.rPt2.Round();
                }            
                m_RstR2YGeo.Add(mr);
            }
            for (int i = 0; i < yLineSeg.Count; i++)
            {
                Hi_LineSeg yIns = yLineSeg[i];
                Hi_RcColumn rIns = yLineRvt[i];
                Hi_MmRst mr = new Hi_MmRst();
                mr.nNorratroID = yIns.ID;
                Hi_Floor yFlr = yIns.bdrFloor.FloorInfo();
                mr.yFlrNo = yFlr.Idx + 1;
                if (yIns.Curve != null)
                {
                    mr.yPt1 = yIns.Curve.EndPoint1;
                    mr.yPt1.Round();
                    mr.yPt2 = yIns.Curve.EndPoint2;
                    mr.yPt2.Round();
                }
                else
                {
                    mr.yPt1 = yIns.Point + new Mi_XYZ(0, 0, yFlr.LevelBottom + yIns.Hiddf1);
                    mr.yPt2 = yIns.Point + new Mi_XYZ(0, 0, yFlr.LevelTop + yIns.Hiddf2);
                    mr.yPt1.Round();
                    mr.yPt2.Round();

                }
                mr.nRvtID = rIns.Instance.Id.IntegerValue;
                mr.rLevel = rIns.BaseLevel.Name;
                if (rIns.SlantedType == 0)
                {
                    double bltElevation = rIns.BaseLevel.Elevation + rIns.BaseOffset;
                    mr.rPt1 = rIns.Point;
                    mr.rPt1.SetZ(bltElevation);
                    mr.rPt1.Round();
                    double topElevation = rIns.TopLevel.Elevation + rIns.TopOffset;
                    mr.rPt2 = rIns.Point;
                    mr.rPt2.SetZ(topElevation);
                    mr.rPt2.Round();
                }
                else
                {
                    mr.rPt1 = rIns.Curve.EndPoint1;
                    mr.rPt1.Round();
                    mr.rPt2 = rIns.Curve.EndPoint2;
                    mr.rPt2.Round();
                }
                int yLen = (int)Math.Round(yIns.Hiddf2 + yFlr.LevelTop - yIns.Hiddf1 - yFlr.LevelBottom);
                int rLen = (int)Math.Round(rIns.TopLevel.Elevation + rIns.TopOffset - rIns.BaseLevel.Elevation - rIns.BaseOffset);
                mr.lenTip = rLen.ToString() + "/" + yLen.ToString();
                // The section name shown comes from the column section table using the NORRATRO section
                // id.
                Hi_BarSection rSect = m_pInfo.FindColumnSectByID(yIns.SectionID);
                string secName = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)rSect.SecKind);
                mr.secTip = rIns.Symbol.Name + "/" + secName + rSect.Name;
                // The Revit base elevation is measured from the NORRATRO floor bottom and converted to
                // NORRATRO Z, then compared with Hiddf1. Differences up to 1 are treated as equal.
                double dHDifB = rIns.BaseLevel.Elevation + rIns.BaseOffset - yFlr.LevelBottom;
                double yRHiddfB = bp.EccZR2Y(dHDifB);
                if (m_pUcPara[2] && Math.Abs(yIns.Hiddf1 - yRHiddfB) > 1)
                {
                    // Raw offsets are stored truncated to int for display. They are not the
                    // converted values that were compared.
                    mr.yHiddfB = (int)yIns.Hiddf1;
                    mr.rHiddfB = (int)rIns.BaseOffset;
                    m_RstHiddfB.Add(mr);
                }
                // This is the same test for the top, measured from the NORRATRO floor top against
                // Hiddf2.
                double dHDifT = rIns.TopLevel.Elevation + rIns.TopOffset - yFlr.LevelTop;
                double yRHiddfT = bp.EccZR2Y(dHDifT);
                if(m_pUcPara[3] && Math.Abs(yIns.Hiddf2 - yRHiddfT) > 1)
                {
                    mr.yHiddfT = (int)yIns.Hiddf2;
                    mr.rHiddfT = (int)rIns.TopOffset;
                    m_RstHiddfT.Add(mr);
                }
                Mi_Angle yRotate = new Mi_Angle(yIns.Rotation + bp.norratroRot);
                yRotate.UniAngle1();
                Mi_Angle rRotate = new Mi_Angle(rIns.Rotate);
                rRotate.UniAngle1();
                // Both angles are normalised by UniAngle1 before conversion to degrees. The NORRATRO
                // angle first gets the model rotation bp.norratroRot added, so both sides share one
                // frame.
                double dRot = Math.Abs(yRotate * Mi_Angle.RTA - rRotate * Mi_Angle.RTA);
                // Differences within 1 degree of 0 or 360 count as equal, so the wrap at 360 is
                // absorbed. For example, 0.5 and 359.7 give dRot 359.2, which is not reported.
                if (m_pUcPara[4] && dRot > 1 && dRot < 359)
                {
                    mr.yRotation = (int)Math.Round(yRotate * Mi_Angle.RTA);
                    mr.rRotation = (int)Math.Round(rRotate * Mi_Angle.RTA);
                    m_RstRotation.Add(mr);
                }
                if (m_pUcPara[1])
                {
                    Hi_BarSection ySect = null;
                    // Segments with a curve look up their section in the brace table, and those
                    // without use the column table.
                    if(yIns.Curve == null)
                    {
                        ySect = m_pInfo.FindColumnSectByID(yIns.SectionID);
                    }
                    else
                    {
                        ySect = m_pInfo.FindBraceSectByID(yIns.SectionID);
                    }
                    mr.ySec = BarSectionString(ySect);
                    int bltId = rIns.Symbol.Symbol.Family.Id.IntegerValue;
                    PiSection pisect = piPara.ReturnMatchPara(bltId);
                    if (pisect == null)
                    {
                        mr.rSec = "未找到匹配截面项目";
                    }
                    else
                    {
                        mr.rSec = PiSectionString(pisect, rIns.Symbol);
                    }
                    // Sections are compared as exact text, so any difference in formatting counts
                    // as a mismatch.
                    if (!mr.rSec.Equals(mr.ySec))
                    {
                        m_RstSection.Add(mr);
                    }
                }
            }
            dlgProgress.SetValue(floorNum, "检查完成");
            dlgProgress.Close();
            dlgProgress.Dispose();
        }
        /// <summary>
        /// Indices follow the order of m_strKind: 0 NORRATRO-only, 1 Revit-only, 2 section, 3 base
        /// offset, 4 top offset, 5 rotation. Any other index returns an empty list.
        /// </summary>
        public override List<Hi_MmRst> ReturnValueList(int nTypeIdx)
        {
            switch (nTypeIdx)
            {
                case 0:
                    return m_RstY2RGeo;
                case 1:
                    return m_RstR2YGeo;
                case 2:
                    return m_RstSection;
                case 3:
                    return m_RstHiddfB;
                case 4:
                    return m_RstHiddfT;
                case 5:
                    return m_RstRotation;
                default:
                    return new List<Hi_MmRst>();
            }
        }
        public override string ReturnDetailInfo(int nTypeIdx, Hi_MmRst mr)
        {
            string strTip = "";
            if (nTypeIdx == 0)
            {
                strTip = "YJK结构模型的构件未在Revit模型中找到相对应的构件。";
            }
            else if (nTypeIdx == 1)
            {
                strTip = "Revit模型的构件未在YJK结构模型中找到相对应的构件。";
            }
            else if (nTypeIdx == 2)
            {
                strTip = "Revit构件截面:" + mr.rSec
                    + "     \r\nYJK构件截面:" + mr.ySec;
            }
            else if(nTypeIdx == 3)
            {
                strTip = "Revit构件底部偏移:" + mr.rHiddfB.ToString()
                    + "     \r\nYJK构件底部偏移:" + mr.yHiddfB.ToString();
            }
            else if(nTypeIdx == 4)
            {
                strTip = "Revit构件顶部偏移:" + mr.rHiddfT.ToString()
                    + "     \r\nYJK构件顶部偏移:" + mr.yHiddfT.ToString();
            }
            else if(nTypeIdx == 5)
            {
                strTip = "Revit构件转角:" + mr.rRotation.ToString()
                    + "     \r\nYJK构件转角:" + mr.yRotation.ToString();
            }
            return strTip;
        }
        /// <summary>
        /// This uses the same index order as ReturnValueList. Unknown indices report 0.
        /// </summary>
        public override int ReturnDifferentInfo(int nType)
        {
            switch (nType)
            {
                case 0:
                    return m_RstY2RGeo.Count;
                case 1:
                    return m_RstR2YGeo.Count;
                case 2:
                    return m_RstSection.Count;
                case 3:
                    return m_RstHiddfB.Count;
                case 4:
                    return m_RstHiddfT.Count;
                case 5:
                    return m_RstRotation.Count;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// A correction is allowed only if the Revit id still resolves to a structural column
        /// instance. A missing or non-instance element shows a message, but a wrong category
        /// returns false without one.
        /// </summary>
        public override bool bCorrect(Hi_MmRst mr)
        {
            bool bIsValid = true;
            Element ele = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
            if (ele == null)
            {
                bIsValid = false;
            }
            else
            {
                FamilyInstance fi = ele as FamilyInstance;
                if (fi == null)
                {
                    bIsValid = false;
                }
                else
                {
                    Category cate = fi.Category;
                    Category cateSC = m_tDoc.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns);
                    if (cate.Id != cateSC.Id)
                    {
                        return false;
                    }
                }
            }
            if (!bIsValid)
            {
                MessageBox.Show("RevitID为" + mr.nRvtID.ToString()
                    + "的构件在当前模型中不存在！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Ignoring is never permitted for columns.
        /// </summary>
        public override bool bIgnore(int nTypeIdx, Hi_MmRst mr)
        {
            return false;
        }

        /// <summary>
        /// This must run before ModifyElement, or m_modifyEvent stays null. Model changes go
        /// through an external event so they run in a valid Revit API context rather than from the
        /// form.
        /// </summary>
        public override void StartEvent()
        {
            m_modifyEvent = ExternalEvent.Create(m_mwEvent);
        }

        /// <summary>
        /// Raise only queues the work. The changes are applied later by ModifyColumnEvent, not
        /// before this returns.
        /// </summary>
        public override void ModifyElement(int nTypeIdx, List<Hi_MmRst> mr)
        {
            m_mwEvent.SetVar(m_tDoc, nTypeIdx, mr);
            m_modifyEvent.Raise();
        }
    }
}
