/*
 * Compares wall openings in a structural model with the door, window and opening elements in the
 * current Revit document, and sorts the differences into four result lists. MathModel reads the
 * section-match file and the coordinate parameters, and gathers each Revit opening that has a
 * matched section. It then walks each structural floor's holed wall segments and pairs every hole
 * with the first Revit opening on the same level that lies close in plan on a parallel host curve.
 * Unpaired items on either side fill the two geometry lists, and paired items are checked for size
 * and bottom offset. ReturnValueList, ReturnDetailInfo and ReturnDifferentInfo share the same 0–3
 * index, and StartEvent must run before ModifyElement raises the external event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RevitData;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using System.Windows.Forms;
using RevitTool;
using RevitGeo;
using RevitElment;

namespace RevitModel
{
    public class Hi_MmWallHoleInfo : Hi_MmModelInfo
    {
        
        /// <summary>
        /// Created only in StartEvent; ModifyElement raises it, so it is null until StartEvent has
        /// run.
        /// </summary>
        private ExternalEvent m_modifyEvent;
        /// <summary>
        /// Result lists for the four kinds, in the order of m_strKind: structural holes with no
        /// Revit partner, Revit openings with no structural partner, size mismatches and
        /// bottom-offset mismatches.
        /// </summary>
        private List<Hi_MmRst> m_RstY2RGeo = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstR2YGeo = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstSection = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstHiddfB = new List<Hi_MmRst>();
        /// <summary>
        /// Handler shared by every raise; ModifyElement overwrites its variables before each raise.
        /// </summary>
        ModifyWallHoleEvent m_mwEvent = new ModifyWallHoleEvent();

        /// <summary>
        /// Sets the check's labels, its control and its type key; the four m_strKind entries give
        /// the order that the result index 0–3 follows everywhere below.
        /// </summary>
        public Hi_MmWallHoleInfo(Hi_TCommandData tDoc):base(tDoc)
        {
            m_strTip = "墙洞模型检查";
            m_strFlrLabel = "定位标高:";
            m_ctrl = new Hi_UcMatchWallHole(this);
            m_strType = "WallHole";
            m_strKind = new string[4] { "几何定位-YJK模型", "几何定位-Revit模型", "截面", "底部标高" };
        }

        public override void SetParaValue()
        {
            // m_ctrl is always a Hi_UcMatchWallHole here because the constructor creates it that
            // way.
            Hi_UcMatchWallHole ctrl = m_ctrl as Hi_UcMatchWallHole;
            ctrl.SetParaValue();
        }

        public override void MathModel()
        {
            List<Hi_MmOpeing> YRes = new List<Hi_MmOpeing>();
            List<Hi_MmOpeing> RMatchRes = new List<Hi_MmOpeing>();
            List<Hi_MmOpeing> LeftRes = new List<Hi_MmOpeing>();
            List<Hi_MmOpeing> RvtRes = new List<Hi_MmOpeing>();
            Hi_TDlgProgressBar pDlg = new Hi_TDlgProgressBar();
            // The progress dialog is closed and disposed both on the early return and at the end
            // of the method.
            pDlg.Show();
            // 读YJK截面
            Hi_PiParameter piPara = new Hi_PiParameter(m_tDoc);
            // The match file is read always: it also tells which openings take part.
            if (!piPara.ReadMatchPara() && m_pUcPara[1])
            {
                pDlg.Close();
                pDlg.Dispose();
                MessageBox.Show("未找到截面匹配文件，请在项目信息中匹配项目截面!");
                return;
            }
            pDlg.SetValue(0, "读取结构模型数据");
            LoadNorratroProjectInfo();

            //读 op 参数文件
            Hi_BpOperation op = new Hi_BpOperation(m_tDoc);
            op.ReadParaFromTxt();


            // 读Revit属性
            Hi_RcTravelElement trav = new Hi_RcTravelElement(m_tDoc.commandData);
            // Doors and windows are merged into one list so that both go through the same section
            // lookup.
            List<FamilyInstance> wallOpenning = new List<FamilyInstance>();
            List<Hi_RcDoor> ds = trav.ReturnDoor();
            foreach (Hi_RcDoor d in ds)
            {
                wallOpenning.Add((FamilyInstance)d.Instance);
            }
            List<Hi_RcWindow> ws = trav.ReturnWindow();
            foreach (Hi_RcWindow w in ws)
            {
                wallOpenning.Add((FamilyInstance)w.Instance);
            }
            foreach (FamilyInstance fi in wallOpenning)
            {
                // The family id is the lookup key for doors and windows; an unmatched family is
                // recorded by name in m_UnSection only once, and its instance is left out of the
                // comparison.
                int id = fi.Symbol.Family.Id.IntegerValue;
                PiSection piSection = piPara.ReturnMatchPara(id);
                if (piSection == null)
                {
                    string name = fi.Symbol.Family.Name;
                    if (!m_UnSection.Contains(name))
                    {
                        m_UnSection.Add(name);
                    }
                }
                else
                {
                    Hi_MmOpeing mr = new Hi_MmOpeing(m_tDoc.Doc, fi, piSection);
                    RvtRes.Add(mr);
                }
            }

            List<Hi_RcOpening> hiOpening = trav.ReturnOpening();
            foreach (Hi_RcOpening oe in hiOpening)
            {
                // Only openings with a host wall take part.
                if (oe.Host != null)
                {
                    // Plain openings are keyed by size instead of by family: width 900 and height
                    // 2100 give 900*10000+2100 = 9002100.
                    int id = Convert.ToInt32((Math.Round(oe.Width) * 10000 + Math.Round(oe.Height)));
                    PiSection piSection = piPara.ReturnMatchPara(id);
                    if (piSection == null)
                    {
                        // The unmatched name joins the rounded width and height with no separator,
                        // so 900 by 2100 is listed as the prefix followed by 9002100.
                        string name = "洞口" + Math.Round(oe.Width) + Math.Round(oe.Height);
                        if (!m_UnSection.Contains(name))
                        {
                            m_UnSection.Add(name);
                        }
                    }
                    else
                    {
                        Hi_MmOpeing mr = new Hi_MmOpeing(oe, piSection);
                        RvtRes.Add(mr);
                    }
                }
            }

            //定位层
            if (!m_pChkRange)
            {
                // When only one floor is checked, Revit openings are kept only on the level named
                // m_prFlr and, if a range box is set, only inside it.
                RvtRes.RemoveAll(e => e.levName != m_prFlr);
                if (m_pRangeBox)
                {
                    RvtRes.RemoveAll(m => IsPtIn(m.Point) == false);
                }
            }
            // find norratro matching elemnts
            List<int> nDelIdx = new List<int>();
            // The progress total is the floor count, and each floor index is used as the progress
            // value.
            int nFloorNumY = m_pInfo.FloorNum();
            pDlg.SetTotal(nFloorNumY);
            for (int i = 0; i < nFloorNumY; i++)//遍历yjk Floor
            {
                // In single-floor mode only the floor whose 1-based number equals m_pyFlr is
                // checked.
                if (!m_pChkRange && m_pyFlr != (i+1).ToString()) { continue; }
                pDlg.SetValue(i, "检查第" + (i + 1).ToString() + "层结构墙洞");
                Hi_BuildFloor buildF = m_pInfo.FindBuildFloorByIdx(i);
                buildF.LoadFlrInfo();
                buildF.LoadWallInfo();
                int nWallSegNum = buildF.WallSegNum();
                List<Hi_MmOpeing> yMres = new List<Hi_MmOpeing>();
                for (int j = 0; j < nWallSegNum; j++)//got norratro segment
                {
                    Hi_WallSeg wallSeg = buildF.FindWallSegByIndex(j);
                    // Only wall segments that report a hole become structural opening items.
                    if (wallSeg.HasHole)
                    {
                        Hi_MmOpeing rm = new Hi_MmOpeing(wallSeg);
                        yMres.Add(rm);
                    }
                }
                // The floor's LevelTop is the elevation that every Revit level is compared
                // against.
                double fLevInY = buildF.FloorInfo().LevelTop;
                for (int j = 0, itemNum = yMres.Count; j < itemNum; j++)//遍历yjk墙洞
                {
                    Hi_MmOpeing yItem = yMres[j];
                    string titlebar = "检查第" + (i + 1).ToString() + "层结构墙洞:" + (j + 1) + "/" + itemNum;
                    pDlg.SetValue(i, titlebar);
                    //Range Box not in
                    Mi_XYZ ptInR = op.CvY2R( yItem.Point.Copy() );
                    // A hole whose converted point lies outside the range box is skipped entirely
                    // and lands in no result list.
                    if (m_pRangeBox && !m_pChkRange && !IsPtIn(ptInR)) { continue; }

                    bool bMatch = false;
                    for (int k = 0; k < RvtRes.Count; k++)   //find quasimatching
                    {
                        Hi_MmOpeing targetM = RvtRes[k];
                        int nIDRvt = targetM.nID;
                        // The Revit level elevation is in feet, so it is multiplied by 304.8 to
                        // give millimetres before op.EccZR2Y is applied.
                        Level levIter = Hi_TLevel.FindLevelByName(m_tDoc.Doc, targetM.levName);
                        double dLevIter =  op.EccZR2Y(levIter.Elevation * 304.8);
                        //Level Mismatch
                        if (Math.Abs(dLevIter - fLevInY) > m_pTol) { continue; }
                        Mi_XYZ ptYInR = op.CvY2R( yItem.Point);
                        //2D dist
                        double d2Dist = targetM.Point.Distance2D(ptYInR);
                        if (d2Dist > m_pTol) { continue; }

                        double nAng = 0;
                        Mi_Curve posCvR =  op.CvY2R(yItem.hostCurve);
                        // IsParallelTo writes the angle between the host curves into nAng, and a
                        // pair counts only when the curves are parallel and nAng is within m_pTol.
                        bool bPara = targetM.hostCurve.IsParallelTo(posCvR, RevitGeo.Mi_Devi.ModelDefault(), ref nAng);

                        //check is Para
                        if (bPara && nAng <= m_pTol)
                        {
                            // YRes and RMatchRes grow together, so index i in one pairs with index
                            // i in the other.
                            YRes.Add(yItem);
                            RMatchRes.Add(targetM);
                            if (!nDelIdx.Contains(nIDRvt)) { nDelIdx.Add(nIDRvt); }
                            bMatch = true;
                            // The first qualifying Revit opening in list order wins; matched ones
                            // stay in RvtRes until the loop ends, so one Revit opening can pair
                            // with several structural holes.
                            break;
                        }
                    }
                    if (!bMatch) { LeftRes.Add(yItem); }
                }
            }
            // Removing every matched id leaves RvtRes holding only the Revit openings that no
            // structural hole claimed.
            RvtRes.RemoveAll(e => nDelIdx.Contains(e.nID));
            

            // pub mismatch to m_pRst ###########################################################
            // find Y2R no match
            foreach (Hi_MmOpeing m in LeftRes)
            {
                // If geometry checks are off, the list stays empty and the later checks still run.
                if (!m_pUcPara[0]) { break; }
                Hi_MmRst rst = new Hi_MmRst();
                rst.nNorratroID = m.nID;
                // For structural items levName holds the floor number, which Convert.ToInt32 turns
                // into an int and throws on if it is not numeric.
                rst.yFlrNo = Convert.ToInt32(m.levName);
                rst.yPt1 = m.yPt1;
                rst.yPt1.Round();
                rst.yPt2 = m.yPt2;
                rst.yPt2.Round();
                rst.yHiddfB = m.nHiddfB;
                rst.yHiddfT = m.nHeight+m.nHiddfB;
                rst.rHiddfB = m.yHostWall;
                rst.secTip = "空/" +m.nWidth + "X" + m.nHeight;
                m_RstY2RGeo.Add(rst);
            }
            // find R2Y no match
            foreach (Hi_MmOpeing m in RvtRes)
            {
                // Same guard as above: with geometry checks off, no Revit-only rows are recorded.
                if (!m_pUcPara[0]) { break; }
                Hi_MmRst rst = new Hi_MmRst();
                rst.nRvtID = m.nID;
                rst.rLevel = m.levName;
                rst.rPt1 = m.Point;
                rst.rPt1.Round();
                rst.rPt2 = new Mi_XYZ(-10000, -10000, -10000);
                rst.rHiddfB = m.nHiddfB;
                rst.rHiddfT = m.nHeight + m.nHiddfB;
                // The tip shows the Revit element's name followed by the empty structural side.
                rst.secTip = m_tDoc.Doc.GetElement(new Autodesk.Revit.DB.ElementId(rst.nRvtID)).Name + "/空";
                m_RstR2YGeo.Add(rst);
            }
            for (int i = 0; i < YRes.Count; i++)
            {
                // Every pair is walked regardless of m_pUcPara[0], because the size and offset
                // checks depend only on their own flags.
                Hi_MmOpeing rep = YRes[i];
                Hi_MmOpeing cel = RMatchRes[i];
                Hi_MmRst rst = new Hi_MmRst();
                rst.nNorratroID = rep.nID;
                rst.yFlrNo = Convert.ToInt32(rep.levName);
                rst.yPt1 = rep.yPt1;
                rst.yPt1.Round();
                rst.yPt2 = rep.yPt2;
                rst.yPt2.Round();
                rst.nRvtID = cel.nID;
                rst.rLevel = cel.levName;
                rst.rPt1 = cel.Point;
                rst.rPt1.Round();
                rst.rPt2 = new Mi_XYZ(-10000, -10000, -10000);
                rst.yHiddfT = rep.nHeight + rep.nHiddfB;
                rst.rHiddfT = cel.nHeight;
                rst.secTip = m_tDoc.Doc.GetElement(new Autodesk.Revit.DB.ElementId(rst.nRvtID)).Name + "/" + cel.nWidth.ToString() + "X" + cel.nHeight.ToString();

                if (m_pUcPara[1])
                {
                    rst.ySec = "洞口 - " + rep.nWidth.ToString() + "X" + rep.nHeight.ToString();
                    rst.rSec = "洞口 - " + cel.nWidth.ToString()  + "X" + cel.nHeight.ToString();
                    // Sizes are compared as text: 900X2100 against 1000X2100 differ, so the row is
                    // added.
                    if (!rst.ySec.Equals(rst.rSec)) { m_RstSection.Add(rst); }
                }
                // The same rst object can go into both the section list and the offset list; a
                // bottom-offset gap of 2 is reported, and a gap of 1 is not.
                if (m_pUcPara[2] && Math.Abs(rep.nHiddfB - cel.nHiddfB) > 1)
                {
                    rst.yHiddfB = rep.nHiddfB;
                    rst.rHiddfB = cel.nHiddfB;
                    m_RstHiddfB.Add(rst);
                }
            }
            pDlg.SetValue(nFloorNumY, "检查完成");
            pDlg.Close();
            pDlg.Dispose();

        }

        /// <summary>
        /// Index 0–3 selects one of the four result lists; any other index gets a new empty list.
        /// </summary>
        public override List<Hi_MmRst> ReturnValueList( int nTypeIdx )
        {
            switch(nTypeIdx)
            {
                case 0: return m_RstY2RGeo;
                case 1: return m_RstR2YGeo;
                case 2: return m_RstSection;
                case 3: return m_RstHiddfB;
                default: return new List<Hi_MmRst>();
            }
        }

        /// <summary>
        /// Builds the explanation text for one row: fixed text for the geometry kinds, or the Revit
        /// and structural values for size and offset; an unknown index returns an empty string.
        /// </summary>
        public override string ReturnDetailInfo(int nTypeIdx, Hi_MmRst mr)
        {
            string strRst = "";
            switch(nTypeIdx)
            {
                case 0: strRst = "YJK结构模型的构件未在Revit模型中找到相对应的构件。";
                    break;
                case 1: strRst = "Revit模型的构件未在YJK结构模型中找到相对应的构件。";
                    break;
                case 2: strRst = "Revit洞口尺寸:" + mr.rSec + "     \r\nYJK洞口尺寸:"+mr.ySec;
                    break;
                case 3:
                    strRst = "Revit构件底部偏移:" + mr.rHiddfB.ToString() + "     \r\nYJK构件底部偏移:" + mr.yHiddfB.ToString();
                    break;
            }
            return strRst;
        }

        /// <summary>
        /// Gives the row count for each kind in the same 0–3 order; any other index gives 0.
        /// </summary>
        public override int ReturnDifferentInfo(int nType)
        {
            switch (nType)
            {
                case 0: return m_RstY2RGeo.Count;
                case 1: return m_RstR2YGeo.Count;
                case 2: return m_RstSection.Count;
                case 3: return m_RstHiddfB.Count;
                default: return 0;
            }
        }

        /// <summary>
        /// A row is accepted only when its Revit id still resolves to an Opening or to a family
        /// instance in the Doors or Windows category; otherwise a message is shown and false is
        /// returned.
        /// </summary>
        public override bool bCorrect(Hi_MmRst mr)
        {
            bool bRst = true;
            Element e = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
            if (e == null)  bRst = false;
            else
            {
                if (e as Opening != null) bRst = true;
                else
                {
                    bRst = false;
                    FamilyInstance inst = e as FamilyInstance;
                    if (inst != null)
                    {
                        Category c = inst.Category;
                        // The category ids are read from the document settings so that the
                        // instance category can be compared by id.
                        ElementId doorC = m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_Doors].Id;
                        ElementId windowC = m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_Windows].Id;
                        if (c.Id == doorC || c.Id == windowC) bRst = true;
                    }
                }
            }
            if (!bRst)
            {
                MessageBox.Show("RevitID为" + mr.nRvtID.ToString() + "的构件在当前模型中不存在！");
                return false;
            }
            return true;
        }

        public override bool bIgnore(int nTypeIdx, Hi_MmRst mr)
        {
            return false;
        }

        /// <summary>
        /// Must run before ModifyElement, since it creates the external event that ModifyElement
        /// raises.
        /// </summary>
        public override void StartEvent()
        {
            m_modifyEvent = ExternalEvent.Create(m_mwEvent);
        }

        public override void ModifyElement(int nTypeIdx, List<Hi_MmRst> mr)
        {
            // The handler's variables are set first, because Raise only queues the handler and
            // Revit calls Execute later, when the API is available.
            m_mwEvent.SetVar(m_tDoc, nTypeIdx, mr );
            m_modifyEvent.Raise();
        }
    }
    /// <summary>
    /// External-event handler that applies the chosen slab fixes inside one transaction: it creates
    /// missing slabs for kind 0, deletes for 1, retypes for 2 and sets the offset for 3.
    /// </summary>
    public class ModifySlabEvent : IExternalEventHandler
    {
        private Hi_TCommandData m_tDoc;
        private int m_tIdx;
        private List<Hi_MmRst> m_mRst;
        private Hi_MmModelInfo m_mmInfo;
        private Hi_BpOperation m_bpOpera;

        /// <summary>
        /// Must be called before the event is raised; Execute reads these three values.
        /// </summary>
        public void SetVar(Hi_TCommandData tDoc, int nTypeIdx, List<Hi_MmRst> mr)
        {
            m_tDoc = tDoc;
            m_tIdx = nTypeIdx;
            m_mRst = mr;
        }
        public void Execute(UIApplication app)
        {
            // The parameters are reread on each run, so that coordinate and elevation conversions
            // match the current settings.
            m_bpOpera = new Hi_BpOperation(m_tDoc);
            //读 op 参数文件
            m_bpOpera.ReadParaFromTxt();
            Transaction transaction = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");

            m_mmInfo = new Hi_MmModelInfo(m_tDoc);
            m_mmInfo.LoadNorratroProjectInfo();

            // Only slab creation needs the structural floors' slab data, so it is loaded for every
            // floor only in that case.
            if (m_tIdx == 0)
            {
                int nFloorNumNorratro = m_mmInfo.m_pInfo.FloorNum();
                for (int i = 0; i < nFloorNumNorratro; i++)
                {
                    Hi_BuildFloor buildF = m_mmInfo.m_pInfo.FindBuildFloorByIdx(i);
                    buildF.LoadFlrInfo();
                    buildF.LoadSlabInfo();
                }
            }

            foreach (Hi_MmRst mr in m_mRst)
            {
                if (m_tIdx == 0) CreateNewSlab(mr);
                else
                {
                    Autodesk.Revit.DB.Element e = m_tDoc.Doc.GetElement(new Autodesk.Revit.DB.ElementId(mr.nRvtID));
                    // A missing or non-floor element is skipped, and the others are still fixed.
                    if (e == null) continue; // not exist
                    Autodesk.Revit.DB.Floor floor = e as Autodesk.Revit.DB.Floor;
                    if (floor == null) continue;
                    Hi_RcFloor sb = new Hi_RcFloor(m_tDoc.commandData, floor);

                    if (m_tIdx == 2)
                    {
                        ModifySlabType(mr, sb);
                    }
                    else if (m_tIdx == 3)
                    {
                        sb.EccZ = mr.yHiddfB;
                    }
                    else if (m_tIdx == 1)
                    {
                        ElementId del = new Autodesk.Revit.DB.ElementId(mr.nRvtID);
                        m_tDoc.Doc.Delete(del);
                    }
                }
            }

            // The transaction ends once after all rows, so every change in the batch is committed
            // together.
            Hi_TSystem.TransEnd(transaction);
            MessageBox.Show("修正完毕");
        }

        private void ModifySlabType(Hi_MmRst mr, Hi_RcFloor sb)
        {
            Hi_RcTravelElement trav = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcFloorType> nst = trav.ReturnFloorType();
            // The structural section text is parsed as a number and rounded to whole millimetres:
            // "120.4" gives 120 and the type name ending in 120mm.
            int yHeight = (int)Math.Round(Convert.ToDouble(mr.ySec));
            Hi_RcFloorType oldFT = sb.Type;
            String slabTypeName = "结构楼板" + yHeight + "mm";
            // A new floor type with the structural thickness is built from the slab's current type
            // and assigned to the slab.
            Hi_RcFloorType newFT = new Hi_RcFloorType(m_tDoc.commandData, oldFT, slabTypeName, yHeight);
            sb.Type = newFT;
        }

        private void CreateNewSlab(Hi_MmRst mr)
        {
            // yFlrNo is 1-based, so floor 1 is at index 0.
            Hi_BuildFloor buildF = m_mmInfo.m_pInfo.FindBuildFloorByIdx(mr.yFlrNo - 1);
            Hi_Floor floor = buildF.FloorInfo();
            double elevation = floor.LevelTop;
            List<Level> leList = Hi_TLevel.FindStructLevel(m_tDoc.Doc);
            //elevation Match 
            Level levelMatch = null;
            for (int i = 0; i < leList.Count; i++)
            {
                Level targetL = leList[i];
                double dLev = targetL.Elevation * 304.8;
                dLev = m_bpOpera.EccZR2Y(dLev);
                // The first structural level with a converted elevation in the range [dLev−1000,
                // dLev+1000) is used; for example a LevelTop of 3000 matches a level at 2500,
                // since 2000 ≤ 3000 < 3500; if none match, levelMatch stays null.
                if (elevation < dLev + 1000 && elevation >= dLev - 1000)
                {
                    levelMatch = targetL;
                    break;
                }
            }
            Hi_RcTravelElement trav = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcFloorType> nst = trav.ReturnFloorType();
            Hi_RcFloorType defaultFT = null;
            Hi_RcFloorType newFT = null;
            int yHeight = Convert.ToInt32(mr.ySec);
            foreach (Hi_RcFloorType ft in nst)
            {
                // The loop keeps overwriting, so the last non-foundation single-layer floor type
                // becomes the base type.
                if (!ft.IsFoundationSlab && ft.IsOneLayer) defaultFT = ft;
            }
            // newFT is still null here, so a new type named with the structural thickness is
            // always built from defaultFT.
            if (newFT == null)
            {
                string typeName = "结构楼板_" + yHeight + "mm_C30";
                newFT = new Hi_RcFloorType(m_tDoc.commandData, defaultFT, typeName, yHeight);
            }

            // The slab outline comes from the structural slab segment with the row's id, converted
            // to Revit coordinates before the floor is created.
            Hi_SlabSeg ms = buildF.FindSlabSegByID(mr.nNorratroID);
            Hi_RcLevel level = new Hi_RcLevel(m_tDoc.commandData, levelMatch);
            Mi_Area a = ms.BoundaryPlanIn;
            Mi_PolyCurve plolyCvR = m_bpOpera.CvY2R(a);
            Hi_RcFloor floor1 = new Hi_RcFloor(m_tDoc.commandData, newFT, plolyCvR, level);
            floor1.EccZ = ms.EccZ;
            

            // The core-enclosure parameter of the new floor is set to 0 after creation.
            Hi_TPara.SetParaValue(floor1.Instance, Autodesk.Revit.DB.BuiltInParameter.STRUCTURAL_FLOOR_CORE_ENCLOSURE, 0);

        }

        public string GetName()
        {
            // The name Revit uses to identify this handler.
            return "ModifyWall";
        }
    }
}
