/*
 * Applies a list of matched hole records to the Revit model from an external event, and collects
 * opening data into a common record shape. SetVar stores the document wrapper, an action index and
 * the records. Execute, run later by Revit, builds the parameter, conversion and project-info
 * helpers, then walks the records inside one transaction to create, delete, resize, retype or
 * re-level the element each record names. Record coordinates pass through m_Opera's conversions
 * before they reach the model, and millimetre sizes are multiplied into feet when written to type
 * parameters. Hi_MmOpeing gathers id, size, position, bottom offset and level name from a family
 * instance, an opening, a wall segment or a framing element.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows;

namespace RevitModel
{
    public class ModifyWallHoleEvent : IExternalEventHandler
    {
        Hi_TCommandData m_tDoc;
        /// <summary>
        /// Action index for every record in the batch: 0 creates new holes, 1 deletes the element,
        /// 2 resizes an opening or retypes a window or door, and 3 sets a new bottom offset.
        /// </summary>
        int m_tIdx;
        List<Hi_MmRst> m_mRst;
        /// <summary>
        /// Helpers rebuilt on each Execute from m_tDoc, so a new SetVar takes effect on the next
        /// run.
        /// </summary>
        Hi_BpOperation m_Opera;
        Hi_PiParameter m_piPara;
        Hi_MmModelInfo m_mmInfo;

        /// <summary>
        /// Must be called before the external event is raised, because Execute reads these three
        /// fields and does not check them for null.
        /// </summary>
        public void SetVar(Hi_TCommandData tDoc, int nTypeIdx, List<Hi_MmRst> mr)
        {
            m_tDoc = tDoc;
            m_tIdx = nTypeIdx;
            m_mRst = mr;
        }

        public void Execute(UIApplication app)
        {
            m_piPara = new Hi_PiParameter(m_tDoc);
            m_Opera = new Hi_BpOperation(m_tDoc);
            m_mmInfo = new Hi_MmModelInfo(m_tDoc);
            // Project info is loaded first because CreateNewHole looks up floors through
            // m_mmInfo.m_pInfo.
            m_mmInfo.LoadNorratroProjectInfo();

            // Match parameters are read only for actions 0 to 2, which are the ones that look up
            // family sections; action 3 only moves offsets.
            if (m_tIdx < 3)     {       m_piPara.ReadMatchPara();      }
            m_Opera.ReadParaFromTxt();

            // All changes for the batch share this single transaction, which is closed after the
            // loop.
            Transaction tsc = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");
            foreach (Hi_MmRst mr in m_mRst)
            {
                // For action 0 the record describes a hole that does not exist yet, so it is built
                // from coordinates and never looked up by id.
                if (m_tIdx == 0)
                {
                    bool bb = CreateNewHole(mr);
                    if (bb) continue;
                    else return;                    
                }
                Element elem = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
                // An element deleted since the match is skipped, and the others are still fixed.
                if (elem == null) continue;
                if (elem is Opening)
                {
                    Hi_RcOpening op = new Hi_RcOpening(m_tDoc.commandData, elem as Opening);
                    if (m_tIdx == 2)        ModifyOpeningSize(mr, op);
                    else if (m_tIdx == 1)   m_tDoc.Doc.Delete(elem.Id);
                    else if (m_tIdx == 3)
                    {
                        // The top offset is moved by the same amount as the bottom. For example,
                        // bottom 900 and top 3000 with a new bottom of 1000 give a change of 100,
                        // so the top becomes 3100 and the opening keeps its height.
                        double offsetBtnChg = mr.yHiddfB - op.BtnOffset;
                        op.BtnOffset = mr.yHiddfB;
                        op.TopOffset = op.TopOffset + offsetBtnChg;     
                        //高度基准变化，保持底标高不变
                    }                    
                }
                else
                {
                    Category cat = elem.Category;
                    // The window and door category ids are looked up per element so the family
                    // instance can be sorted into the window or door wrapper that sets its bottom
                    // offset.
                    ElementId idWindowsCate = m_tDoc.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Windows).Id;
                    ElementId idDoorCate = m_tDoc.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Doors).Id;

                    FamilyInstance fi = elem as FamilyInstance;

                    if (m_tIdx == 2)
                    {
                        ModifyWinDoorType(mr, fi);
                    }
                    else if (m_tIdx == 1) m_tDoc.Doc.Delete(fi.Id);
                    else if (m_tIdx == 3)
                    {
                        // For action 3, an instance in neither category is left unchanged.
                        if (cat.Id == idWindowsCate)
                        {
                            Hi_RcWindow win = new Hi_RcWindow(m_tDoc.commandData, fi);
                            win.BtnOffset = mr.yHiddfB;
                        }
                        else if (cat.Id == idDoorCate)
                        {
                            Hi_RcDoor win = new Hi_RcDoor(m_tDoc.commandData, fi);
                            win.BtnOffset = mr.yHiddfB;
                        }
                    }
                }
            }
            Hi_TSystem.TransEnd(tsc);
            System.Windows.Forms.MessageBox.Show("修正完毕");
        }

        /// <summary>
        /// Replaces an opening with one of the size given in the record's section string. That
        /// string must look like "洞口 - 1000X2100": spaces are removed, the part after '-' is split
        /// on 'X', and the second number, 2100, becomes the height.
        /// </summary>
        void ModifyOpeningSize(Hi_MmRst mr, Hi_RcOpening op)
        {
            string[] yyy = mr.ySec.Replace(" ", "").Split('-');
            int nwid = Convert.ToInt32(yyy[1].Split('X')[0]);
            int nhgt = Convert.ToInt32(yyy[1].Split('X')[1]);

            Opening e = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID)) as Opening;
            // The host wall and its wrapper are taken before the old opening is deleted, because
            // the new opening is placed on the same wall.
            Wall hwall = e.Host as Wall;
            Hi_RcWall rcWall = new Hi_RcWall(m_tDoc.commandData, hwall);
            Mi_XYZ pt1 = mr.yPt1.Copy();
            Mi_XYZ pt2 = mr.yPt2.Copy();
            pt1 = m_Opera.CvY2R(pt1);
            pt2 = m_Opera.CvY2R(pt2);

            // The lower corner sits at the wall's base level elevation plus the old opening's
            // bottom offset, so the replacement keeps its sill height; the upper corner adds the
            // parsed height.
            Mi_XYZ pt11 = pt1 + new Mi_XYZ(0, 0, rcWall.BaseConstraint.Elevation + op.BtnOffset);
            Mi_XYZ pt22 = pt2 + new Mi_XYZ(0, 0, rcWall.BaseConstraint.Elevation + op.BtnOffset + nhgt);
            m_tDoc.Doc.Delete(e.Id);

            Hi_RcOpening newop = new Hi_RcOpening(m_tDoc.commandData, rcWall, pt11, pt22);
        }

        //洞口改变为新类型，需要判定新添加的类型在不在族之中，没有则新建类型
        void ModifyWinDoorType(Hi_MmRst mr, FamilyInstance fi)
        {
            // The family id is the key that the match parameters use to return a section
            // description for this family.
            int TypeID = fi.Symbol.Family.Id.IntegerValue;
            PiSection meets = m_piPara.ReturnMatchPara(TypeID);
            if (meets == null)
            {
                return;     //如果族未找到，跳过 
            }

            Hi_RcFamilySymbol newSym = null;
            Hi_RcFamily hia = new Hi_RcFamily(m_tDoc.commandData, fi.Symbol.Family);
            foreach (Hi_RcFamilySymbol fs in hia.FamilySymbols)
            {
                // The second and third parameter names of the section are read as width and
                // height, then cast to int, which truncates fractional millimetres before the
                // names are compared.
                int nwid = (int)meets.GetLenParaValue(fs.Symbol, meets.paraValue.Values.ToList()[1]);
                int nhgt = (int)meets.GetLenParaValue(fs.Symbol, meets.paraValue.Values.ToList()[2]);
                // The name is built with spaces around the dash, so it can only match a record
                // section string written the same way, for example "洞口 - 900X2100".
                string strPiSec = "洞口 - " + nwid + "X" + nhgt;
                if (mr.ySec == strPiSec)
                {
                    newSym = fs;
                    break;
                }
            }
            if (newSym == null)
            {
                // When no existing type has the wanted size, a new type named after the record's
                // section string is added to the same family. Its width and height are set by
                // multiplying millimetres by the millimetre-to-foot factor, 1/304.8.
                newSym = new Hi_RcFamilySymbol(m_tDoc.commandData, hia, mr.ySec);
                string[] yyy = mr.ySec.Replace(" ", "").Split('-');
                int nwid = Convert.ToInt32(yyy[1].Split('X')[0]);
                int nhgt = Convert.ToInt32(yyy[1].Split('X')[1]);
                newSym.SetParaValue<double>(meets.paraValue.Values.ToList()[1], nwid * 0.0032808398950131);    //宽度
                newSym.SetParaValue<double>(meets.paraValue.Values.ToList()[2], nhgt * 0.0032808398950131);   //高度
            }
            if (newSym == null) return;

            // Swapping the instance's symbol changes its size without moving or recreating it.
            fi.Symbol = newSym.Symbol as FamilySymbol;
        }


        /// <summary>
        /// Resizes a beam whose name contains 连梁 by taking height from the current section and
        /// reducing it by yHiddfT minus rHiddfT. For example, height 600 with yHiddfT 2500 and
        /// rHiddfT 2400 gives 500.
        /// </summary>
        void ModifyWallBeamSize(Hi_MmRst mr)
        {
            Element elem = m_tDoc.Doc.GetElement(new ElementId(mr.nRvtID));
            if (!(elem.Name.Contains("连梁"))) return;

            FamilyInstance m_beam = elem as FamilyInstance;
            if (m_beam == null) return;

            Hi_RcFraming Framing = new Hi_RcFraming(m_tDoc.commandData, m_beam);
            PiSection oldPis = m_piPara.ReturnMatchPara(Framing.Symbol.Family.family.Id.IntegerValue);
            if (oldPis == null) return;
            double width = 0, height = 0;
            oldPis.GetSectionBandH(Framing.Symbol.Symbol, ref width, ref height);
            double deltaH = mr.yHiddfT - mr.rHiddfT;
            height = height - deltaH;

            int TypeID2 = Framing.Symbol.Family.family.Id.IntegerValue;
            PiSection meets2 = m_piPara.ReturnMatchPara(TypeID2);
            if (meets2 == null)
            {
                return;     //如果族未找到，跳过 
            }

            Hi_RcFamilySymbol newSym = null;
            foreach (Hi_RcFamilySymbol fs in Framing.Symbol.Family.FamilySymbols)
            {
                // Candidate types are compared through the project info's section string, so
                // naming follows the same rules used when the records were built.
                string strPiSec = m_mmInfo.PiSectionString(meets2, fs);
                if (mr.ySec == strPiSec)
                {
                    newSym = fs;
                    break;
                }
            }

            if (newSym == null)
            {
                newSym = new Hi_RcFamilySymbol(m_tDoc.commandData, Framing.Symbol.Family, mr.ySec);
                // A new type is named from the adjusted width and height and given b and h in
                // feet.
                newSym.Name = "连梁_" + width + "X" + height + "_C30";

                newSym.SetParaValue<double>("b", width * 0.0032808398950131);    //宽度
                newSym.SetParaValue<double>("h", height * 0.0032808398950131);   //高度
            }
            if (newSym == null) return;

            Framing.Symbol = newSym;
        }

        /// <summary>        /// 在需要新建洞口的墙上创建洞口        /// </summary>
        bool CreateNewHole(Hi_MmRst mr)
        {
            // Floor numbers in the records start at 1, while the floor list is indexed from 0.
            Hi_Floor fFloor = m_mmInfo.m_pInfo.FindBuildFloorByIdx(mr.yFlrNo - 1).FloorInfo();

            double yBtm = fFloor.LevelBottom;

            // The candidate height for picking the wall is the floor bottom plus the hole's middle,
            // half of (yHiddfT + yHiddfB), converted to model elevation.
            double top = (mr.yHiddfT + mr.yHiddfB) * 0.5 + yBtm;
            top = m_Opera.EccZY2R(top);
            Hi_RcTravelElement trEle = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcWall> altWall = trEle.ReturnWall();

            Mi_XYZ pt = m_Opera.CvY2R(mr.yPt1);
            Mi_XYZ pt1 = m_Opera.CvY2R(mr.yPt2);

            foreach (Hi_RcWall wall in altWall)
            {
                // A wall's vertical span runs from its base level plus base offset up by its
                // height, and only walls whose span contains the hole's middle are kept.
                double top0 = wall.BaseConstraint.Elevation + wall.Height + wall.BaseOffset;
                double bottom0 = wall.BaseConstraint.Elevation + wall.BaseOffset;
                if (bottom0 > top || top0 < top) continue;

                // Both hole ends must lie on the wall's location curve within a tolerance of the
                // wall thickness. An opening is created on each wall that passes both tests.
                Mi_Devi devi = new Mi_Devi(wall.Type.Thick, 1e-06);
                if (!wall.Curve.PtOn(pt, devi) || !wall.Curve.PtOn(pt1, devi))
                {
                    continue;
                }

                // The opening's bottom and top come from the floor bottom plus the hole's bottom
                // and top offsets, each passed through the same elevation conversion.
                double zzzTmp = m_Opera.EccZY2R(fFloor.LevelBottom + mr.yHiddfB);
                double zzzHigh = m_Opera.EccZY2R(fFloor.LevelBottom + mr.yHiddfT);

                Mi_XYZ pt11 = new Mi_XYZ(pt.X, pt.Y, zzzTmp);
                Mi_XYZ pt21 = new Mi_XYZ(pt1.X, pt1.Y, zzzHigh);

                Hi_RcOpening newOpen = new Hi_RcOpening(m_tDoc.commandData, wall, pt11, pt21);
            }

            // The result is true whether or not a wall matched, so Execute moves on to the next
            // record.
            return true;
        }

        /// <summary>        /// 在洞口框没有相邻墙的时候创建新的连梁        /// </summary>
        void CreateNewWallBeam(Hi_MmRst mr)
        {
            Hi_Floor fFloor = m_mmInfo.m_pInfo.FindBuildFloorByIdx(mr.yFlrNo - 1).FloorInfo();

            // Beam depth is the gap from the hole top to the floor top. For example, floor height
            // 3000 with yHiddfT 2400 gives 600.
            int nLHigh = (int)Math.Round(fFloor.Height - mr.yHiddfT);

            Mi_XYZ pPnt1 = mr.yPt1;
            Mi_XYZ pPnt2 = mr.yPt2;

            int nBeamWid = mr.rHiddfB;
            double dLevlev = fFloor.LevelTop;

            List<Level> rvtLevel = Hi_TLevel.FindStructLevel(m_tDoc.Doc);
            Level fndLev = null;
            for (int i = 0; i < rvtLevel.Count; i++)
            {
                Level lev = rvtLevel[i];
                // Level elevation is in feet and is multiplied by 304.8 to compare in millimetres.
                // The first structural level within 1000 mm below or just under 1000 mm above the
                // floor top is used, and fndLev stays null if none is found.
                double levelElevation = lev.Elevation * 304.8;
                if (dLevlev < levelElevation + 1000 && dLevlev >= levelElevation - 1000)
                {
                    fndLev = lev;
                    break;
                }
            }

            Hi_RcTravelElement trEle = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Hi_RcFamily> fFmies = trEle.ReturnExistStructFramingFamily();
            Hi_RcFamilySymbol fSym = null;
            Hi_RcFamilySymbol TmpSym = null;

            foreach (Hi_RcFamily iFami in fFmies)
            {
                PiSection meets = m_piPara.ReturnMatchPara(iFami.family.Id.IntegerValue);
                // Only families whose match parameters describe a rectangular section are
                // searched.
                if (meets == null || meets.GetParaName("截面类型") != "矩形") continue;
                foreach (Hi_RcFamilySymbol hSym in iFami.FamilySymbols)
                {
                    if (!(hSym.Name.Contains("连梁"))) continue;
                    // fSym keeps the last 连梁 type seen, so a new type can be added to that family
                    // when no size matches.
                    fSym = hSym;
                    double defWid = hSym.Symbol.GetParaValue<double>("b") * 304.8;
                    double defHig = hSym.Symbol.GetParaValue<double>("h") * 304.8;

                    // A type matches when both b and h are within 1 mm of the wanted width and
                    // depth. The break leaves only the inner loop, so a match in a later family
                    // replaces an earlier one.
                    if (Math.Abs(defWid - nBeamWid) < 1 && Math.Abs(defHig - nLHigh) < 1)
                    {
                        TmpSym = hSym;
                        break;
                    }
                }
            }
            if (TmpSym == null)
            {
                string Name = "连梁_" + nBeamWid + "X" + nLHigh + "_C30";
                TmpSym = new Hi_RcFamilySymbol(m_tDoc.commandData, fSym.Family, Name);
                TmpSym.SetParaValue<double>("b", nBeamWid * 0.0032808398950131);    //宽度
                TmpSym.SetParaValue<double>("h", nLHigh * 0.0032808398950131);   //高度
            }

            // Both ends are placed at the floor top elevation before the axis line is converted
            // and the beam is created on the level found above.
            pPnt1.SetZ(dLevlev);
            pPnt2.SetZ(dLevlev);

            Mi_Line pLLine = new Mi_Line(pPnt1, pPnt2);//传进来一个轴线（与墙中线共线），与TmpSym一起算出新的洞口框位置
            Mi_Curve pccLine = m_Opera.CvR2Y(pLLine);
            Hi_RcLevel rcLevel = new Hi_RcLevel(m_tDoc.commandData, fndLev);
            Hi_RcFraming newFmy = new Hi_RcFraming(m_tDoc.commandData, TmpSym, pccLine, rcLevel);
        }


        public string GetName()
        {
            return "ModifyWallHole";
        }


    }

    /// <summary>
    /// Common record of an opening's id, width, height, bottom offset, location, host curve and
    /// level name, built from one of four sources. Fields a constructor does not set keep their
    /// defaults.
    /// </summary>
    public class Hi_MmOpeing
    {
        public int nID = 0;
        public int nHeight;
        public int nWidth;
        public int nHiddfB;

        public Mi_XYZ Point = new Mi_XYZ();
        public Mi_XYZ yPt1 = new Mi_XYZ();
        public Mi_XYZ yPt2 = new Mi_XYZ();
        public int yHostWall;

        public string levName = "";
        public Mi_Curve hostCurve = new Mi_Curve();

        public Hi_MmOpeing() { }

        public Hi_MmOpeing(Document doc, FamilyInstance FmyIns, PiSection pis)
        {
            nID = FmyIns.Id.IntegerValue;
            List<string> list = pis.paraValue.Values.ToList();

            // Width and height use the second and third parameter names of the section, read as
            // lengths from the instance's type and truncated to int.
            nWidth = (int)pis.GetLenParaValue(FmyIns.Symbol, list[1]);
            nHeight = (int)pis.GetLenParaValue(FmyIns.Symbol, list[2]);

            LocationPoint pt = FmyIns.Location as LocationPoint;
            Point = (pt.Point as XYZ).TransPt();

            Wall hwall = FmyIns.Host as Wall;
            // For a host that is not a wall, the constructor stops here, leaving hostCurve,
            // nHiddfB and levName at their defaults.
            if (hwall == null) return;
            LocationCurve curve = hwall.Location as LocationCurve;
            hostCurve = curve.Curve.TransCv();
            // The bottom height parameter is in feet; multiplying by 304.8 gives millimetres,
            // truncated to int.
            double levBouttom = FmyIns.GetParaValue<double>("底高度") * 304.8;
            nHiddfB  = (int)levBouttom;

            ElementId levId = hwall.GetParaValue<ElementId>("顶部约束");
            levName = doc.GetElement(levId).Name;
        }

        public Hi_MmOpeing(Hi_RcOpening op, PiSection pis)
        {
            nID = op.Instance.Id.IntegerValue;
            levName = op.HightType.Name;
            List<string> list = pis.paraValue.Values.ToList();

            // Here the second and third values of the section are converted to numbers directly,
            // not used as parameter names.
            nWidth = Convert.ToInt32(list[1]);
            nHeight = Convert.ToInt32(list[2]);
            hostCurve = op.Host.Curve;
            Point = op.Point;

            nHiddfB = (int)Math.Round(op.BtnOffset);
        }

        public Hi_MmOpeing(Hi_WallSeg waSeg)
        {
            nID = waSeg.ID;
            // The level name is the floor index plus 1, as text, matching the 1-based floor
            // numbers used in the records.
            levName = ((waSeg.bdrFloor.FloorInfo().Idx) + 1).ToString();

            nWidth = (int)Math.Round(waSeg.HoleWidth);
            nHeight = (int)Math.Round(waSeg.HoleHeight);
            hostCurve = waSeg.Curve;
            // Positions along the wall are divided by the curve length to get parameters from 0 to
            // 1. For example, length 6000, hole left 1000 and width 1200 give a centre at
            // 1600/6000, with ends at 1000/6000 and 2200/6000.
            double xce = (waSeg.HoleXLeft + waSeg.HoleWidth * 0.5) / waSeg.Curve.Length();
            Point = waSeg.Curve.PointAt(xce,0);
            double xLeft = waSeg.HoleXLeft / waSeg.Curve.Length();
            double xRight = (waSeg.HoleXLeft + waSeg.HoleWidth) / waSeg.Curve.Length();
            yPt1 = waSeg.Curve.PointAt(xLeft, 0);
            yPt2 = waSeg.Curve.PointAt(xRight, 0);

            nHiddfB = (int)Math.Round(waSeg.HoleYBottom);

            yHostWall = waSeg.Thickness;
        }

        public Hi_MmOpeing(Document doc, Hi_RcFraming be)
        {
            nID = be.Instance.Id.IntegerValue;
            levName = be.RefLevel.Name;
            // A framing element's width is taken as its rounded curve length.
            nWidth = (int)Math.Abs((Math.Round(be.Curve.Length())));

            //防止绑定楼层的标高差半楼层
            List<Level> totalLevel = doc.FindDocumnetLevel();
            int idx = totalLevel.FindIndex(e => e.Name == levName);
            // The level just before the reference level supplies the base, so the reference level
            // must exist and must not be the first in the list. Height is the beam bottom minus
            // that level's elevation in millimetres.
            double dlh = Math.Round(totalLevel[idx - 1].Elevation * 304.8);
            nHeight = (int)Math.Round(be.BottomElevation - dlh);

            hostCurve = be.Curve;
            nHiddfB = 0;
            // The point is taken at curve parameter 0.5, the same parameter form as in the
            // wall-segment constructor.
            Point = be.Curve.PointAt(0.5, 0);
        }

    }

}
