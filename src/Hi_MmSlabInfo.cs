/*
 * Compares floor slabs from the structural analysis model with Revit floors and applies
 * corrections through Revit external events. Hi_MmSlabInfo.MathModel pairs each analysis slab
 * segment with the first Revit floor on a matching level whose outline contains the segment's
 * converted centre. It fills four result lists: unmatched analysis segments, unmatched Revit
 * floors, thickness differences and offset differences. The host reads these lists by kind index
 * through ReturnValueList, ReturnDetailInfo and ReturnDifferentInfo. StartEvent must create the
 * external event before ModifyElement hands results to the handler and raises it, so Revit edits
 * the document later inside a transaction. ModifyBeamEvent is such a handler for beams; it
 * creates, deletes, retypes, offsets or rotates structural framing by kind index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using System.IO;

using RevitTool;
using RevitGeo;
using RevitData;
using RevitElment;


namespace RevitModel
{
    /* 
    * 楼板模型信息相关类
    * 包括模型信息读取、模型对比及修正等主要功能
    */
    public class Hi_MmSlabInfo : Hi_MmModelInfo
    {
        /// <summary>
        /// Created only in StartEvent, so ModifyElement needs StartEvent to have run first.
        /// </summary>
        private ExternalEvent m_modifyEvent;
        /// <summary>
        /// Analysis segments with no Revit floor; kind index 0, filled only when the first check
        /// box in m_pUcPara is on.
        /// </summary>
        private List<Hi_MmRst> m_RstY2RGeo = new List<Hi_MmRst>();
        /// <summary>
        /// Revit floors left unpaired after matching; kind index 1.
        /// </summary>
        private List<Hi_MmRst> m_RstR2YGeo = new List<Hi_MmRst>();
        /// <summary>
        /// Pairs whose thicknesses differ by more than 1; kind index 2. A pair can sit in this list
        /// and in m_RstHiddfB as the same result object.
        /// </summary>
        private List<Hi_MmRst> m_RstThick = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstHiddfB = new List<Hi_MmRst>();
        /// <summary>
        /// Handler reused for every raise; ModifyElement overwrites its inputs before each raise.
        /// </summary>
        private ModifySlabEvent m_mwEvent = new ModifySlabEvent();

        public Hi_MmSlabInfo(Hi_TCommandData tDoc)
            : base(tDoc)
        {
            m_strTip = "楼板模型检查";
            m_strFlrLabel = "楼板标高:";
            m_ctrl = new Hi_UcMatchSlab(this);
            m_strType = "Slab";
            // The four labels are in the same order as the kind indexes used by ReturnValueList,
            // ReturnDetailInfo and ReturnDifferentInfo.
            m_strKind = new string[4] { "几何定位-YJK模型", "几何定位-Revit模型", "结构层厚度","楼板错层"};
        }

        public override void SetParaValue()
        {
            // m_ctrl is set to a Hi_UcMatchSlab in the constructor, so this cast holds for this
            // class.
            Hi_UcMatchSlab uCtrl = m_ctrl as Hi_UcMatchSlab;
            uCtrl.SetParaValue();
            return;
        }

        public bool IsHasPiPara(Hi_PiParameter piPara, Hi_RcFloorType rcFt)
        {
            // The section-match lookup is keyed by the floor type's element id, not by its name.
            int nElementId = rcFt.floorType.Id.IntegerValue;
            PiSection piSec = piPara.ReturnMatchPara(nElementId);
            if (piSec == null)
            {
                // The type name is recorded only once, since this runs for every segment and floor
                // pair tried.
                string strType = rcFt.Name;
                if (!m_UnSection.Contains(strType))
                    m_UnSection.Add(strType);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 数据对比
        /// </summary>
        public override void MathModel()
        {
            // Matched segments and matched floors are appended together, so the same index in both
            // lists is one pair.
            List<Hi_SlabSeg> unMatchNorratroSeg = new List<Hi_SlabSeg>();
            List<Hi_RcFloor> unMatchRvtFloor = new List<Hi_RcFloor>();
            List<Hi_SlabSeg> matchNorratroSeg = new List<Hi_SlabSeg>();
            List<Hi_RcFloor> matchRvtFloor = new List<Hi_RcFloor>();

            Hi_TDlgProgressBar frmWin = new Hi_TDlgProgressBar();
            frmWin.Show();

            Hi_PiParameter piPara = new Hi_PiParameter(m_tDoc);
            // The section-match file is read always, since it also tells which floors take part;
            // only the thickness check cannot go on without it, and stops before any result is built.
            if (!piPara.ReadMatchPara() && m_pUcPara[1])
            {
                frmWin.Close();
                frmWin.Dispose();
                MessageBox.Show("未找到截面匹配文件，请在项目信息中匹配项目截面!");
                return;
            }

            frmWin.SetValue(0, "读取结构模型数据");


            // Loads the analysis project, which gives m_pInfo its floors and slabs.
            LoadNorratroProjectInfo();

            Hi_BpOperation bpOpera = new Hi_BpOperation(m_tDoc);
            // Reads the coordinate and elevation conversion used by CvY2R and EccZR2Y below.
            bpOpera.ReadParaFromTxt(); 

            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcFloor> rvtFloor = rcTravel.ReturnFloor();
            // When m_pChkRange is off, only the chosen Revit level m_prFlr is checked. The range
            // box then also drops floors whose first outline centre falls outside it.
            if (!m_pChkRange)
            {
                rvtFloor.RemoveAll(e => e.Level.Name != m_prFlr);
                if (m_pRangeBox)
                {
                    rvtFloor.RemoveAll(m => m.BoundaryPlan().Count < 1 || !IsPtIn(m.BoundaryPlan()[0].BaryCenter()));
                }
            }
            // Holds ids of Revit floors that matched at least once. Floors stay in rvtFloor during
            // the loop, so one Revit floor can pair with several segments.
            List<int> nDelIdx = new List<int>();

            int nFlrNum = m_pInfo.FloorNum();
            frmWin.SetTotal(nFlrNum);
            for (int i = 0; i < nFlrNum; i++)
            {
                if (!m_pChkRange)
                {
                    // Floor numbers here are 1-based strings: index 0 is checked only when m_pyFlr
                    // is "1".
                    if (m_pyFlr != (i+1).ToString())
                        continue;
                }
                frmWin.SetValue(i, "检查第" + (i + 1) + "层结构楼板");
                Hi_BuildFloor buildFlr = m_pInfo.FindBuildFloorByIdx(i);
                buildFlr.LoadFlrInfo();
                buildFlr.LoadSlabInfo();
                int nTotalSeg = buildFlr.SlabSegNum();
                // Top elevation of this analysis floor, compared with each Revit level after
                // conversion.
                double eccZFloor = buildFlr.FloorInfo().LevelTop;

                for (int j = 0; j < nTotalSeg; j++)
                {
                    string strText = "检查第" + (i + 1) + "层结构楼板:" + (j+1) + "/" + nTotalSeg;
                    frmWin.SetValue(i, strText);

                    Hi_SlabSeg slabSeg = buildFlr.FindSlabSegByIndex(j);
                    // Segments thinner than 1, and rooms that are holes, are skipped (transfer-up
                    // makes no floor for them), so they never appear as matched or unmatched.
                    if (slabSeg.Thickness < 1 || slabSeg.IsRoomHole)
                        continue;
                    Mi_Area curtmp = slabSeg.BoundaryPlan;
                    Mi_XYZ ptCen = curtmp.BaryCenter();
                    Mi_XYZ ptCenR = bpOpera.CvY2R(ptCen.Copy());
                    if (m_pRangeBox && !m_pChkRange)
                    {
                        // Without the copy above, ptCen would be passed straight to the conversion
                        // here as it is at the later call.
                        if (!IsPtIn(ptCenR))
                            continue;
                    }

                    bool bInsert = false;
                    for (int k = 0; k < rvtFloor.Count; k++)
                    {
                        Hi_RcFloor rcFloor = rvtFloor[k];
                        // A Revit floor whose type has no section match is never paired, so it
                        // ends up in the unmatched Revit list.
                        if (IsHasPiPara(piPara, rcFloor.Type))
                        {
                            int nIDRevit = rcFloor.Instance.Id.IntegerValue;
                            double eccZFloor2 = bpOpera.EccZR2Y(rcFloor.Level.Elevation);
                            // Example: analysis top 3000 and converted Revit level 3005 with
                            // m_pTol 10 differ by 5, so the floor stays a candidate; 3020 would be
                            // skipped.
                            if (Math.Abs(eccZFloor2 - eccZFloor) > m_pTol)
                                continue;
                            if (rcFloor.BoundaryPlan().Count < 1)
                                continue;

                            Mi_Area rvtArea = rcFloor.BoundaryPlan()[0];
                            Mi_XYZ ptCenR2 = bpOpera.CvY2R(ptCen);
                            // Only the first outline is tested, with a tolerance of 50 for a
                            // centre close to its edge.
                            bool bIsIn = rvtArea.PtIn(ptCenR2, 50.0);
                            if (bIsIn)
                            {
                                matchNorratroSeg.Add(slabSeg);
                                matchRvtFloor.Add(rcFloor);
                                if (!nDelIdx.Contains(nIDRevit))
                                    nDelIdx.Add(nIDRevit);
                                bInsert = true;
                                // The first floor found wins, so the order of rvtFloor decides
                                // between overlapping floors.
                                break;
                            }

                        }
                    }
                    if (!bInsert)
                        unMatchNorratroSeg.Add(slabSeg);
                }
            }
            // Leaves only Revit floors that paired with no segment; these become the Revit-side
            // geometry results.
            rvtFloor.RemoveAll(e => nDelIdx.Contains(e.Instance.Id.IntegerValue));

            foreach (Hi_SlabSeg slab in unMatchNorratroSeg)
            {   
                // With the geometry check off, the loop ends at its first pass and the list stays
                // empty.
                if (!m_pUcPara[0])
                    break;
                Hi_MmRst mr = new Hi_MmRst();
                mr.nNorratroID = slab.ID;
                mr.yFlrNo = slab.bdrFloor.FloorInfo().Idx + 1;
                mr.yPt1 = slab.BoundaryPlan.BaryCenter();
                mr.yPt1.Round();
                mr.yPt2 = new Mi_XYZ(-10000, -10000, -10000);
                mr.ySec = slab.Thickness.ToString();
                // The tip reads Revit side / analysis side, with 空 on the side that has no
                // element.
                mr.secTip = "空/" + mr.ySec;
                m_RstY2RGeo.Add(mr);
            }
            foreach (Hi_RcFloor fir in rvtFloor)
            {
                if (!m_pUcPara[0])
                    break;
                Hi_MmRst mr = new Hi_MmRst();
                mr.nRvtID = fir.Instance.Id.IntegerValue;
                mr.rLevel = fir.Level.Name;
                // Floors without an outline get no result, even though they are unmatched.
                if (fir.BoundaryPlan().Count < 1)
                    continue;
                mr.rPt1 = fir.BoundaryPlan()[0].BaryCenter();
                mr.rPt1.Round();
                mr.rPt2 = new Mi_XYZ(-10000, -10000, -10000);
                mr.secTip = fir.Type.Name + "/空";
                m_RstR2YGeo.Add(mr);
            }

            // matchNorratroSeg and matchRvtFloor are filled together, so index i in both lists is
            // one pair.
            for (int i = 0; i < matchNorratroSeg.Count; i++)
            {
                Hi_SlabSeg slabSeg = matchNorratroSeg[i];
                Hi_RcFloor rcFloor = matchRvtFloor[i];

                Hi_MmRst mr = new Hi_MmRst();
                mr.nNorratroID = slabSeg.ID;
                mr.yFlrNo = slabSeg.bdrFloor.FloorInfo().Idx + 1;
                mr.yPt1 = slabSeg.BoundaryPlan.BaryCenter();
                mr.yPt1.Round();
                mr.yPt2 = new Mi_XYZ(-10000, -10000, -10000);
                
                mr.nRvtID = rcFloor.Instance.Id.IntegerValue;
                mr.rLevel = rcFloor.Level.Name;
                // Indexing the first outline holds here, since only floors with at least one
                // outline were paired.
                mr.rPt1 = rcFloor.BoundaryPlan()[0].BaryCenter();
                mr.rPt1.Round();
                mr.rPt2 = new Mi_XYZ(-10000, -10000, -10000);
                mr.secTip = rcFloor.Type.Name + "/" + slabSeg.Thickness.ToString();
                
                
                // Example: 120 against a type thickness of 121 differs by 1 and is not reported;
                // 120 against 150 is reported.
                if (m_pUcPara[1] && Math.Abs(slabSeg.Thickness - rcFloor.Type.Thick) > 1)
                {
                    mr.ySec = slabSeg.Thickness.ToString();
                    mr.rSec = rcFloor.Type.Thick.ToString();
                    m_RstThick.Add(mr);
                }

                // Offsets are compared with a tolerance of 1 and stored cast to int, so fractions
                // are cut off.
                if (m_pUcPara[2] && Math.Abs(slabSeg.EccZ - rcFloor.EccZ) > 1)
                {
                    mr.yHiddfB = (int)slabSeg.EccZ;
                    mr.rHiddfB = (int)rcFloor.EccZ;
                    m_RstHiddfB.Add(mr);
                }
                
            }

            // Closing the dialog happens here and on the early return only; an exception in
            // between leaves it open.
            frmWin.SetValue(nFlrNum, "检查完成");
            frmWin.Close();
            frmWin.Dispose();
            return;
        }

        /// <summary>
        /// 返回读取列表
        /// </summary>
        public override List<Hi_MmRst> ReturnValueList(int nTypeIdx)
        {
            // Returns the live lists, so changes by the caller also change what later calls see;
            // an unknown index gets a new empty list.
            switch (nTypeIdx)
            {
                case 0:
                    return m_RstY2RGeo;
                case 1:
                    return m_RstR2YGeo;
                case 2:
                    return m_RstThick;
                case 3:
                    return m_RstHiddfB;
                default:
                    return new List<Hi_MmRst>();
            }
        }

        public override string ReturnDetailInfo(int nTypeIdx, Hi_MmRst mr)
        {
            string strVal = "";
            // Kinds 0 and 1 give fixed text; kinds 2 and 3 show the Revit value before the
            // analysis value; any other index gives an empty string.
            if (nTypeIdx == 0)
            {
                strVal = "YJK结构模型的构件未在Revit模型中找到相对应的构件。";
            }
            else if (nTypeIdx == 1)
            {
                strVal = "Revit模型的构件未在YJK结构模型中找到相对应的构件。";
            }
            else if (nTypeIdx == 2)
            {
                strVal = "Revit构件楼板厚度:" + mr.rSec + "     \r\n" + "YJK构件楼板厚度:" + mr.ySec;
            }
            else if (nTypeIdx == 3)
            {
                strVal = "Revit构件自标高高度偏移:" + mr.rHiddfB + "     \r\n" + 
                    "YJK构件楼板错层:" + mr.yHiddfB;
            }
            return strVal;
        }

        public override int ReturnDifferentInfo(int nType)
        {
            // Unknown kinds count as 0.
            int nCount = 0;
            switch (nType)
            {
                case 0:
                    nCount = m_RstY2RGeo.Count;
                    break;
                case 1:
                    nCount = m_RstR2YGeo.Count;
                    break;
                case 2:
                    nCount = m_RstThick.Count;
                    break;
                case 3:
                    nCount = m_RstHiddfB.Count;
                    break;
                default:
                    break;
            }
            return nCount;
        }

        /// <summary>
        /// 判断修订构件的ID是否在当前模型中存在
        /// </summary>
        public override bool bCorrect(Hi_MmRst mr)
        {
            // The element must both exist and be a Floor; a deleted id or an id reused by another
            // category both fail and show the message.
            bool bExist = true;
            Element floorElment = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
            if (floorElment == null)
            {
                bExist = false;
            }
            else
            {
                Floor floor = floorElment as Floor;
                if (floor == null)
                {
                    bExist = false;
                }
            }
            if (!bExist)
            {
                MessageBox.Show("RevitID为" + mr.nRvtID + "的构件在当前模型中不存在！");
                return false;
            }
            return true;
        }

        public override void StartEvent()
        {
            // ExternalEvent.Create must run in a valid Revit API context, so this is done up front
            // rather than when a correction is requested.
            m_modifyEvent = ExternalEvent.Create(m_mwEvent);
        }
        
        /// <summary>
        /// 修改楼板事件
        /// </summary>
        public override void ModifyElement(int nTypeIdx, List<Hi_MmRst> mr)
        {
            // Raise only queues the request; Revit calls the handler's Execute later, so the list
            // passed here is read at that time, not now.
            m_mwEvent.SetVar(m_tDoc, nTypeIdx, mr);
            m_modifyEvent.Raise();
        }

    }

    /// <summary>
    /// 修改梁事件
    /// </summary>
    public class ModifyBeamEvent : IExternalEventHandler
    {
        /// <summary>
        /// Set by SetVar before each raise and read in Execute.
        /// </summary>
        private Hi_TCommandData m_tDoc;
        private int m_tIdx;
        private List<Hi_MmRst> m_mRst;

        private Hi_PiParameter m_piPara;
        private Hi_MmModelInfo m_mmInfo;
        /// <summary>
        /// Built in Execute rather than SetVar, so the conversion file is read again on each run.
        /// </summary>
        private Hi_BpOperation m_bpOpera;

        public void SetVar(Hi_TCommandData tDoc, int nTypeIdx,
            List<Hi_MmRst> mr)
        {
            m_tDoc = tDoc;
            m_tIdx = nTypeIdx;
            m_mRst = mr;

            m_piPara = new Hi_PiParameter(m_tDoc);
            m_mmInfo = new Hi_MmModelInfo(m_tDoc);
        }

        public void Execute(UIApplication app)
        {
            // CreateNewBeam uses m_bpOpera, so it must be ready before the loop.
            m_bpOpera = new Hi_BpOperation(m_tDoc);
            m_bpOpera.ReadParaFromTxt();

            Transaction tx = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");
            // Kinds 0 to 2 look up section matches, so the match file is read only for them.
            if (m_tIdx < 3)
            {
                m_piPara.ReadMatchPara();
            }

            foreach (Hi_MmRst mr in m_mRst)
            {
                // Creation needs no existing element, so it runs before the id lookup below. A beam
                // that cannot be made is skipped, and the others are still made.
                if (m_tIdx == 0)    //创建模型
                {
                    CreateNewBeam(mr);
                    continue;
                }
                
                // A missing element, or one that is no structural beam, is skipped.
                Element rvtElement = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
                if (rvtElement == null)
                    continue;
                // Elements in another category are left untouched.
                Category category = m_tDoc.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming);
                if (category.Id != rvtElement.Category.Id)
                    continue;

                FamilyInstance framingFi = rvtElement as FamilyInstance;
                if (framingFi == null)
                    continue;
                Hi_RcFraming rcBeam = new Hi_RcFraming(m_tDoc.commandData, framingFi);

                // Compares the direction of the analysis line with the Revit line to know whether
                // their ends correspond.
                bool bYdir = new Mi_Line(mr.yPt1, mr.yPt2).IsLeftToRigth();
                bool bRdir = new Mi_Line(mr.rPt1, mr.rPt2).IsLeftToRigth();

                if (m_tIdx == 2)      //修改截面
                {
                    ModifyBeamType(mr, rcBeam);
                }
                else if (m_tIdx == 3)
                {
                    // If the two beams run in opposite directions, the analysis start offset goes
                    // to the end of the Revit beam, as MathModel pairs them. The same holds for
                    // the other end below.
                    if (bYdir == bRdir)
                        rcBeam.ElevEnd0 = mr.yHiddfB;
                    else
                        rcBeam.ElevEnd1 = mr.yHiddfB;
                }
                else if (m_tIdx == 4)
                {
                    // Same swap rule as kind 3, for the end offset.
                    if (bYdir == bRdir)
                        rcBeam.ElevEnd1 = mr.yHiddfT;
                    else
                        rcBeam.ElevEnd0 = mr.yHiddfT;
                }
                else if (m_tIdx == 5)
                {
                    rcBeam.Rotation = mr.yRotation * Mi_Angle.ATR;
                }
                else if (m_tIdx == 1)   //删除构件
                {
                    ElementId eleId = new ElementId(mr.nRvtID);
                    // Deletion needs only the id; the framing wrapper built above is not used for
                    // it.
                    m_tDoc.Doc.Delete(eleId);
                }
            }
            
            // All changes of one run are committed in this single transaction.
            Hi_TSystem.TransEnd(tx);
            MessageBox.Show("修正完毕");
        }

        private bool ModifyBeamType(Hi_MmRst mr, Hi_RcFraming rcBeam)
        {
            // The section string needs at least one '-', since its first token names the section
            // type.
            if (!mr.ySec.Contains("-"))
            {
                MessageBox.Show("YJK截面数据组合信息读取失败，修正失败");
                return false;
            }
            // For a string of the form type-300-600, spaces are removed and "type" is the section
            // type searched for.
            string[] strNorratroSec = mr.ySec.Replace(" ", "").Split('-');
            string strType = strNorratroSec[0];
            Hi_RcFamily piFamily = null;

            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcFamily> famList = rcTravel.ReturnExistStructFramingFamily();

            // After the loop this holds the section of the family chosen at the break; with no
            // family chosen, the message below is shown.
            PiSection matchPiSec = null;
            foreach (Hi_RcFamily fam in famList)
            {
                matchPiSec = m_piPara.ReturnMatchPara(fam.family.Id.IntegerValue);
                if (matchPiSec == null)
                    continue;
                string strSecType = matchPiSec.GetParaName("截面类型");
                if (strSecType == strType)
                {
                    piFamily = fam;
                    break;
                }
            }
            if (piFamily == null)
            {
                MessageBox.Show("未找到YJK截面对应的Revit族类型，修正失败");
                return false;
            }

            if (matchPiSec == null)
                return false;

            Hi_RcFamilySymbol famSymbol = null;
            foreach (Hi_RcFamilySymbol sym in piFamily.FamilySymbols)
            {
                // An existing symbol is reused only when its built section string equals ySec
                // exactly.
                string strSec = m_mmInfo.PiSectionString(matchPiSec, sym);
                if (mr.ySec == strSec)
                {
                    famSymbol = sym;
                    break;
                }
            }

            if (famSymbol == null)
            {
                // No symbol matches, so a new one named after ySec is made and its length
                // parameters are filled in order.
                Hi_RcFamilySymbol rcSymbol = new Hi_RcFamilySymbol(m_tDoc.commandData, piFamily,
                        mr.ySec);
                List<string> strParaNameList = matchPiSec.GetLenParaName();
                List<int> nNorratroSec = mr.ReturnNorratroSec();
                // Each length parameter needs one value from ReturnNorratroSec; if the counts
                // differ, no type is assigned.
                if (strParaNameList.Count != nNorratroSec.Count)
                    return false;
                for (int i = 0; i < strParaNameList.Count; i++)
                {
                    // Values in millimetres become feet, Revit's internal length unit: 300 gives
                    // about 0.984.
                    rcSymbol.SetParaValue<double>(strParaNameList[i], nNorratroSec[i] * 0.0032808398950131);
                }
                famSymbol = rcSymbol;
            }

            if (famSymbol == null)
                return false;
            rcBeam.Symbol = famSymbol;
            return true;
        }

        private bool CreateNewBeam(Hi_MmRst mr)
        {
            // The beam's mean height picks its reference level.
            double ecc = (mr.yPt1.Z + mr.yPt2.Z) * 0.5;
            List<Level> levelList = Hi_TLevel.FindStructLevel(m_tDoc.Doc);
            Level matchLevel = null;
            for (int i = 0; i < levelList.Count; i++)
            {
                Level lvlTemp = levelList[i];
                // Level elevation is in feet; times 304.8 gives millimetres before EccZR2Y
                // converts it.
                double eccTemp = lvlTemp.Elevation * 304.8;
                eccTemp = m_bpOpera.EccZR2Y(eccTemp);

                // Example: ends at 3000 and 3200 give 3100, which falls in the window from 2000 up
                // to but not including 4000 around a level at 3000. The first level in the list
                // that fits is used.
                if (ecc < eccTemp + 1000 && ecc >= eccTemp - 1000)
                {
                    matchLevel = lvlTemp;
                    break;
                }
            }
            if (matchLevel == null)
            {
                MessageBox.Show("未找梁的参照标高，修正失败");
                return false;
            }

            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcFamily> famList = rcTravel.ReturnExistStructFramingFamily();

            Hi_RcFamilySymbol famSymbol = null;
            // The loop has no break, so the first symbol of the last family with a section match
            // and at least one symbol is used.
            foreach (Hi_RcFamily fam in famList)
            {
                PiSection matchPiSec = m_piPara.ReturnMatchPara(fam.family.Id.IntegerValue);
                if (matchPiSec == null || fam.FamilySymbols.Count == 0)
                    continue;
                {
                    famSymbol = fam.FamilySymbols[0];
                }
            }
            if (famSymbol == null)
            {
                MessageBox.Show("未找到YJK截面对应的Revit族类型，修正失败");
                return false;
            }

            Mi_Curve lineY = new Mi_Line(mr.yPt1, mr.yPt2);
            Mi_Curve lineR = m_bpOpera.CvY2R(lineY);
            Hi_RcLevel rl = new Hi_RcLevel(m_tDoc.commandData, matchLevel);
            Hi_RcFraming FramingR = new Hi_RcFraming(m_tDoc.commandData, famSymbol, lineR, rl);

            // The new beam is made with that symbol first, then given its real section; if that
            // fails, the beam is deleted so nothing half-made stays.
            if (!ModifyBeamType(mr, FramingR))
            {
                m_tDoc.Doc.Delete(FramingR.Instance.Id);
                return false;
            }
            // End offsets are taken from the level elevation and then converted with EccZY2R.
            double e0 = mr.yPt1.Z - rl.Elevation;
            double e1 = mr.yPt2.Z - rl.Elevation;

            e0 = m_bpOpera.EccZY2R(e0);
            e1 = m_bpOpera.EccZY2R(e1);
            // An end whose converted offset is 10 or less keeps its default offset.
            if (Math.Abs(e0) > 10)
                FramingR.ElevEnd0 = e0;
            if (Math.Abs(e1) > 10)
                FramingR.ElevEnd1 = e1;
            Hi_TPara.SetParaValue<int>(FramingR.Instance, BuiltInParameter.Z_JUSTIFICATION,
                0);
            
            return true;
        }

        public string GetName()
        {
            return "ModifyColumnEvent";
        }
    } 
}
