/*
 * Checks beam segments from the structural model against Revit structural framing and records the
 * differences for the user to review. MathModel filters the Revit framing and pairs each segment
 * with the nearest parallel, overlapping beam on the same level. It then fills six result lists
 * with unmatched elements on either side, section mismatches, start and end offset mismatches and
 * rotation mismatches. ReturnValueList, ReturnDifferentInfo and ReturnDetailInfo read those lists
 * by a kind index that follows the order of m_strKind. StartEvent must run before ModifyElement,
 * because it creates the external event that ModifyElement raises.
 */
using System;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitTool;
using RevitElment;
using RevitData;
using RevitGeo;
using System.Collections.Generic;

namespace RevitModel
{
    /// <summary>
    /// Shares the model-check workflow of Hi_MmModelInfo. Every result list here is filled only by
    /// MathModel.
    /// </summary>
    public class Hi_MmBeamInfo : Hi_MmModelInfo
    {
        /// <summary>
        /// The six result lists use kind indices 0 to 5 in this order: segments with no Revit
        /// match, Revit framing with no segment, section, start offset, end offset, rotation.
        /// </summary>
        List<Hi_MmRst> m_RstY2RGeo = new List<Hi_MmRst>();
        List<Hi_MmRst> m_RstR2YGeo = new List<Hi_MmRst>();
        List<Hi_MmRst> m_RstSection = new List<Hi_MmRst>();
        List<Hi_MmRst> m_RstHiddf1 = new List<Hi_MmRst>();
        List<Hi_MmRst> m_RstHiddf2 = new List<Hi_MmRst>();
        List<Hi_MmRst> m_RstRotation = new List<Hi_MmRst>();

        /// <summary>
        /// Stays null until StartEvent runs, so ModifyElement needs StartEvent to have been called
        /// first.
        /// </summary>
        ExternalEvent m_modifyEvent;
        /// <summary>
        /// A single handler instance whose inputs are replaced on each ModifyElement call before
        /// the event is raised.
        /// </summary>
        ModifyBeamEvent m_mwEvent = new ModifyBeamEvent();

        public Hi_MmBeamInfo(Hi_TCommandData tDoc)
            : base(tDoc)
        {
            m_strTip = "结构框架模型检查";
            m_strFlrLabel = "参照标高:";
            m_ctrl = new Hi_UcMatchBeam(this);
            m_strType = "Beam";
            // The order of these labels must match the indices in ReturnValueList,
            // ReturnDifferentInfo and ReturnDetailInfo.
            m_strKind = new string[] { "几何定位-YJK模型", "几何定位-Revit模型", "截面", "顶部偏移1", "顶部偏移2", "转角" };
        }
        #region------------刷新参数-----------
        public override void SetParaValue()
        {
            // The cast relies on the constructor having set m_ctrl to a Hi_UcMatchBeam.
            Hi_UcMatchBeam ctrl = m_ctrl as Hi_UcMatchBeam;
            ctrl.SetParaValue();
        }
        /// <summary>
        /// Looks up the section mapping by the framing's family id. On a miss it records the family
        /// name in m_UnSection, at most once per name, and returns false so MathModel drops that
        /// beam from the candidates.
        /// </summary>
        public bool IsHasPiPara(Hi_PiParameter piPara, Hi_RcFraming rcFrame)
        {
            int orgTypeId = rcFrame.Symbol.Symbol.Family.Id.IntegerValue;
            PiSection pS = piPara.ReturnMatchPara(orgTypeId);
            if (pS == null)
            {
                string strFamilyName = rcFrame.Symbol.Family.Name;
                if (!m_UnSection.Contains(strFamilyName))
                {
                    m_UnSection.Add(strFamilyName);
                }
                return false;
            }
            return true;
        }
        #endregion
        #region-----------检查-----------
        public override void MathModel()
        {
            List<Hi_LineSeg> lstY = new List<Hi_LineSeg>();//yjk构件列表用于后续重复过滤
            List<Hi_RcFraming> lstR = new List<Hi_RcFraming>();
            List<Hi_LineSeg> lstSM = new List<Hi_LineSeg>();
            List<Hi_RcFraming> lstRvt = new List<Hi_RcFraming>();
            Hi_TDlgProgressBar dlg = new Hi_TDlgProgressBar();
            dlg.Show();

            Hi_PiParameter piPara = new Hi_PiParameter(m_tDoc);
            // The section mapping file is read always, since it also tells which beams take part;
            // only the section check (m_pUcPara[1]) cannot go on without it.
            if (!piPara.ReadMatchPara() && m_pUcPara[1])
            {
                System.Windows.Forms.MessageBox.Show("未找到截面匹配文件，请在项目信息中匹配项目截面!");
                return;
            }

            dlg.SetValue(0, "读取结构模型数据");
            // bp supplies every conversion between the two models used below: CvY2R and CvR2Y for
            // curves and EccZR2Y for heights.
            LoadNorratroProjectInfo();
            Hi_BpOperation bp = new Hi_BpOperation(m_tDoc);
            bp.ReadParaFromTxt();

            //获取Revit框架实体
            Hi_RcTravelElement fe = new Hi_RcTravelElement(m_tDoc.commandData);
            lstRvt = fe.ReturnStructFraming();
            // Braces and framing without a section mapping never become candidates, so they cannot
            // appear in any result list.
            lstRvt.RemoveAll(e => e.IsBrace);
            lstRvt.RemoveAll(e => !IsHasPiPara(piPara, e));
            // With m_pChkRange off, only framing on the chosen level m_prFlr is kept. With the
            // range box also on, both endpoints must lie inside it.
            if (!m_pChkRange)
            {
                lstRvt.RemoveAll(e => e.RefLevel.Name != m_prFlr);
                if (m_pRangeBox)
                {
                    lstRvt.RemoveAll(m => !IsPtIn(m.Curve.EndPoint1) || !IsPtIn(m.Curve.EndPoint2));
                }
            }
            lstRvt.RemoveAll(e => e.Curve.Length() <= m_eTol);

            //匹配逻辑 匹配模型框架 要求空间距离范围内起点空间距离最近
            List<int> nDelIdx = new List<int>();//用于剔除已经与YJK的框架适配的Revit的框架    
            int nFlrNum = m_pInfo.FloorNum();
            dlg.SetTotal(nFlrNum);
            for (int i = 0; i < nFlrNum; i++)
            {
                // In single-floor mode m_pyFlr is compared with the 1-based floor number. For
                // example, i = 2 is checked only when m_pyFlr is "3".
                if (!m_pChkRange && m_pyFlr != (i + 1).ToString())
                {
                    continue;
                }

                dlg.SetValue(i, "检查第" + (i + 1).ToString() + "层结构框架");
                Hi_BuildFloor bdrFlr = m_pInfo.FindBuildFloorByIdx(i);
                bdrFlr.LoadFlrInfo();
                bdrFlr.LoadBeamInfo();
                int nNum = bdrFlr.BeamSegNum();
                double resvZ = bdrFlr.FloorInfo().LevelTop;//本层YJK标高 
                for (int j = 0; j < nNum; j++)
                {
                    string strMsg = "检查第" + (i + 1).ToString() + "层结构框架:" + (j + 1).ToString() + "/" + nNum.ToString();
                    dlg.SetValue(i,strMsg);
                    Hi_BeamSeg bdrSeg = bdrFlr.FindBeamSegByIndex(j);
                    Mi_Curve curveY = bdrSeg.Curve;
                    if (curveY.Length() <= m_eTol)
                    {
                        continue;
                    }
                    // The converted curve is used only for the range-box test. Matching is done in
                    // structural-model coordinates.
                    Mi_Curve curveReal = bp.CvY2R(curveY);
                    if (m_pRangeBox && !m_pChkRange && (!IsPtIn(curveReal.EndPoint1) || !IsPtIn(curveReal.EndPoint2)))
                    {
                        continue;
                    }

                    Hi_RcFraming beam = null;
                    // The 10000 is never compared. The first geometric match takes the beam ==
                    // null branch and overwrites it.
                    double resvHiddf = 10000;
                    for (int k = 0; k < lstRvt.Count; k++)
                    {
                        Hi_RcFraming tmp = lstRvt[k];
                        Parameter refLevPara = tmp.Instance.get_Parameter(BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
                        ElementId refLevId = refLevPara.AsElementId();
                        Level refLev = m_tDoc.Doc.GetElement(refLevId) as Level;
                        // The reference level elevation is scaled from Revit's internal feet to
                        // millimetres and converted to a structural-model height. Candidates whose
                        // level differs from this floor's top by more than m_pTol are skipped.
                        double resvZTmp = bp.EccZR2Y(refLev.Elevation * 304.8);
                        if (Math.Abs(resvZTmp - resvZ) > m_pTol)
                        {
                            continue;
                        }

                        Mi_Curve curveTmp = tmp.Curve;
                        curveTmp.AdjustTerminal(true);
                        Mi_Curve curveTmpY = bp.CvR2Y(curveTmp);

                        double dist = 0;
                        double random = 0;
                        // For arcs the deviation is widened to 5% of the radius. For example, a
                        // radius of 6000 gives a tolerance of 300.
                        Mi_Devi devi = Mi_Devi.ModelDefault();
                        if (curveTmpY.IsArc)
                        {
                            Mi_Arc arcTmp = curveTmpY as Mi_Arc;
                            devi.SetA(arcTmp.Radius * 0.05);
                        }
                        // dist receives the offset between the two parallel curves. Curves that
                        // are not parallel, or are more than m_pTol apart, are rejected.
                        bool bPara = curveTmpY.IsParallelTo(curveY, devi, ref dist);
                        if (!bPara || Math.Abs(dist) > m_pTol)
                        {
                            continue;
                        }

                        // Either beam's midpoint lies on the other.
                        Mi_XYZ midPtTmp = curveTmpY.PointAt(0.5, 0);
                        Mi_XYZ midPt = curveY.PointAt(0.5, 0);
                        bool bMid1 = curveTmpY.PtOn(midPt, devi);
                        bool bMid2 = curveY.PtOn(midPtTmp, devi);
                        if (!bMid1 && !bMid2)
                        {
                            continue;
                        }
                        // This is the gap between the segment's mean end offset and the Revit
                        // beam's mean end elevation. Among geometric matches, the beam with the
                        // smallest gap wins.
                        random = Math.Abs((((Hi_LineSeg)bdrSeg).Hiddf1 + ((Hi_LineSeg)bdrSeg).Hiddf2) * 0.5 - (tmp.ElevEnd0 + tmp.ElevEnd1) * 0.5);

                        // On equal gaps the earlier candidate in lstRvt is kept.
                        if (beam == null)
                        {
                            beam = tmp;
                            resvHiddf = random;
                        }
                        else if (Math.Abs(random) < Math.Abs(resvHiddf))
                        {
                            beam = tmp;
                            resvHiddf = random;
                        }
                    }

                    // Unmatched segments go to lstSM. Matched pairs go into lstY and lstR at the
                    // same index, which the pair loop below relies on.
                    if (beam == null)
                    {
                        lstSM.Add((Hi_LineSeg)bdrSeg);
                    }
                    else
                    {
                        lstY.Add(bdrSeg);
                        lstR.Add(beam);
                        // A matched beam stays in lstRvt during the loop, so several segments can
                        // pair with the same beam. nDelIdx keeps each id once for the removal
                        // after the loop.
                        int nBSId = beam.Instance.Id.IntegerValue;
                        if (!nDelIdx.Contains(nBSId))
                        {
                            nDelIdx.Add(nBSId);
                        }
                    }
                }
            }

            //剔除已匹配的Revit构件
            lstRvt.RemoveAll(e => nDelIdx.Contains(e.Instance.Id.IntegerValue));
            // m_pUcPara[0] switches the geometric missing-element lists (off, they stay empty and
            // the other checks still run); the other flags are 1 section, 2 start offset, 3 end
            // offset and 4 rotation.
            foreach (Hi_BeamSeg bs in lstSM)
            {
                if (!m_pUcPara[0])
                {
                    break;
                }

                Hi_MmRst rst = new Hi_MmRst();
                rst.nNorratroID = bs.ID;
                rst.yFlrNo = bs.bdrFloor.FloorInfo().Idx + 1;
                rst.yPt1 = bs.Curve.EndPoint1;
                rst.yPt2 = bs.Curve.EndPoint2;
                // The endpoint heights are the floor top plus each end's offset, so the report
                // shows where the segment actually sits.
                rst.yPt1.SetZ(bs.bdrFloor.FloorInfo().LevelTop + bs.Hiddf1);
                rst.yPt2.SetZ(bs.bdrFloor.FloorInfo().LevelTop + bs.Hiddf2);
                rst.yPt1.Round();
                rst.yPt2.Round();
                Hi_BarSection barSec = m_pInfo.FindBeamSectByID(bs.SectionID);
                rst.ySec = BarSectionString(barSec);
                string tip = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)barSec.SecKind);
                rst.secTip = "空/" + tip + barSec.Name;
                int len = (int)Math.Round(bs.Curve.Length());
                rst.lenTip = "空/" + len.ToString();
                m_RstY2RGeo.Add(rst);
            }
            foreach (Hi_RcFraming frm in lstRvt)
            {
                if (!m_pUcPara[0])
                {
                    break;
                }

                // Framing without a curve is left out of the report.
                if (frm.Curve != null)
                {
                    Hi_MmRst rst = new Hi_MmRst();
                    rst.nRvtID = frm.Instance.Id.IntegerValue;
                    rst.rLevel = frm.RefLevel.Name;
                    rst.rPt1 = frm.Curve.EndPoint1;
                    rst.rPt1.Round();
                    rst.rPt2 = frm.Curve.EndPoint2;
                    rst.rPt2.Round();
                    rst.secTip = frm.Symbol.Name + "/空";
                    int len = (int)Math.Round(frm.Curve.Length());
                    rst.lenTip = len.ToString() + "/空";
                    m_RstR2YGeo.Add(rst);
                }
            }
            //检查配对构件直接的属性
            for (int i = 0; i < lstY.Count; i++)
            {
                Hi_LineSeg bs = lstY[i];
                Hi_RcFraming bdr = lstR[i];
                // A single result object may be added to several lists, one for each property that
                // differs.
                Hi_MmRst rst = new Hi_MmRst();

                //几何信息
                //YJK信息             
                rst.nNorratroID = bs.ID;
                Hi_Floor bdrFlr = bs.bdrFloor.FloorInfo();
                rst.yFlrNo = bdrFlr.Idx + 1;
                rst.yPt1 = bs.Curve.EndPoint1;
                rst.yPt1.Round();
                rst.yPt2 = bs.Curve.EndPoint2;
                rst.yPt2.Round();
                //Revit信息               
                rst.nRvtID = bdr.Instance.Id.IntegerValue;
                rst.rLevel = bdr.RefLevel.Name;
                rst.rPt1 = bdr.Curve.EndPoint1;
                rst.rPt1.Round();
                rst.rPt2 = bdr.Curve.EndPoint2;
                rst.rPt2.Round();
                //是否反向
                bool bSMDir = new Mi_Line(rst.yPt1, rst.yPt2).IsLeftToRigth();
                bool bRvtDir = new Mi_Line(rst.rPt1, rst.rPt2).IsLeftToRigth();
                #region-----算偏移-----
                double resvRt1 = bp.EccZR2Y(rst.rPt1.Z);
                double resvRt2 = bp.EccZR2Y(rst.rPt2.Z);
                // Each Revit endpoint height is converted to a structural-model height and made
                // relative to the floor top. For example, a converted 3300 on a floor topped at
                // 3600 gives an offset of -300.
                double resvB = resvRt1 - bdrFlr.LevelTop;
                double resvT = resvRt2 - bdrFlr.LevelTop;
                double resvH1 = bSMDir == bRvtDir ? resvB : resvT;
                double resvH2 = bSMDir == bRvtDir ? resvT : resvB;
                #endregion
                int len1 = (int)Math.Round(bs.Curve.Length());
                int len2 = (int)Math.Round(bdr.Curve.Length());
                rst.lenTip = len2.ToString() + "/" + len1.ToString();
                //截面信息
                Hi_BarSection barSec = m_pInfo.FindBeamSectByID(bs.SectionID);
                rst.ySec = BarSectionString(barSec);
                string strType = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)barSec.SecKind);
                rst.secTip = bdr.Symbol.Name + "/" + strType + barSec.Name;
                // Offsets that differ by more than 1 are reported. Both values are truncated to
                // int for display.
                if (m_pUcPara[2] && Math.Abs(bs.Hiddf1 - resvH1) > 1)
                {
                    rst.yHiddfB = (int)bs.Hiddf1;
                    rst.rHiddfB = (int)resvH1;
                    m_RstHiddf1.Add(rst);
                }
                if (m_pUcPara[3] && Math.Abs(bs.Hiddf2 - resvH2) > 1)
                {
                    rst.yHiddfT = (int)bs.Hiddf2;
                    rst.rHiddfT = (int)resvH2;
                    m_RstHiddf2.Add(rst);
                }
                //转角
                double ang = Math.Abs(bs.Rotation * Mi_Angle.RTA - bdr.Rotation * Mi_Angle.RTA);
                if (m_pUcPara[4] && ang > 1 && ang < 359)//转角互为补角时也会出现偏差
                {
                    rst.yRotation = (int)Math.Round(bs.Rotation * Mi_Angle.RTA);
                    rst.rRotation = (int)Math.Round(bdr.Rotation * Mi_Angle.RTA);
                    m_RstRotation.Add(rst);
                }
                if (m_pUcPara[1])
                {
                    int orgID = bdr.Symbol.Symbol.Family.Id.IntegerValue;
                    PiSection pS = piPara.ReturnMatchPara(orgID);
                    // When the mapping is missing, the placeholder text will not equal ySec, so
                    // the pair is still listed under the section mismatch kind.
                    if (pS == null)
                    {
                        rst.rSec = "未找到匹配截面项目";
                    }
                    else
                    {
                        rst.rSec = PiSectionString(pS, bdr.Symbol);
                    }
                    if (!rst.rSec.Equals(rst.ySec))
                    {
                        m_RstSection.Add(rst);
                    }
                }
            }
            dlg.SetValue(nFlrNum, "检查完成");
            dlg.Close();
            dlg.Dispose();
        }
        /// <summary>
        /// Any index outside 0 to 5 returns a new empty list rather than null.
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
                    return m_RstHiddf1;
                case 4:
                    return m_RstHiddf2;
                case 5:
                    return m_RstRotation;
            }
            List<Hi_MmRst> lstRes = new List<Hi_MmRst>();
            return lstRes;
        }
        /// <summary>
        /// Builds the two-line comparison text for kinds 2 to 5. The unmatched kinds get fixed
        /// text, and unknown indices get an empty string.
        /// </summary>
        public override string ReturnDetailInfo(int nTypeIdx, Hi_MmRst mr)
        {
            string str = "";
            if (nTypeIdx == 0)
            {
                str = "YJK结构模型的构件未在Revit模型中找到相对应的构件。";
            }
            else if (nTypeIdx == 1)
            {
                str = "Revit模型的构件未在YJK结构模型中找到相对应的构件。";
            }
            else if (nTypeIdx == 2)
            {
                str = "Revit构件截面:" + mr.rSec + "     \r\nYJK构件截面:" + mr.ySec;
            }
            else if (nTypeIdx == 3)
            {
                str = "Revit构件起点偏移:" + mr.rHiddfB.ToString() + "     \r\nYJK构件起点偏移:" + mr.yHiddfB.ToString();
            }
            else if (nTypeIdx == 4)
            {
                str = "Revit构件终点偏移:" + mr.rHiddfT.ToString() + "     \r\nYJK构件终点偏移:" + mr.yHiddfT.ToString();
            }
            else if (nTypeIdx == 5)
            {
                str = "Revit构件转角:" + mr.rRotation.ToString() + "     \r\nYJK构件转角:" + mr.yRotation.ToString();
            }
            return str;
        }
        /// <summary>
        /// Returns the size of the list for each kind, or 0 for an unknown index.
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
                    return m_RstHiddf1.Count;
                case 4:
                    return m_RstHiddf2.Count;
                case 5:
                    return m_RstRotation.Count;
            }
            return 0;
        }
        /// <summary>
        /// Before an element is changed, confirms that the stored Revit id still refers to a
        /// structural framing family instance. Otherwise the user is told it no longer exists and
        /// false is returned.
        /// </summary>
        public override bool bCorrect(Hi_MmRst mr)
        {
            bool bCorrect = true;
            Element e = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
            if (e == null)
            {
                bCorrect = false;
            }
            else
            {
                FamilyInstance fi = e as FamilyInstance;
                if (fi == null)
                {
                    bCorrect = false;
                }
                else
                {
                    Category cat1 = fi.Category;
                    Category cat2 = m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_StructuralFraming];
                    if (cat1.Id != cat2.Id)
                    {
                        bCorrect = false;
                    }
                }
            }
            if (!bCorrect)
            {
                System.Windows.Forms.MessageBox.Show("RevitID为" + mr.nRvtID.ToString() + "的构件在当前模型中不存在！");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Only section results can be ignored. After spaces are removed, each string must split on
        /// '-' into exactly two parts with equal first parts. For example, "A-300x600" against
        /// "B-300x600" is ignored.
        /// </summary>
        public override bool bIgnore(int nTypeIdx, Hi_MmRst mr)
        {
            if (nTypeIdx == 2)
            {
                string[] ptCollY = (mr.ySec.Replace(" ", "")).Split('-');
                string[] ptCollR = (mr.rSec.Replace(" ", "")).Split('-');
                if (ptCollY.Length != 2 || ptCollR.Length != 2)
                {
                    return true;
                }
                if (ptCollY[0] != ptCollR[0])
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region-----------修正-----------
        public override void StartEvent()
        {
            // ExternalEvent.Create must be called from a valid Revit API context, so the event is
            // created here rather than when the change is requested.
            m_modifyEvent = ExternalEvent.Create(m_mwEvent);
        }
        public override void ModifyElement(int nTypeIdx, List<Hi_MmRst> mr)
        {
            // The handler receives the document, the kind and the selected results before Raise.
            // Revit then runs the handler later, when it is ready to process the event.
            m_mwEvent.SetVar(m_tDoc, nTypeIdx, mr);
            m_modifyEvent.Raise();
        }
        #endregion
    }
}
