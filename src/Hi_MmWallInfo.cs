/*
 * Compares the Revit walls of the open document with the wall segments of the structural
 * (NORRATRO) model and hands chosen differences to ModifyWallEvent for fixing. MathModel filters
 * the Revit walls and matches each structural segment floor by floor by base level, parallel
 * distance and overlap. It fills five result lists: segments without a Revit wall, Revit walls
 * without a segment, and matched pairs whose thickness, base offset or top offset differ.
 * ReturnValueList, ReturnDifferentInfo and ReturnDetailInfo read those lists by the same index, 0
 * to 4. StartEvent must run before ModifyElement, which raises the external event.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

#region 模型匹配结果
namespace RevitModel
{
    /// <summary>
    /// 墙相关信息类
    /// </summary>
    /// <seealso cref="RevitModel.Hi_MmModelInfo"/>
    public class Hi_MmWallInfo : Hi_MmModelInfo
    {
        /// <summary>
        /// The five result lists follow the order of m_strKind and the indices 0 to 4 used by
        /// ReturnValueList and ReturnDifferentInfo. MathModel appends to them.
        /// </summary>
        private List<Hi_MmRst> m_RstY2RGeo = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstR2YGeo = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstThick = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstHiddfB = new List<Hi_MmRst>();
        private List<Hi_MmRst> m_RstHiddfT = new List<Hi_MmRst>();
        /// <summary>
        /// Stays null until StartEvent creates it, and ModifyElement raises it, so StartEvent must
        /// come first.
        /// </summary>
        private ExternalEvent m_modifyEvent;
        /// <summary>
        /// One handler instance serves every fix. ModifyElement overwrites its document, index and
        /// records through SetVar before each raise.
        /// </summary>
        private ModifyWallEvent m_mwEvent = new ModifyWallEvent();
        public Hi_MmWallInfo(Hi_TCommandData tDoc) : base(tDoc)
        {
            m_strTip = "基本墙模型检查";
            m_strFlrLabel = "顶部约束:";
            m_ctrl = new Hi_UcMatchWall(this);
            this.m_strType = "Wall";
            // Label i names result list i, and the same index tells ModifyWallEvent what to do: 0
            // creates the missing wall, 1 deletes the Revit wall, 2 changes the wall type, and 3
            // and 4 set the base or top offset.
            this.m_strKind = new string[] { "几何定位-YJK模型", "几何定位-Revit模型", "结构层厚度", "底部偏移", "顶部偏移" };
        }

        /// <summary>
        /// 设置参数值
        /// </summary>
        public override void SetParaValue()
        {
            // Relies on the constructor having set m_ctrl to a Hi_UcMatchWall.
            Hi_UcMatchWall ctrl = this.m_ctrl as Hi_UcMatchWall;
            ctrl.SetParaValue();
        }

        /// <summary>
        /// Whether this Family name Has PiPara
        /// </summary>
        /// <param name="piPara">The pi para.</param>
        /// <param name="rcWt">The rc wt.</param>
        /// <returns></returns>
        public bool IsHasPiPara(Hi_PiParameter piPara, Hi_RcWallType rcWt)
        {
            int typeId = rcWt.wallType.Id.IntegerValue;
            // Looks up the section match by wall type id. A miss records the type name once in
            // m_UnSection and returns false, which makes MathModel drop every wall of that type.
            PiSection piSection = piPara.ReturnMatchPara(typeId);
            if (piSection == null)
            {
                var section = rcWt.Name;
                if (!m_UnSection.Contains(section))
                    m_UnSection.Add(section);
                return false;
            }
            return true;
        }

        /// <summary>
        ///模型数据匹配计算
        /// </summary>
        public override void MathModel()
        {
            // The two matched lists are filled together, so entry i of each forms one pair, and a
            // Revit wall can appear in several pairs.
            var listWallSegMatched = new List<Hi_WallSeg>();
            var listRevitWallMatched = new List<Hi_RcWall>();
            var listWallSegUnMatched = new List<Hi_WallSeg>();
            var listRevitWallUnMatched = new List<Hi_RcWall>();

            //进度条
            var progress = new Hi_TDlgProgressBar();
            progress.Show();
            //读取配筋文件参数
            Hi_PiParameter piPara = new Hi_PiParameter(m_tDoc);
            // The section match file is read always, since it also tells which walls take part.
            // m_pUcPara[1], the thickness check, cannot go on without it, so the whole check stops
            // and the progress bar is left open.
            if (!piPara.ReadMatchPara() && m_pUcPara[1])
            {
                MessageBox.Show(@"未找到截面匹配文件，请在项目信息中匹配项目截面!");
                return;
            }
            progress.SetValue(0, "读取结构模型数据");
            //加载YJK模型，楼层
            this.LoadNorratroProjectInfo();

            //读取核心文件
            Hi_BpOperation bpOpera = new Hi_BpOperation(m_tDoc);
            // bpOpera converts curves and elevations between the Revit and structural frames
            // (CvY2R, CvR2Y, EccZR2Y). Its parameters are read here, before any conversion below.
            bpOpera.ReadParaFromTxt();

            Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_tDoc.commandData);
            // Every Revit wall starts as a candidate and the filters below narrow the list.
            // Whatever is still unmatched at the end is reported under index 1.
            listRevitWallUnMatched = travelEle.ReturnWall();
            listRevitWallUnMatched.RemoveAll(e => !IsHasPiPara(piPara, e.Type));
            if (!m_pChkRange)
            {
                // In single-floor mode only walls whose HightType level is named m_prFlr stay.
                // Nulls are removed first, so the name test that follows never meets a null.
                listRevitWallUnMatched.RemoveAll(e => e.HightType == null);
                listRevitWallUnMatched.RemoveAll(e => e.HightType.Name != m_prFlr);
                //如果框选了范围
                if (m_pRangeBox)
                    listRevitWallUnMatched.RemoveAll(m => !IsPtIn(m.Curve.EndPoint1) || !IsPtIn(m.Curve.EndPoint2));
            }
            // Walls no longer than m_eTol are dropped, the same limit applied to structural
            // segments below.
            listRevitWallUnMatched.RemoveAll(e => e.Curve.Length() <= this.m_eTol);
            List<int> nDelIdx = new List<int>();

            int nFlrNum = m_pInfo.FloorNum();
            progress.SetTotal(nFlrNum);
            // With m_pChkRange off, only the floor whose 1-based number as text equals m_pyFlr is
            // checked, so "3" selects x = 2. With it on, every floor is checked and the level and
            // range filters above are skipped.
            for (int x = 0; x < nFlrNum; x++)
            {
                if (!m_pChkRange)
                    if (m_pyFlr != (x + 1).ToString())
                        continue;
                //进度提示
                progress.SetValue(x, "检查第" + (x + 1) + "层结构基本墙");

                Hi_BuildFloor buildFlr = m_pInfo.FindBuildFloorByIdx(x);
                // Floor and wall data are loaded before WallSegNum and FindWallSegByIndex read
                // them.
                buildFlr.LoadFlrInfo();
                buildFlr.LoadWallInfo();

                int nZLSNum = buildFlr.WallSegNum();
                double lvBottom = buildFlr.FloorInfo().LevelBottom;
                for (int i = 0; i < nZLSNum; i++)
                {
                    string strPro = "检查第" + (x + 1) + "层结构基本墙:" + (i + 1) + "/" + nZLSNum;
                    // The bar stays at the floor index, and only its text advances per segment.
                    progress.SetValue(x, strPro);
                    var NorratroWallSeg = buildFlr.FindWallSegByIndex(i);
                    var curvedSeg = NorratroWallSeg.Curve;
                    if (curvedSeg.Length() <= this.m_eTol)
                        continue;
                    // curveOne is the segment in the Revit frame, used for the range-box test and
                    // for the parallel test against the Revit curve. curvedSeg stays in the
                    // structural frame for the offset and overlap tests.
                    Mi_Curve curveOne = bpOpera.CvY2R(curvedSeg);
                    // The range box applies only in single-floor mode, and both end points must
                    // lie inside it.
                    if (m_pRangeBox)
                        if (!m_pChkRange)
                            if (!(IsPtIn(curveOne.EndPoint1) && IsPtIn(curveOne.EndPoint2)))
                                continue;
                    bool flg = false;
                    //Revit构件的几何位置
                    for (int j = 0; j < listRevitWallUnMatched.Count; j++)
                    {
                        var tarWall = listRevitWallUnMatched[j];
                        Parameter para = tarWall.wall.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT);
                        ElementId id = para.AsElementId();
                        // Level elevation is in feet, and multiplying by 304.8 gives millimetres
                        // before EccZR2Y converts it. For example, 10 ft becomes 3048 mm.
                        Level revitLv = m_tDoc.Doc.GetElement(id) as Level;
                        // Only a Revit wall whose base level, once converted into NORRATRO elevation,
                        // lies within m_pTol of this floor's bottom can match this segment.
                        double zLv = bpOpera.EccZR2Y(revitLv.Elevation * 304.8);
                        if (Math.Abs(zLv - lvBottom) > this.m_pTol)
                            continue;
                        var curveTwo = tarWall.Curve;
                        curveTwo.AdjustTerminal(true);
                        // curveThree is the Revit curve in the structural frame, so the overlap
                        // and point-on tests below compare it with the structural segment in one
                        // frame.
                        var curveThree = bpOpera.CvR2Y(curveTwo);
                        double disZ = 0;
                        Mi_Devi devi = Mi_Devi.ModelDefault();
                        if (curveThree.IsArc)
                        {
                            Mi_Arc temArc = curveThree as Mi_Arc;
                            // For an arc, the A tolerance is set to 5% of its radius, so a radius
                            // of 4000 gives 200.
                            devi.SetA(temArc.Radius * 0.05);
                        }
                        // The pair must be parallel within devi, and the distance returned in disZ
                        // must not exceed m_pTol.
                        bool bPara = curveOne.IsParallelTo(curveTwo, devi, ref disZ);
                        if (!bPara)
                            continue;
                        if (Math.Abs(disZ) > this.m_pTol)
                            continue;
                        //计算墙方向
                        var dirFlag = curveThree.IsArc ? 1 : -1;
                        // The segment is moved by that distance before the overlap test, with sign
                        // -1 for a straight wall and +1 for an arc. For example, disZ = 50 on a
                        // straight wall gives OffsetBy(-50).
                        Mi_Curve curveFore = curvedSeg.OffsetBy(disZ * dirFlag).Copy();
                        Mi_XYZ wPt1 = new Mi_XYZ(), wPt2 = new Mi_XYZ();
                        // The overlap returns its two end points in wPt1 and wPt2, and both must
                        // also lie on curveThree within devi for a match.
                        bool bFlg = curveThree.IsOverlapTo(curveFore, devi, ref wPt1, ref wPt2);
                        if (!bFlg)
                            continue;
                        //检查点是否在曲线上
                        bFlg = curveThree.PtOn(wPt1, devi);
                        if (!bFlg)
                            continue;
                        bFlg = curveThree.PtOn(wPt2, devi);
                        if (!bFlg)
                            continue;
                        //匹配成功
                        listWallSegMatched.Add(NorratroWallSeg);
                        listRevitWallMatched.Add(tarWall);
                        int nTarId = tarWall.wall.Id.IntegerValue;
                        // A Revit wall stays a candidate for later segments, so one Revit wall can
                        // match several NORRATRO segments. nDelIdx holds each id once.
                        if (!nDelIdx.Contains(nTarId))
                            nDelIdx.Add(nTarId);
                        flg = true;
                        // The first Revit candidate that passes every test wins, and later
                        // candidates are not tried for this segment.
                        break;
                    }
                    // A segment with no passing candidate is reported under index 0.
                    if (!flg)
                        listWallSegUnMatched.Add(NorratroWallSeg);
                }
            }
            // Matched Revit walls are removed only after every floor is scanned, so the Revit
            // walls left over are the ones with no NORRATRO counterpart.
            listRevitWallUnMatched.RemoveAll(e => nDelIdx.Contains(e.wall.Id.IntegerValue));
            foreach (Hi_WallSeg gNorratroWall in listWallSegUnMatched)
            {
                // If the geometry report is switched off, the list stays empty; the thickness and
                // offset checks still run.
                if (!m_pUcPara[0])
                    break;
                //分离结果
                Hi_MmRst mRst = new Hi_MmRst();
                mRst.nNorratroID = gNorratroWall.ID;
                // Floor Idx is 0-based, so the stored floor number is 1-based, which matches the
                // -1 applied when ModifyWallEvent creates a wall from this record.
                mRst.yFlrNo = gNorratroWall.bdrFloor.FloorInfo().Idx + 1;
                mRst.yPt1 = gNorratroWall.Curve.EndPoint1; mRst.yPt1.Round();
                mRst.yPt2 = gNorratroWall.Curve.EndPoint2; mRst.yPt2.Round();
                // ySec holds the thickness as text, and ModifyWallEvent parses it when an index 0
                // record is used to create a wall.
                mRst.ySec = gNorratroWall.Thickness.ToString();
                // The tips read "Revit/NORRATRO", with 空 marking the side that has no wall, e.g.
                // "空/200" for a wall found only in NORRATRO.
                mRst.secTip = "空/" + gNorratroWall.Thickness.ToString();//目前先提示墙的尺寸
                // The length is rounded to the nearest whole number for the tip, so 3999.6 becomes
                // "空/4000".
                int nNorratroLen = (int)Math.Round(gNorratroWall.Curve.Length());
                mRst.lenTip = "空/" + nNorratroLen.ToString();
                m_RstY2RGeo.Add(mRst);
            }

            foreach (Hi_RcWall gRevitWall in listRevitWallUnMatched)
            {
                if (!m_pUcPara[0])
                    break;
                Hi_MmRst mRst = new Hi_MmRst();
                mRst.nRvtID = gRevitWall.wall.Id.IntegerValue;
                // For a Revit-only wall the level shown is its base constraint. The thickness tip
                // carries the wall type name rather than a number.
                mRst.rLevel = gRevitWall.BaseConstraint.Name;
                mRst.rPt1 = gRevitWall.Curve.EndPoint1; mRst.rPt1.Round();
                mRst.rPt2 = gRevitWall.Curve.EndPoint2; mRst.rPt2.Round();
                mRst.secTip = gRevitWall.Type.Name + "/空";//将不匹配的墙的截面厚度提出来
                int nRevitLen = (int)Math.Round(gRevitWall.Curve.Length());
                mRst.lenTip = nRevitLen.ToString() + "/空";
                m_RstR2YGeo.Add(mRst);
            }
            //开始进行具体的模型参数的对比
            for (int i = 0; i < listWallSegMatched.Count; i++)
            {
                var norratroWall = listWallSegMatched[i];
                var revitWall = listRevitWallMatched[i];
                // One record is shared per pair and can be added to the thickness, base and top
                // lists at once. Each check sets its own fields on the same object.
                Hi_MmRst mRst = new Hi_MmRst();
                //norratro
                mRst.nNorratroID = norratroWall.ID;
                mRst.yFlrNo = norratroWall.bdrFloor.FloorInfo().Idx + 1;
                mRst.yPt1 = norratroWall.Curve.EndPoint1; mRst.yPt1.Round();
                mRst.yPt2 = norratroWall.Curve.EndPoint2; mRst.yPt2.Round();
                //revit
                mRst.nRvtID = revitWall.wall.Id.IntegerValue;
                mRst.rLevel = revitWall.BaseConstraint.Name;
                mRst.rPt1 = revitWall.Curve.EndPoint1; mRst.rPt1.Round();
                mRst.rPt2 = revitWall.Curve.EndPoint2; mRst.rPt2.Round();
                // Tips read Revit/structural, such as a type name followed by "/200", and lengths
                // such as "4000/3990".
                mRst.secTip = revitWall.Type.Name + "/" + norratroWall.Thickness.ToString();
                int nNorratroLen = (int)Math.Round(norratroWall.Curve.Length());
                int nRevitLen = (int)Math.Round(revitWall.Curve.Length());
                mRst.lenTip = nRevitLen.ToString() + "/" + nNorratroLen.ToString();
                //厚度
                if (m_pUcPara[1] && Math.Abs(norratroWall.Thickness - revitWall.Type.Thick) > 1)
                {
                    // Recorded only when the thicknesses differ by more than 1, so 200 against 250
                    // is reported but 200 against 200.8 is not. ySec later decides the wall type
                    // chosen for an index 2 fix.
                    mRst.ySec = norratroWall.Thickness.ToString();
                    mRst.rSec = revitWall.Type.Thick.ToString();
                    m_RstThick.Add(mRst);
                }
                //底部偏移
                if (m_pUcPara[2] && Math.Abs(norratroWall.HDiffB - revitWall.BaseOffset) > 1)
                {
                    // The int casts drop fractions, so 150.7 is stored as 150. ModifyWallEvent
                    // writes yHiddfB back as the Revit base offset for an index 3 fix.
                    mRst.yHiddfB = (int)norratroWall.HDiffB;
                    mRst.rHiddfB = (int)revitWall.BaseOffset;
                    m_RstHiddfB.Add(mRst);
                }
                //顶部偏移
                if (m_pUcPara[3])
                {
                    // The larger of the two NORRATRO top offsets is compared, since a Revit wall has
                    // only one top offset.
                    double tHDiff = norratroWall.HDiffT1 > norratroWall.HDiffT2 ? norratroWall.HDiffT1 : norratroWall.HDiffT2;
                    // Top offsets of 100 and -50 give 100, which is compared with the Revit top
                    // offset. yHiddfT becomes the new Revit top offset for an index 4 fix.
                    if (Math.Abs(tHDiff - revitWall.TopOffset) > 1)
                    {
                        mRst.yHiddfT = (int)tHDiff;
                        mRst.rHiddfT = (int)revitWall.TopOffset;
                        m_RstHiddfT.Add(mRst);
                    }
                }
            }
            progress.SetValue(nFlrNum, "检查完成");
            progress.Close();
            progress.Dispose();
        }

        /// <summary>
        /// Through nTypeIdx Return Difference Info
        /// </summary>
        /// <param name="nTypeIdx">0-YmRst,1-RmRst,2-ThickMrst,3-BaseMRst,4-TopMrst</param>
        /// <returns></returns>
        public override List<Hi_MmRst> ReturnValueList(int nTypeIdx)
        {
            // Returns the stored list itself, so changes made by the caller reach the results. An
            // index outside 0 to 4 gets a new empty list.
            switch (nTypeIdx)
            {
                case 0: return m_RstY2RGeo;
                case 1: return m_RstR2YGeo;
                case 2: return m_RstThick;
                case 3: return m_RstHiddfB;
                case 4: return m_RstHiddfT;
            }
            return new List<Hi_MmRst>();
        }

        /// <summary>
        /// Return Detail Info By Match Result Index
        /// </summary>
        /// <param name="nTypeIdx">result type index</param>
        /// <param name="mr">match result</param>
        /// <returns></returns>
        public override string ReturnDetailInfo(int nTypeIdx, Hi_MmRst mr)
        {
            // Each text reads the fields set for that index: rSec and ySec are filled for index 2
            // and the offsets for 3 and 4. Any other index yields an empty string.
            var strTip = "";
            if (nTypeIdx == 0)
                strTip = "YJK结构模型的构件未在Revit模型中找到相对应的构件。";
            else if (nTypeIdx == 1)
                strTip = "Revit模型的构件未在YJK结构模型中找到相对应的构件。";
            else if (nTypeIdx == 2)
                strTip = "Revit构件墙体厚度:" + mr.rSec + "     \r\n" + "YJK构件墙体厚度:" + mr.ySec;
            else if (nTypeIdx == 3)
                strTip = "Revit构件底部偏移:" + mr.rHiddfB.ToString() + "     \r\n" + "YJK构件底部偏移:" + mr.yHiddfB.ToString();
            else if (nTypeIdx == 4)
                strTip = "Revit构件顶部偏移:" + mr.rHiddfT.ToString() + "     \r\n" + "YJK构件顶部偏移:" + mr.yHiddfT.ToString();
            return strTip;
        }

        /// <summary>
        /// Return Different Info Count
        /// </summary>
        /// <param name="nType">index - difference info</param>
        /// <returns></returns>
        public override int ReturnDifferentInfo(int nType)
        {
            // Counts follow the same index as ReturnValueList, and an unknown index gives 0.
            switch (nType)
            {
                case 0:
                    return this.m_RstY2RGeo.Count;
                case 1:
                    return this.m_RstR2YGeo.Count;
                case 2:
                    return this.m_RstThick.Count;
                case 3:
                    return this.m_RstHiddfB.Count;
                case 4:
                    return this.m_RstHiddfT.Count;
            }
            return 0;
        }

        /// <summary>
        /// Whether this build element can be corrected
        /// </summary>
        /// <param name="mr">match result</param>
        /// <returns></returns>
        public override bool bCorrect(Hi_MmRst mr)
        {
            bool check = true;
            // A record passes only if its Revit id names an element in the document that is a
            // Wall. Otherwise the user is told and false is returned.
            Element ele = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
            if (ele == null)
                check = false;
            else
            {
                Wall wall = ele as Wall;
                if (wall == null)
                    check = false;
            }
            if (!check)
            {
                MessageBox.Show("RevitID为" + mr.nRvtID.ToString() + "的构件在当前模型中不存在！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Start External Event
        /// </summary>
        public override void StartEvent()
        {
            // Wraps the shared handler in an external event. ModifyElement only raises it, so this
            // must have run first.
            this.m_modifyEvent = ExternalEvent.Create(this.m_mwEvent as IExternalEventHandler);
        }
        /// <summary>
        /// 修正
        /// </summary>
        /// <param name="nTypeIdx">0-创建;1-删除;2-修改墙体类型,3-设置底部偏移，4-设置顶部偏移</param>
        /// <param name="mr">匹配结果</param>
        public override void ModifyElement(int nTypeIdx, List<Hi_MmRst> mr)
        {
            // Raise only queues the request, and Revit later calls the handler's Execute, which
            // reads the index and records stored here. Any change made to the passed list in the
            // meantime is what Execute sees.
            this.m_mwEvent.SetVar(m_tDoc, nTypeIdx, mr);
            this.m_modifyEvent.Raise();
        }
    }
}
#endregion
