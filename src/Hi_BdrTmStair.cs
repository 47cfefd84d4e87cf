/*
 * Turns stair records from a model database into stair component data for Revit: flights,
 * landings, stair beams and columns, collected in a Hi_CrsMidStairData. ReadStairInfo loads four
 * tables into m_dbModel and then passes each floor to ErgodicStairsData. The code then uses that
 * model's floor, stair segment, stair definition and slab lists. CreateLevelInfo also reads
 * m_dbModel, so ReadStairInfo must run first. For each segment, ErgodicStairsData finds its
 * definition and slab, turns the slab outline into an ordered corner list, and lays out parts by
 * stair type code. Each part is a rectangle appended by AddStairPartSlab, which moves its two ref
 * edge points to the far side so that consecutive calls tile the run.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.ApplicationServices;


using Hi_RevitGeo;
using ElementEx;
using Transaction = Autodesk.Revit.DB.Transaction;

using RevitData;
using RevitGeo;
using RevitTool;

using RevitWindow;

namespace RevitModel
{
    /// <summary>
    /// Stair reader that builds Sr_StairSeg records. m_Cmd, set in the constructor, supplies the
    /// Revit document used for the database path and for new levels.
    /// </summary>
    public class Hi_BdrTmStair :Hi_BdrTmEntity
    {
        /// <summary>
        /// Comes from para.isPcElement. When it is true and a definition has Col61 equal to 1,
        /// ErgodicStairsData lays out nothing for that segment and does not add it to msd.
        /// </summary>
        private bool m_IsCovPc;//是否装配式
        /// <summary>
        /// Null until ReadStairInfo assigns it. CreateLevelInfo and ErgodicStairsData read all
        /// their floors, segments, definitions and slabs from it.
        /// </summary>
        private Hi_DbModelData m_dbModel;
        public Hi_BdrTmStair(Hi_TCommandData tCmd, Hi_PvTransUpModel para)
        {
            m_Cmd = tCmd;
            m_IsCovPc = para.isPcElement;
        }

        //读取楼梯数据
        public void ReadStairInfo(Hi_CrsMidStairData msd)
        {
            // The database is closed before any segment is processed, so everything that follows
            // works only on the in-memory m_dbModel.
            Hi_DbModelReadInfo _dmr = new Hi_DbModelReadInfo();
            // The database path is derived from the Revit document's file path, so the database
            // location follows the current document.
            string path = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            _dmr.OpenDataBase(path);
            // Only these four tables are read. The floor, stair segment, stair definition and slab
            // lists used below come from the model returned after them.
            _dmr.ReadTable(2);
            _dmr.ReadTable(13);
            _dmr.ReadTable(22);
            _dmr.ReadTable(23);
            m_dbModel = _dmr.ReturnDtlModel();
            _dmr.CloseDataBase();

            // Each floor is visited separately. Floors that share one StdFlrID each get their own
            // records, told apart by floor number in the key.
            foreach (Mdl_Floor yflr in m_dbModel.m_Floor)
            {
                ErgodicStairsData(yflr, msd);
            }
        }
        /// <summary>
        /// Creates one Revit level per floor at the floor's base elevation and maps the floor ID to
        /// that level in msd.m_DownLev. Level.Create changes the document, so Revit needs an open
        /// transaction while this runs, and m_dbModel must already be loaded.
        /// </summary>
        public void CreateLevelInfo(Hi_CrsMidStairData msd)
        {
            Mdl_Floor Topflr = new Mdl_Floor();
            Mdl_Floor Btmflr = new Mdl_Floor();
            foreach (Mdl_Floor tfl in m_dbModel.m_Floor)
            {
                Btmflr = tfl;
                // A floor with no floor below stands on its own base as well.
                Topflr = tfl;
                // Looks for another floor whose top (LevelB + Height) lies within 50 of this
                // floor's base. A match only ends the search early; both outcomes leave Topflr
                // equal to tfl.
                foreach (Mdl_Floor txfl in m_dbModel.m_Floor)
                {
                    // Example: a floor at LevelB 0 with Height 3000 tops out at 3000. It matches a
                    // floor with LevelB 3020 (difference 20) but not one at 3060.
                    if (txfl.ID != Btmflr.ID && (Math.Abs((txfl.LevelB + txfl.Height) - Btmflr.LevelB)) < 50)
                    {
                        Topflr = tfl;
                        break;
                    }
                }
                // LevelB is in millimetres and Revit's internal unit is feet, hence the division
                // by 304.8; a base of 3000 gives a level at about 9.843 ft. A level is created for
                // every floor, even when two floors share an elevation.
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(m_Cmd.Doc, (double)Topflr.LevelB / 304.8);//创建下层楼面标高，构件高度以上层楼层标高为准
                try
                {
                    // Names follow the elevation, so LevelB 3000 gives "标高3000". If that name
                    // already exists the assignment throws, the exception is swallowed, and the
                    // level keeps the name Revit gave it.
                    lev.Name = "标高" + Topflr.LevelB.ToString();
                }
                catch
                {
                    //标高名称重复异常
                }
                // Keyed by floor ID, so each floor maps to the level at its own base.
                msd.m_DownLev.Add(Btmflr.ID, lev);
            }
        }

        //遍历楼梯数据
        public void ErgodicStairsData(Mdl_Floor yflr, Hi_CrsMidStairData msd)
        {
            // Builds stair records for every segment whose StdFlrID equals this floor's standard
            // floor. Segments with fewer than four corners after cleanup, precast-flagged segments
            // and unknown type codes add nothing to msd.
            int nstdflr = yflr.StdFlrID;
            foreach (Mdl_StairSeg yStairSeg in m_dbModel.m_StairSeg)
            {
                if (yStairSeg.StdFlrID == nstdflr)
                {
                    // If no definition has the segment's SectionID, the default-constructed
                    // definition stays in use, with all its Col values at their defaults.
                    Mdl_StairDef yStairDef = new Mdl_StairDef();
                    foreach (Mdl_StairDef ystd in m_dbModel.m_StairDef)
                    {
                        if (ystd.ID == yStairSeg.SectionID)
                        {
                            yStairDef = ystd;
                            break;
                        }
                    }
                    // The slab is matched by SlabID in the same way. Without a match, a default
                    // Mdl_Slab is what gets parsed below.
                    Mdl_Slab yslab = new Mdl_Slab();

                    foreach (Mdl_Slab sl in m_dbModel.m_Slab)
                    {
                        if (sl.ID == yStairSeg.SlabID)
                        {
                            yslab = sl;
                            break;
                        }
                    }

                    Sr_StairSeg rStSeg = new Sr_StairSeg();
                    rStSeg.nStairID = yStairSeg.SectionID;
                    rStSeg.nFlr = yflr.No;
                    rStSeg.nFlrID = yflr.ID;
                    // The floor below is the one whose top lies within 50 of this floor's base.
                    // The loop does not break, so with several matches the last one wins; with
                    // none, nFlrDownID keeps its default.
                    foreach(Mdl_Floor fl in m_dbModel.m_Floor)
                    {
                        if (Math.Abs((fl.LevelB + fl.Height) - yflr.LevelB) < 50)
                        {
                            rStSeg.nFlrDownID = fl.ID;
                        }
                    }
                    
                   
                    rStSeg.nFirRisHeight = yStairDef.Col52;
                    // Vertex coordinates are parsed from strings. The loop below indexes Y and Z
                    // by X's count, so the three lists are expected to be the same length.
                    List<float> LVertexX = ResolveString<float>(yslab.VertexX);
                    List<float> LVertexY = ResolveString<float>(yslab.VertexY);
                    List<float> LVertexZ = ResolveString<float>(yslab.VertexZ);
                    List<Mi_GeoPoint> roompt = new List<Mi_GeoPoint>();
                    List<Mi_GeoPoint> roompt2 = new List<Mi_GeoPoint>();
                    for (int i = 0; i < LVertexX.Count; i++)
                    {
                        // Each coordinate is rounded to a whole number before the coordinate
                        // change. The stored corner is the transformed point and is not rounded
                        // again afterwards.
                        Mi_GeoPoint pt = new Mi_GeoPoint(AboutVal(LVertexX[i]), AboutVal(LVertexY[i]), AboutVal(LVertexZ[i]));
                        GeoPoint pt2 = new GeoPoint(pt.X(), pt.Y(), pt.Z());
                        // ChangeJdCoord works on a GeoPoint, so the point is converted to one and
                        // back.
                        ChangeJdCoord(ref pt2);
                        pt = new Mi_GeoPoint(pt2.x, pt2.y, pt2.z);
                        roompt2.Add(pt);
                    }
                    // Edits roompt2 in place, rebuilding it from the purged outline, so the corner
                    // count can drop here.
                    RemoveMidPt(roompt2);
                    //根据板轮廓点方向，修改点方向
                    if (roompt2.Count >= 4)
                    {
                        // Fewer than four corners skips the segment entirely, because the stair
                        // types below read roompt[0] to roompt[3].
                        Mi_GeoPoint Ptemp = new Mi_GeoPoint();
                        // StartNode is 1-based. Counter-clockwise segments keep their order,
                        // rotated to begin at StartNode: with 4 corners and StartNode 3, the
                        // indices come out 2, 3, 0, 1.
                        if (yStairSeg.AntiClockwise == 1)
                        {
                            for (int i = 0; i < roompt2.Count(); i++)
                            {
                                if (yStairSeg.StartNode + i <= roompt2.Count())
                                {
                                    Ptemp = roompt2[yStairSeg.StartNode + i - 1];
                                    roompt.Add(Ptemp);
                                }
                                else
                                {
                                    // Past the end, the index wraps by subtracting the count:
                                    // StartNode 3 with i = 2 gives 3 + 2 − 1 − 4 = 0.
                                    Ptemp = roompt2[yStairSeg.StartNode + i - 1 - roompt2.Count()];
                                    roompt.Add(Ptemp);
                                }
                            }
                        }
                        else
                        {
                            // Other segments take the corners in reverse order, still starting at
                            // StartNode. With 4 corners and StartNode 2, i = 3, 2, 1, 0 give
                            // indices 1, 0, 3, 2.
                            for (int i = roompt2.Count() - 1; i >= 0; i--)
                            {
                                if (yStairSeg.StartNode + i - roompt2.Count() >= 0)
                                {
                                    Ptemp = roompt2[i + yStairSeg.StartNode - roompt2.Count()];
                                    roompt.Add(Ptemp);
                                }
                                else
                                {
                                    // A negative wrapped index is corrected by adding back the
                                    // count: i = 1 with StartNode 2 gives 1 + 2 = 3.
                                    Ptemp = roompt2[i + yStairSeg.StartNode];
                                    roompt.Add(Ptemp);
                                }
                            }
                        }
                        // The tread list is created here for every segment. Each case below
                        // creates its own landing list, and only the cases that add beams create
                        // beam and column lists, before the helpers append to them.
                        rStSeg.LStPartPos = new List<Sr_StairStep>();
                        // Precast segments whose definition has Col61 equal to 1 get no parts and
                        // are never added to msd.m_StairSeg.
                        if ((m_IsCovPc == true && yStairDef.Col61 == 1) == false)
                        {
                            //根据楼梯类型，生成构件数据
                            Mi_GeoCurve geoline = new Mi_GeoLine(roompt[0], roompt[roompt.Count() - 1]);
                            // Length of the start edge, from roompt[0] to the last corner, where
                            // the first flight begins.
                            double rompt0to3 = roompt[0].GeoDistance2D(roompt[roompt.Count() - 1]);

                            Mi_GeoCurve tempGeoline = new Mi_GeoLine(roompt[1], roompt[2]);
   
                            // The distance passed is Col21 minus the edge length, e.g. 1150 − 2400
                            // = −1250 for a 2400 edge. A negative distance trims the line, and the
                            // returned point replaces pt2, so the start line is sized from Col21
                            // rather than the full edge.
                            Mi_GeoPoint marginpt = geoline.GeoExtendDisByCurve(yStairDef.Col21 - rompt0to3, false);//移动pt0的位置
                            geoline.pt2 = marginpt;
                            // Unit vector along the first side, from roompt[0] to roompt[1]. Every
                            // flight and landing below is laid out along it or along its reverse.
                            Mi_GeoPoint vec = new Mi_GeoPoint(roompt[1] - roompt[0]);
                            Mi_GeoPoint vecdis = new Mi_GeoPoint();
                            vec.GeoNormalize();
                            // The start line is shifted by Col3 along the run before the first
                            // part is placed.
                            vecdis = vec * yStairDef.Col3;
                            // Base for part numbers: floor 3, segment 2 gives 3002000. Each part
                            // adds 1, so one segment's numbers stay inside its block of 1000 while
                            // fewer than 1000 are used.
                            int SlaGUID = rStSeg.nFlr * 1000000 + yStairSeg.No * 1000;
                            Mi_GeoPoint orgin = new Mi_GeoPoint(0, 0, 0);
                            rStSeg.angle = vec.GeoDegre2D(orgin);
                            geoline.CreateOffset(vecdis);
                            // These two points are the start line of the first flight after the
                            // trim and the shift.
                            Mi_GeoPoint pt1 = new Mi_GeoPoint(geoline.pt1);
                            Mi_GeoPoint pt2 = new Mi_GeoPoint(geoline.pt2);
                            // Run length left from the shifted start to roompt[1]. Example: deldis
                            // 4000 with Col6 200, Col23 0, Col24 1200 and Col25 0 leaves deldis2 =
                            // 2600 for the two tread parts.
                            double deldis = pt1.GeoDistance2D(roompt[1]);
                            //坡度上楼梯踏步对应的水平宽度(6:实际楼梯梯段厚度)
                            double deldis2 = deldis - yStairDef.Col6 - yStairDef.Col23 - yStairDef.Col24 - yStairDef.Col25;
                            // The order must match readStairRunData's LSPartData indices 0 to 8.
                            // The last entry is the flight number, 1 for the first flight.
                            List<int> LSPartData = new List<int>();
                            LSPartData.Add(yStairDef.Col20);//col20板厚
                            LSPartData.Add(yStairDef.Col21);//col21踏步内共用边
                            LSPartData.Add(yStairDef.Col22);//col22面层厚度
                            LSPartData.Add(yStairDef.Col23);//col23梯梁上部平台
                            LSPartData.Add(yStairDef.Col24);//col24梯段中间平台宽度
                            LSPartData.Add(yStairDef.Col25);//col25踏步下部平台
                            LSPartData.Add(yStairDef.Col26);//col26踏步数1
                            LSPartData.Add(yStairDef.Col27);//col27踏步数2
                            LSPartData.Add(1);//指定跑数

                            // Col2 selects the stair type. A code other than 10, 20, 21, 22, 24,
                            // 30 or 40 matches no case, and the segment is not added.
                            switch (yStairDef.Col2)
                            {
                                case 10:

                                    rStSeg.eStairType = EN_STAIRTYPE.SINGLE_RUN_STAIRS;
                                    // Only the single-flight case also subtracts Col56 from the
                                    // tread length.
                                    deldis2 = deldis2 - yStairDef.Col56;
                                    // Tread length is split in proportion to step counts. Example:
                                    // deldis2 2600 with Col26 8 and Col27 5 gives 2600 / 13 × 8 =
                                    // 1600 for the first part and 1000 for the second.
                                    double maxpartlen = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double minpartlen = deldis2 - maxpartlen;
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27;

                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();
                                    // A single flight with flight number 1 and no riser offset, so
                                    // its landings count risers from zero.
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen, minpartlen, vec, ref SlaGUID);
                                    // Key = stair ID × 1000 + floor number × 10 + segment number;
                                    // stair 5, floor 3, segment 2 give 5032. Keys stay distinct
                                    // only while segment numbers are below 10 and floor number ×
                                    // 10 + segment number stays below 1000.
                                    int key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;
                                case 20:
                                    rStSeg.eStairType = EN_STAIRTYPE.DOUBLE_RUN_STAIRS;
                                    // Riser total of both flights. The first flight's own count is
                                    // kept separately to offset the riser numbering of the second
                                    // flight.
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35;
  
                                    int firstStair_nRiserCount = yStairDef.Col26 + yStairDef.Col27;
                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();
                                    rStSeg.LStairBeam = new List<Sr_StairBeam>();
                                    rStSeg.LStairColumn = new List<Sr_StairColumn>();
                                    double maxpartlen1 = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double minpartlen1 = deldis2 - maxpartlen1;
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen1, minpartlen1, vec, ref SlaGUID);

                                    // Side lines run from the start edge toward the far edge.
                                    // Trimming each by Col6 gives the two beam ends, Col6 short of
                                    // the far side.
                                    Mi_GeoCurve offPtL = new Mi_GeoLine(roompt[0], roompt[1]);
                                    Mi_GeoCurve offPtR = new Mi_GeoLine(roompt[3], roompt[2]);
                                    Mi_GeoPoint newPL = offPtL.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    Mi_GeoPoint newPR = offPtR.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    // One number is shared by the beam, the landing laid on it and
                                    // any columns, which links them.
                                    SlaGUID++;
                                    AddStairBeamInfo(rStSeg, newPL, newPR, yStairDef.Col9, yStairDef.Col8, SlaGUID);
                                    // Copies are passed because AddStairPartSlab moves its ref
                                    // points to the far edge. newPL and newPR are still needed as
                                    // beam ends, column positions and the start of the next
                                    // flight.
                                    Mi_GeoPoint slabpt1 = new Mi_GeoPoint(newPL);
                                    Mi_GeoPoint slabpt2 = new Mi_GeoPoint(newPR);
                                    // Adds a landing Col6 deep from the beam line toward the far
                                    // edge, marked as carrying a beam, with depth Col7 and Col20
                                    // as its last argument. Its riser count is the first flight's
                                    // total.
                                    AddStairPartSlab(rStSeg, ref slabpt1, ref slabpt2, vec * yStairDef.Col6, firstStair_nRiserCount, true, true, SlaGUID, yStairDef.Col7, yStairDef.Col20);
                                    if(yStairDef.Col4==1)//中间休息平台处需加构造柱
                                    {
                                        // bExStairColu records that this segment has columns. Each
                                        // column takes Col8 as its section height and the
                                        // landing's number.
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL, yStairDef.Col8, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR, yStairDef.Col8, SlaGUID);
                                    }
                                    // The second flight ends at newPR and starts at the point
                                    // returned from trimming the newPL–newPR line by Col29.
                                    pt2 = newPR;
                                    Mi_GeoCurve geoline2nd = new Mi_GeoLine(newPL, newPR);
                                    pt1 = geoline2nd.GeoExtendDisByCurve(-yStairDef.Col29, false);

                                    // Flipping the direction makes the second flight run back
                                    // toward the start edge.
                                    vec = vec * (-1);
                                    // The second flight's tread length uses its own landings,
                                    // Col31 to Col33, but the same beam depth Col6.
                                    deldis2 = deldis - yStairDef.Col6 - yStairDef.Col31 - yStairDef.Col32 - yStairDef.Col33;
                                    maxpartlen1 = deldis2 / (yStairDef.Col34 + yStairDef.Col35) * yStairDef.Col34;
                                    minpartlen1 = deldis2 - maxpartlen1;
                                    // LSPartData is reused for the second flight: cleared, then
                                    // refilled from Col28 to Col35 with flight number 2.
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col28);//板厚
                                    LSPartData.Add(yStairDef.Col29);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col30);//面层厚度
                                    LSPartData.Add(yStairDef.Col31);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col32);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col33);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col34);//踏步数1
                                    LSPartData.Add(yStairDef.Col35);//踏步数2
                                    LSPartData.Add(2);
                                    // Passing the first flight's riser count makes the second
                                    // flight's landings count on from it. Example: with 13 before
                                    // and Col34 7, its middle landing gets 20.
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen1, minpartlen1, vec, ref SlaGUID, firstStair_nRiserCount);
                                    key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;
                                case 21:
                                    rStSeg.eStairType = EN_STAIRTYPE.DOUBLE_MID_UP_STAIRS;
                  
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35;
                               
                                    
                                    int firstStair_nRiserCount1 = yStairDef.Col26 + yStairDef.Col27;
                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();
                                    rStSeg.LStairBeam = new List<Sr_StairBeam>();
                                    rStSeg.LStairColumn = new List<Sr_StairColumn>();
                                    // The first flight here is centred on the start edge
                                    // roompt[0]–roompt[3], shifted by Col3.
                                    Mi_GeoCurve offsetC = new Mi_GeoLine(roompt[0], roompt[3]);
                                    offsetC.CreateOffset(vecdis);
                                    // offlen1 is what is left of that line after Col21 and two
                                    // Col29 widths; trimming half of it from each end leaves a
                                    // centred flight Col21 wide.
                                    double offlen1 = offsetC.pt1.GeoDistance2D(offsetC.pt2) - yStairDef.Col21 - yStairDef.Col29 * 2;
                                    // Example: a 3600 line with Col21 1200 and Col29 1100 leaves
                                    // offlen1 200, so 1100 + 100 = 1200 is trimmed from each end.
                                    pt2 = offsetC.GeoExtendDisByCurve(-yStairDef.Col29 - offlen1 / 2, false);
                                    offsetC.Reverse();
                                    pt1 = offsetC.GeoExtendDisByCurve(-yStairDef.Col29 - offlen1 / 2, false);
                                    // These tread lengths reuse deldis2, which was computed from
                                    // the first-flight landings Col23 to Col25.
                                    double maxpartlen2 = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double minpartlen2 = deldis2 - maxpartlen2;
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen2, minpartlen2, vec, ref SlaGUID);

                                    Mi_GeoCurve offPtL1 = new Mi_GeoLine(roompt[0], roompt[1]);
                                    Mi_GeoCurve offPtR1 = new Mi_GeoLine(roompt[3], roompt[2]);
                                    Mi_GeoPoint newPL1 = offPtL1.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    Mi_GeoPoint newPR1 = offPtR1.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    SlaGUID++;
                                    AddStairBeamInfo(rStSeg, newPL1, newPR1, yStairDef.Col9, yStairDef.Col8, SlaGUID);
                                    Mi_GeoPoint slabpt11 = new Mi_GeoPoint(newPL1);
                                    Mi_GeoPoint slabpt21 = new Mi_GeoPoint(newPR1);
                                    AddStairPartSlab(rStSeg, ref slabpt11, ref slabpt21, vec * yStairDef.Col6, firstStair_nRiserCount1, true, true, SlaGUID, yStairDef.Col7, yStairDef.Col20);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL1, yStairDef.Col8, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR1, yStairDef.Col8, SlaGUID);
                                    }
                                    pt2 = newPR1;
                                    Mi_GeoCurve geoline2nd2 = new Mi_GeoLine(newPL1, newPR1);
                                    pt1 = geoline2nd2.GeoExtendDisByCurve(-yStairDef.Col29, false);

                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col6 - yStairDef.Col31 - yStairDef.Col32 - yStairDef.Col33;
                                    maxpartlen2 = deldis2 / (yStairDef.Col34 + yStairDef.Col35) * yStairDef.Col34;
                                    minpartlen2 = deldis2 - maxpartlen2;
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col28);//板厚
                                    LSPartData.Add(yStairDef.Col29);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col30);//面层厚度
                                    LSPartData.Add(yStairDef.Col31);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col32);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col33);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col34);//踏步数1
                                    LSPartData.Add(yStairDef.Col35);//踏步数2
                                    LSPartData.Add(2);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen2, minpartlen2, vec, ref SlaGUID, firstStair_nRiserCount1);
                                    // The second return flight mirrors the first. It ends at
                                    // newPL1 and starts Col29 in from the newPR1 side, with the
                                    // same part data, lengths, direction and riser offset.
                                    pt2 = newPL1;
                                    Mi_GeoCurve geoline2nd3 = new Mi_GeoLine(newPR1, newPL1);
                                    pt1 = geoline2nd3.GeoExtendDisByCurve(-yStairDef.Col29, false);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen2, minpartlen2, vec, ref SlaGUID, firstStair_nRiserCount1);



                                    key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;

                                case 22:
                                    rStSeg.eStairType = EN_STAIRTYPE.CROSS_RUN_STAIRS;
                                    // The riser total counts only Col26 and Col27, although two
                                    // flights are laid out with the same part data.
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27;

                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();

                                    double maxpartlen3 = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double minpartlen3 = deldis2 - maxpartlen3;
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen3, minpartlen3, vec, ref SlaGUID);

                                    // The second flight starts from the side roompt[1]–roompt[2].
                                    // pt2 comes from trimming that side by Col29, and after
                                    // Reverse pt1 is taken from the line's first point.
                                    pt2 = tempGeoline.GeoExtendDisByCurve(-yStairDef.Col29, false);
                                    tempGeoline.Reverse();
                                    vec = vec * (-1);
                                    pt1 = tempGeoline.pt1;

                                    // No riser offset is passed, so this flight's landings also
                                    // count from zero. No beam or column is added for this type.
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen3, minpartlen3, vec, ref SlaGUID);

                                    key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;

                                case 24:
                                    rStSeg.eStairType = EN_STAIRTYPE.DOUBLE_SIDE_UP_STIARS;//双跑楼梯(首梯段侧行上部)
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35;
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35;
                                    int firstStair_nRiserCount2 = yStairDef.Col26 + yStairDef.Col27;
                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();
                                    rStSeg.LStairBeam = new List<Sr_StairBeam>();
                                    rStSeg.LStairColumn = new List<Sr_StairColumn>();
                                    // Two first flights sit at opposite ends of the start edge.
                                    // This one uses roompt[0]→roompt[3] shifted by Col3.
                                    Mi_GeoCurve offsetC1 = new Mi_GeoLine(roompt[0], roompt[3]);
                                    offsetC1.CreateOffset(vecdis);
                                    pt2 = offsetC1.GeoExtendDisByCurve(0, false);
                                    offsetC1.Reverse();
                                    // pt1 comes from extending the reversed line by Col21 minus
                                    // its length, so the flight's width is set from Col21.
                                    pt1 = offsetC1.GeoExtendDisByCurve(yStairDef.Col21 - offsetC1.pt1.GeoDistance2D(offsetC1.pt2), false);
                                    // The names are swapped here, but the value passed first is
                                    // still the Col26 share, as in the other cases.
                                    double minpartlen4 = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double maxpartlen4 = deldis2 - minpartlen4;

                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, minpartlen4, maxpartlen4, vec, ref SlaGUID);
                                    //首梯段侧行下部
                                    offsetC1 = new Mi_GeoLine(roompt[3], roompt[0]);
                                    // The other side flight repeats this on the reversed edge
                                    // roompt[3]→roompt[0], with the same lengths and no riser
                                    // offset.
                                    offsetC1.CreateOffset(vecdis);
                                    pt2 = offsetC1.GeoExtendDisByCurve(0, false);
                                    offsetC1.Reverse();
                                    pt1 = offsetC1.GeoExtendDisByCurve(yStairDef.Col21 - offsetC1.pt1.GeoDistance2D(offsetC1.pt2), false);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, minpartlen4, maxpartlen4, vec, ref SlaGUID);

                                    // Here the number is advanced before the beam points are
                                    // computed. The beam, landing and columns still share it, as
                                    // in the other cases.
                                    SlaGUID++;
                                    Mi_GeoCurve offPtL2 = new Mi_GeoLine(roompt[0], roompt[1]);
                                    Mi_GeoCurve offPtR2 = new Mi_GeoLine(roompt[3], roompt[2]);
                                    Mi_GeoPoint newPL2 = offPtL2.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    Mi_GeoPoint newPR2 = offPtR2.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    AddStairBeamInfo(rStSeg, newPL2, newPR2, yStairDef.Col9, yStairDef.Col8, SlaGUID);
                                    Mi_GeoPoint slabpt12 = new Mi_GeoPoint(newPL2);
                                    Mi_GeoPoint slabpt22 = new Mi_GeoPoint(newPR2);
                                    AddStairPartSlab(rStSeg, ref slabpt12, ref slabpt22, vec * yStairDef.Col6, firstStair_nRiserCount2, true, true, SlaGUID, yStairDef.Col7, yStairDef.Col20);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL2, yStairDef.Col8, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR2, yStairDef.Col8, SlaGUID);
                                    }

                                    //修改参数值
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col28);//板厚
                                    LSPartData.Add(yStairDef.Col29);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col30);//面层厚度
                                    LSPartData.Add(yStairDef.Col31);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col32);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col33);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col34);//踏步数1
                                    LSPartData.Add(yStairDef.Col35);//踏步数2
                                    LSPartData.Add(2);

                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col6 - yStairDef.Col31 - yStairDef.Col32 - yStairDef.Col33;
                                    Mi_GeoCurve tempGeoLine11 = new Mi_GeoLine(newPL2, newPR2);
                                    // offsetC1 now holds the shifted, reversed second side line.
                                    // Example: a 3600 line with Col21 1100 and Col29 1200 leaves
                                    // tempLen 200. Trimming 1100 + 100 from each end of
                                    // newPL2–newPR2 then leaves a centred 1200, the return
                                    // flight's Col29 width.
                                    double tempLen = offsetC1.pt1.GeoDistance2D(offsetC1.pt2) - yStairDef.Col29 - yStairDef.Col21 * 2;
                                    pt1 = tempGeoLine11.GeoExtendDisByCurve(-yStairDef.Col21 - tempLen / 2, false);
                                    tempGeoLine11.Reverse();
                                    pt2 = tempGeoLine11.GeoExtendDisByCurve(-yStairDef.Col21 - tempLen / 2, false);
                                    maxpartlen4 = deldis2 / (yStairDef.Col34 + yStairDef.Col35) * yStairDef.Col34;
                                    minpartlen4 = deldis2 - maxpartlen4;
                                    // The return flight counts risers on from one side flight's
                                    // total (Col26 + Col27), not from both side flights.
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen4, minpartlen4, vec, ref SlaGUID, firstStair_nRiserCount2);


                                    key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;
                                case 30:
                                    rStSeg.eStairType = EN_STAIRTYPE.THREE_RUN_STAIRS;
                                    // Riser total of three flights. firstStair_nRiserCount3 is
                                    // later raised to the first two flights' total for the third
                                    // flight.
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35 + yStairDef.Col42 + yStairDef.Col43;

                                    int firstStair_nRiserCount3 = yStairDef.Col26 + yStairDef.Col27;
                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();
                                    rStSeg.LStairBeam = new List<Sr_StairBeam>();
                                    rStSeg.LStairColumn = new List<Sr_StairColumn>();

                             
                                    double maxpartlen5 = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double minpartlen5 = deldis2 - maxpartlen5;
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen5, minpartlen5, vec, ref SlaGUID);

                                    Mi_GeoCurve offPtL3 = new Mi_GeoLine(roompt[0], roompt[1]);
                                    Mi_GeoCurve offPtR3 = new Mi_GeoLine(roompt[3], roompt[2]);
                                    Mi_GeoPoint newPL3 = offPtL3.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    Mi_GeoPoint newPR3 = offPtR3.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    SlaGUID++;
                                    AddStairBeamInfo(rStSeg, newPL3, newPR3, yStairDef.Col9, yStairDef.Col8, SlaGUID);
                                    Mi_GeoPoint slabpt13 = new Mi_GeoPoint(newPL3);
                                    Mi_GeoPoint slabpt23 = new Mi_GeoPoint(newPR3);
                                    AddStairPartSlab(rStSeg, ref slabpt13, ref slabpt23, vec * yStairDef.Col6, firstStair_nRiserCount3, true, true, SlaGUID, yStairDef.Col7, yStairDef.Col20);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL3, yStairDef.Col8, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR3, yStairDef.Col8, SlaGUID);
                                    }
                                    pt2 = newPR3;
                                    Mi_GeoCurve geoline2nd4 = new Mi_GeoLine(newPL3, newPR3);
                                    pt1 = geoline2nd4.GeoExtendDisByCurve(-yStairDef.Col29, false);

                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col6 - yStairDef.Col31 - yStairDef.Col32 - yStairDef.Col33;
                                    maxpartlen5 = deldis2 / (yStairDef.Col34 + yStairDef.Col35) * yStairDef.Col34;
                                    minpartlen5 = deldis2 - maxpartlen5;
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col28);//板厚
                                    LSPartData.Add(yStairDef.Col29);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col30);//面层厚度
                                    LSPartData.Add(yStairDef.Col31);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col32);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col33);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col34);//踏步数1
                                    LSPartData.Add(yStairDef.Col35);//踏步数2
                                    LSPartData.Add(2);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen5, minpartlen5, vec, ref SlaGUID, firstStair_nRiserCount3);
                            
                                    // The second landing sits at the start side. Its sides are
                                    // taken from roompt[2]→roompt[3] and roompt[1]→roompt[0] and
                                    // trimmed by Col11, its beam depth.
                                    Mi_GeoCurve offPtL32=new Mi_GeoLine(roompt[2],roompt[3]);
                                    Mi_GeoCurve offPtR32=new Mi_GeoLine(roompt[1],roompt[0]);
                                    Mi_GeoPoint newPL32 = offPtL32.GeoExtendDisByCurve(-yStairDef.Col11, false);
                                    Mi_GeoPoint newPR32 = offPtR32.GeoExtendDisByCurve(-yStairDef.Col11, false);
                                    // Risers before this landing are the first two flights' total,
                                    // which also becomes the third flight's offset.
                                    firstStair_nRiserCount3 = yStairDef.Col26 + yStairDef.Col27+yStairDef.Col34+yStairDef.Col35;
                                    SlaGUID++;
                                    // This beam and its columns use Col14 and Col13. The landing
                                    // takes depth Col12, with Col28 as its last argument.
                                    AddStairBeamInfo(rStSeg, newPL32, newPR32, yStairDef.Col14, yStairDef.Col13, SlaGUID);
                                    Mi_GeoPoint slabpt132 = new Mi_GeoPoint(newPL32);
                                    Mi_GeoPoint slabpt232 = new Mi_GeoPoint(newPR32);
                                    // vec has been flipped once, so this landing extends Col11
                                    // from the beam line back toward the start side.
                                    AddStairPartSlab(rStSeg, ref slabpt132, ref slabpt232, vec * yStairDef.Col11, firstStair_nRiserCount3, true, true, SlaGUID, yStairDef.Col12, yStairDef.Col28);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL32, yStairDef.Col13, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR32, yStairDef.Col13, SlaGUID);
                                    }
                                    pt2 = newPR32;
                                    Mi_GeoCurve geoline2nd42 = new Mi_GeoLine(newPL32, newPR32);
                                    pt1 = geoline2nd42.GeoExtendDisByCurve(-yStairDef.Col37, false);

                                    // The third flight turns back to the original direction. It
                                    // uses a Col37 trim, landings Col39 to Col41, steps Col42 and
                                    // Col43, and flight number 3.
                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col11 - yStairDef.Col39 - yStairDef.Col40 - yStairDef.Col41;
                                    maxpartlen5 = deldis2 / (yStairDef.Col42 + yStairDef.Col43) * yStairDef.Col42;
                                    minpartlen5 = deldis2 - maxpartlen5;
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col36);//板厚
                                    LSPartData.Add(yStairDef.Col37);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col38);//面层厚度
                                    LSPartData.Add(yStairDef.Col39);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col40);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col41);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col42);//踏步数1
                                    LSPartData.Add(yStairDef.Col43);//踏步数2
                                    LSPartData.Add(3);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen5, minpartlen5, vec, ref SlaGUID, firstStair_nRiserCount3);
                                
                                    key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;
                                case 40:
                                    rStSeg.eStairType = EN_STAIRTYPE.FOUR_RUN_STAIRS;
                                    // Riser total of four flights. The first three follow the
                                    // three-flight layout; a third landing and a fourth flight are
                                    // then added.
                                    rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35 + yStairDef.Col42 + yStairDef.Col43
                                        +yStairDef.Col50 + yStairDef.Col51;

                                    int firstStair_nRiserCount4 = yStairDef.Col26 + yStairDef.Col27;
                                    rStSeg.LStSlabPos = new List<Sr_StairLanding>();
                                    rStSeg.LStairBeam = new List<Sr_StairBeam>();
                                    rStSeg.LStairColumn = new List<Sr_StairColumn>();


                                    double maxpartlen6 = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
                                    double minpartlen6 = deldis2 - maxpartlen6;
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen6, minpartlen6, vec, ref SlaGUID);

                                    Mi_GeoCurve offPtL4 = new Mi_GeoLine(roompt[0], roompt[1]);
                                    Mi_GeoCurve offPtR4 = new Mi_GeoLine(roompt[3], roompt[2]);
                                    Mi_GeoPoint newPL4 = offPtL4.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    Mi_GeoPoint newPR4 = offPtR4.GeoExtendDisByCurve(-yStairDef.Col6, false);
                                    SlaGUID++;
                                    AddStairBeamInfo(rStSeg, newPL4, newPR4, yStairDef.Col9, yStairDef.Col8, SlaGUID);
                                    Mi_GeoPoint slabpt14 = new Mi_GeoPoint(newPL4);
                                    Mi_GeoPoint slabpt24 = new Mi_GeoPoint(newPR4);
                                    AddStairPartSlab(rStSeg, ref slabpt14, ref slabpt24, vec * yStairDef.Col6, firstStair_nRiserCount4, true, true, SlaGUID, yStairDef.Col7, yStairDef.Col20);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL4, yStairDef.Col8, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR4, yStairDef.Col8, SlaGUID);
                                    }
                                    pt2 = newPR4;
                                    Mi_GeoCurve geoline2nd5 = new Mi_GeoLine(newPL4, newPR4);
                                    pt1 = geoline2nd5.GeoExtendDisByCurve(-yStairDef.Col29, false);

                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col6 - yStairDef.Col31 - yStairDef.Col32 - yStairDef.Col33;
                                    maxpartlen6 = deldis2 / (yStairDef.Col34 + yStairDef.Col35) * yStairDef.Col34;
                                    minpartlen6 = deldis2 - maxpartlen6;
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col28);//板厚
                                    LSPartData.Add(yStairDef.Col29);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col30);//面层厚度
                                    LSPartData.Add(yStairDef.Col31);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col32);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col33);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col34);//踏步数1
                                    LSPartData.Add(yStairDef.Col35);//踏步数2
                                    LSPartData.Add(2);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen6, minpartlen6, vec, ref SlaGUID, firstStair_nRiserCount4);

                                    Mi_GeoCurve offPtL42 = new Mi_GeoLine(roompt[2], roompt[3]);
                                    Mi_GeoCurve offPtR42 = new Mi_GeoLine(roompt[1], roompt[0]);
                                    Mi_GeoPoint newPL42 = offPtL42.GeoExtendDisByCurve(-yStairDef.Col11, false);
                                    Mi_GeoPoint newPR42 = offPtR42.GeoExtendDisByCurve(-yStairDef.Col11, false);
                                    firstStair_nRiserCount4 = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35;
                                    SlaGUID++;
                                    AddStairBeamInfo(rStSeg, newPL42, newPR42, yStairDef.Col14, yStairDef.Col13, SlaGUID);
                                    Mi_GeoPoint slabpt142 = new Mi_GeoPoint(newPL42);
                                    Mi_GeoPoint slabpt242 = new Mi_GeoPoint(newPR42);
                                    AddStairPartSlab(rStSeg, ref slabpt142, ref slabpt242, vec * yStairDef.Col11, firstStair_nRiserCount4, true, true, SlaGUID, yStairDef.Col12, yStairDef.Col28);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL42, yStairDef.Col13, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR42, yStairDef.Col13, SlaGUID);
                                    }
                                    pt2 = newPR42;
                                    Mi_GeoCurve geoline2nd52 = new Mi_GeoLine(newPL42, newPR42);
                                    pt1 = geoline2nd52.GeoExtendDisByCurve(-yStairDef.Col37, false);

                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col11 - yStairDef.Col39 - yStairDef.Col40 - yStairDef.Col41;
                                    maxpartlen6 = deldis2 / (yStairDef.Col42 + yStairDef.Col43) * yStairDef.Col42;
                                    minpartlen6 = deldis2 - maxpartlen6;
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col36);//板厚
                                    LSPartData.Add(yStairDef.Col37);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col38);//面层厚度
                                    LSPartData.Add(yStairDef.Col39);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col40);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col41);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col42);//踏步数1
                                    LSPartData.Add(yStairDef.Col43);//踏步数2
                                    LSPartData.Add(3);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen6, minpartlen6, vec, ref SlaGUID, firstStair_nRiserCount4);

                                    // The third landing returns to the far side, trimmed by Col16.
                                    // It uses beam sizes Col19 and Col18, depth Col17, and Col36
                                    // as its last argument.
                                    Mi_GeoCurve offPtL43 = new Mi_GeoLine(roompt[0], roompt[1]);
                                    Mi_GeoCurve offPtR43 = new Mi_GeoLine(roompt[3], roompt[2]);
                                    Mi_GeoPoint newPL43 = offPtL43.GeoExtendDisByCurve(-yStairDef.Col16, false);
                                    Mi_GeoPoint newPR43 = offPtR43.GeoExtendDisByCurve(-yStairDef.Col16, false);
                                    // Risers before the third landing are the first three flights'
                                    // total, which also offsets the fourth flight.
                                    firstStair_nRiserCount4 = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35 + yStairDef.Col42 + yStairDef.Col43;
                                    SlaGUID++;
                                    AddStairBeamInfo(rStSeg, newPL43, newPR43, yStairDef.Col19, yStairDef.Col18, SlaGUID);
                                    Mi_GeoPoint slabpt143 = new Mi_GeoPoint(newPL43);
                                    Mi_GeoPoint slabpt243 = new Mi_GeoPoint(newPR43);
                                    AddStairPartSlab(rStSeg, ref slabpt143, ref slabpt243, vec * yStairDef.Col16, firstStair_nRiserCount4, true, true, SlaGUID, yStairDef.Col17, yStairDef.Col36);
                                    if (yStairDef.Col4 == 1)//中间休息平台处需加构造柱
                                    {
                                        rStSeg.bExStairColu = true;
                                        AddStairColumnInfo(rStSeg, newPL43, yStairDef.Col18, SlaGUID);
                                        AddStairColumnInfo(rStSeg, newPR43, yStairDef.Col18, SlaGUID);
                                    }
                                    pt2 = newPR43;
                                    Mi_GeoCurve geoline2nd53 = new Mi_GeoLine(newPL43, newPR43);
                                    pt1 = geoline2nd53.GeoExtendDisByCurve(-yStairDef.Col45, false);

                                    // This third flip sends the fourth flight back toward the
                                    // start side. It uses a Col45 trim, landings Col47 to Col49,
                                    // steps Col50 and Col51, and flight number 4.
                                    vec = vec * (-1);
                                    deldis2 = deldis - yStairDef.Col16 - yStairDef.Col47 - yStairDef.Col48 - yStairDef.Col49;
                                    maxpartlen6 = deldis2 / (yStairDef.Col50 + yStairDef.Col51) * yStairDef.Col50;
                                    minpartlen6 = deldis2 - maxpartlen6;
                                    LSPartData.Clear();
                                    LSPartData.Add(yStairDef.Col44);//板厚
                                    LSPartData.Add(yStairDef.Col45);//踏步内共用边
                                    LSPartData.Add(yStairDef.Col46);//面层厚度
                                    LSPartData.Add(yStairDef.Col47);//梯梁上部平台
                                    LSPartData.Add(yStairDef.Col48);//梯段中间平台宽度
                                    LSPartData.Add(yStairDef.Col49);//踏步下部平台
                                    LSPartData.Add(yStairDef.Col50);//踏步数1
                                    LSPartData.Add(yStairDef.Col51);//踏步数2
                                    LSPartData.Add(4);
                                    readStairRunData(rStSeg, LSPartData, pt1, pt2, maxpartlen6, minpartlen6, vec, ref SlaGUID, firstStair_nRiserCount4);
                                    key = rStSeg.nStairID * 1000 + rStSeg.nFlr * 10 + yStairSeg.No;
                                    msd.m_StairSeg.Add(key, rStSeg);
                                    break;
                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// 根据梯段方向、位置、长度、宽度生成楼梯梯段及休息平台
        /// </summary>
        /// <param name="LSPartData">0板厚,1内共用边,2面层厚度,3梯梁上部平台,4梯段中间平台宽度,5踏步下部平台,6踏步数1,7踏步数2,8指定跑数</param>
        public void readStairRunData(Sr_StairSeg rStSeg,List<int> LSPartData, Mi_GeoPoint ptS1
            ,Mi_GeoPoint ptS2,double dTreadPart1,double dTreadPart2, Mi_GeoPoint dir,ref int nGUID,int nRaiser = 0  )
        {
            // Lays out one flight from the start line ptS1–ptS2 along dir, in this order: an
            // optional landing LSPartData[3] deep, the first tread part, a middle landing and
            // second tread part when LSPartData[4] is non-zero, then an optional landing
            // LSPartData[5] deep. ptS1 and ptS2 are not ref, so reassigning them leaves the
            // caller's variables unchanged. nGUID is ref, so the caller's counter advances by one
            // per part.
            if (LSPartData[3] != 0)
            {
                nGUID ++;
                // Landings here get a fixed depth of 300. LSPartData[0] goes in as the last
                // argument for every part.
                AddStairPartSlab(rStSeg, ref ptS1, ref ptS2, dir * LSPartData[3], nRaiser, true, false,
                                nGUID, 300, LSPartData[0]);
            }
            // The number is also advanced before tread parts, but tread records keep no number, so
            // those values go unused.
            nGUID ++;
            AddStairPartSlab(rStSeg, ref ptS1, ref ptS2, dir * dTreadPart1, LSPartData[6], false, false, nGUID,
                       LSPartData[2], LSPartData[0]);

            // Without a middle landing no second tread part is made, so dTreadPart2 and
            // LSPartData[7] produce nothing.
            if (LSPartData[4] != 0)
            {
                nGUID ++;
                // The riser count before the middle landing is the first part's steps plus
                // nRaiser, e.g. 8 + 13 = 21.
                AddStairPartSlab(rStSeg, ref ptS1, ref ptS2, dir * LSPartData[4],
                          LSPartData[6] + nRaiser, true, false,
                          nGUID, 300, LSPartData[0]);
                nGUID ++;
                // The second tread part has tread count 2.
                AddStairPartSlab(rStSeg, ref ptS1, ref ptS2, dir * dTreadPart2, LSPartData[7], false,
                          false, nGUID, LSPartData[2], LSPartData[0]);

            }
            if (LSPartData[5] != 0)
            {
                nGUID ++;
                // The lower landing follows all of this flight's steps plus the offset, e.g. 8 + 5
                // + 0 = 13.
                int nextpartnum = LSPartData[6] + LSPartData[7] + nRaiser;
                // For the third flight only, both points are pulled back against dir by half a
                // first-part tread. Example: 1600 over 8 steps is 200 per tread, so the landing
                // starts 100 earlier.
                if (LSPartData[8] == 3)
                {
                    ptS1 = ptS1 - dir * dTreadPart1 / (LSPartData[6] * 2);
                    ptS2 = ptS2 - dir * dTreadPart1 / (LSPartData[6] * 2);

                }
                AddStairPartSlab(rStSeg, ref ptS1, ref ptS2, dir * LSPartData[5],
                          nextpartnum, true, false,
                          nGUID, 300, LSPartData[0]);

            }

        }

        /// <summary>
        /// Builds one flight, its landings, a beam and optional columns from a definition lookup
        /// and the given corner list. It first resets the segment's beam, tread and landing lists.
        /// Landing numbers here are floor number × 1000 plus a local counter starting at 1. Only
        /// the Col26/Col27 flight is laid out, even when a double-run total is set at the end.
        /// </summary>
        public void readStairData(Hi_DbModelData dbModel,Mdl_StairSeg yStairSeg, Sr_StairSeg rStSeg, List<Mi_GeoPoint> roomPt)
        {
            rStSeg.LStairBeam = new List<Sr_StairBeam>();
            rStSeg.LStPartPos = new List<Sr_StairStep>();
            rStSeg.LStSlabPos = new List<Sr_StairLanding>();
            // The column list is recreated only when bExStairColu is already true.
            // AddStairColumnInfo below runs under the same flag.
            if (rStSeg.bExStairColu == true)
            {
                rStSeg.LStairColumn = new List<Sr_StairColumn>();
            }
            // As in ErgodicStairsData, a missing definition leaves default Col values.
            Mdl_StairDef yStairDef = new Mdl_StairDef();
            foreach (Mdl_StairDef ystd in dbModel.m_StairDef)
            {
                if (ystd.ID == yStairSeg.SectionID)
                {
                    yStairDef = ystd;
                    break;
                }
            }

            int key;
            int SlaGUID = 0;
            int nextpartnum = 0;
            //以第一条边方向为梯段方向
            Mi_GeoCurve geoline = new Mi_GeoLine(roomPt[0], roomPt[roomPt.Count() - 1]);
            // Length of the start edge. The next steps trim the start line from Col21 and shift it
            // by Col3, as in ErgodicStairsData.
            double cpml = geoline.pt1.GeoDistance2D(geoline.pt2);
            Mi_GeoCurve tempGeoline = new Mi_GeoLine(roomPt[1], roomPt[2]);
            Mi_GeoPoint marginpt = geoline.GeoExtendDisByCurve(yStairDef.Col21 - cpml, false);//移动pt0的位置
            geoline.pt2 = marginpt;
            Mi_GeoPoint vec = new Mi_GeoPoint(roomPt[1] - roomPt[0]);
            Mi_GeoPoint vecdis = new Mi_GeoPoint();
            vec.GeoNormalize();
            vecdis = vec * yStairDef.Col3;

            Mi_GeoCurve geoline1 = new Mi_GeoLine(roomPt[0], roomPt[1]);
            geoline.CreateOffset(vecdis);
            Mi_GeoPoint pt1 = new Mi_GeoPoint(geoline.pt1);
            Mi_GeoPoint pt2 = new Mi_GeoPoint(geoline.pt2);
            // The top landing gets riser count 0, because nextpartnum has not been set yet.
            if (yStairDef.Col23 != 0)
            {
                SlaGUID++;
                key = rStSeg.nFlr * 1000 + SlaGUID;
                AddStairPartSlab(rStSeg, ref pt1, ref pt2, vec * yStairDef.Col23, nextpartnum, true, false,
                                 key, yStairDef.Col22, yStairDef.Col20);
            }

            // Full length of the first side. deldis2 subtracts Col3, Col6, Col11 and the three
            // landing depths from it; e.g. 5000 − 300 − 200 − 200 − 0 − 1200 − 0 = 3100 for the
            // steps.
            double deldis = geoline1.pt1.GeoDistance2D(geoline1.pt2);
            //坡度上楼梯踏步对应的水平宽度(6:实际楼梯梯段厚度)
            double deldis2 = deldis - yStairDef.Col3 - yStairDef.Col6 - yStairDef.Col11 - yStairDef.Col23 - yStairDef.Col24 - yStairDef.Col25;
            // The first tread part gets the Col26 share. partlen is then reused as the remainder
            // for the second part.
            double partlen = deldis2 / (yStairDef.Col26 + yStairDef.Col27) * yStairDef.Col26;
            SlaGUID++;
            key = rStSeg.nFlr * 1000 + SlaGUID;
            //首梯段
            AddStairPartSlab(rStSeg, ref pt1, ref pt2, vec * partlen,
                             yStairDef.Col26,
                             false, false, key, yStairDef.Col22, yStairDef.Col20);
            if (yStairDef.Col24 != 0)
            {
                SlaGUID++;
                key = rStSeg.nFlr * 1000 + SlaGUID;
                // The middle landing's riser count is Col26, the number of steps before it.
                AddStairPartSlab(rStSeg, ref pt1, ref pt2, vec * yStairDef.Col24, yStairDef.Col26,
                                 true,
                                 false, key, yStairDef.Col22, yStairDef.Col20);
                SlaGUID++;
                partlen = deldis2 - partlen;
                key = rStSeg.nFlr * 1000 + SlaGUID;

                AddStairPartSlab(rStSeg, ref pt1, ref pt2, vec * partlen,
                                 yStairDef.Col27,
                                 false, false, key, yStairDef.Col22, yStairDef.Col20);
            }
            if (yStairDef.Col25 != 0)
            {
                SlaGUID++;
                key = rStSeg.nFlr * 1000 + SlaGUID;
                nextpartnum = yStairDef.Col26 + yStairDef.Col27;
                AddStairPartSlab(rStSeg, ref pt1, ref pt2, vec * yStairDef.Col25, nextpartnum, true,
                                 false, key, yStairDef.Col22, yStairDef.Col20);
            }

            //生成梯梁
            Mi_GeoPoint ps11 = new Mi_GeoPoint(pt1);
            // The beam runs from where the laid-out parts ended to the side roompt[1]–roompt[2],
            // shifted back by Col6 against the run; after Reverse, that line's first point is
            // used.
            Mi_GeoPoint vecNum = vec * (-1);
            tempGeoline.CreateOffset(vecNum * yStairDef.Col6);
            tempGeoline.Reverse();
            Mi_GeoPoint ps12 = tempGeoline.pt1;
            SlaGUID++;
            key = rStSeg.nFlr * 1000 + SlaGUID;
            AddStairBeamInfo(rStSeg, ps11, ps12, yStairDef.Col9, yStairDef.Col8, key);

            // Columns at both beam ends share the beam's key.
            if (rStSeg.bExStairColu)
            {
                AddStairColumnInfo(rStSeg, ps11, yStairDef.Col8, key);
                AddStairColumnInfo(rStSeg, ps12, yStairDef.Col8, key);
            }
            SlaGUID++;
            key = rStSeg.nFlr * 1000 + SlaGUID;
            nextpartnum = yStairDef.Col26 + yStairDef.Col27;
            // Final landing carrying the beam: Col6 deep, depth Col7, and following both step
            // counts.
            AddStairPartSlab(rStSeg, ref pt1, ref pt2, vec * yStairDef.Col6, nextpartnum, true,
                           true, key, yStairDef.Col7,
                           yStairDef.Col20);
            //双跑楼梯时更新踏步总数
            if (rStSeg.eStairType == EN_STAIRTYPE.DOUBLE_RUN_STAIRS)
            {
                rStSeg.nRiserCount = yStairDef.Col26 + yStairDef.Col27 + yStairDef.Col34 + yStairDef.Col35;
            }
        }

        /// <summary>
        /// Maps 0 to 4 onto STAIRSRUN_AT through STAIRSRUN_ET. Any other value, including a
        /// negative one, gives UNKNOWN.
        /// </summary>
        public EN_STAIRSRUNTYPE SetStairsRunType(int nNum)
        {
            EN_STAIRSRUNTYPE runType;
            if (nNum == 0)
            {
                runType = EN_STAIRSRUNTYPE.STAIRSRUN_AT;
            }
            else if (nNum == 1)
            {
                runType = EN_STAIRSRUNTYPE.STAIRSRUN_BT;
            }
            else if (nNum == 2)
            {
                runType = EN_STAIRSRUNTYPE.STAIRSRUN_CT;
            }
            else if (nNum == 3)
            {
                runType = EN_STAIRSRUNTYPE.STAIRSRUN_DT;
            }
            else if (nNum == 4)
            {
                runType = EN_STAIRSRUNTYPE.STAIRSRUN_ET;
            }
            else
            {
                runType = EN_STAIRSRUNTYPE.UNKNOWN;
            }
            return runType;
        }

        /// <summary>
        /// 通用模式楼板
        /// </summary>
        /// <param name="dir">向量</param>
        /// <param name="bStairSlab">梯段还是楼板</param>
        /// <param name="bExistBeam">是否存在梯梁</param>
        /// <param name="nLandGUID">序号</param>
        public void AddStairPartSlab(Sr_StairSeg rss, ref Mi_GeoPoint pt1, ref Mi_GeoPoint pt2, Mi_GeoPoint dir,
           int nRisers, bool bStairSlab, bool bExistBeam, int nLandGUID, int nDepth,int nStairRunType)
        {

            // Appends one rectangle pt1, pt2, pt2 + dir, pt1 + dir: a tread record in LStPartPos
            // when bStairSlab is false, otherwise a landing record in LStSlabPos. pt1 and pt2 are
            // then replaced by points built from the far corners. Example: pt1 (0,0), pt2 (1200,0)
            // and dir (0,1600) leave the next part starting on y = 1600. The target list must
            // already exist.
            Sr_StairStep ssp;
            if (!bStairSlab)
            {
                ssp = new Sr_StairStep();
                ssp.pt1 = pt1;
                ssp.pt2 = pt2;
                ssp.pt3 = pt2+dir;
                ssp.pt4 = pt1+dir;

                ssp.nStairCount = nRisers;
                ssp.nDepth = nDepth;
                // nStairRunType goes through SetStairsRunType, so any value outside 0 to 4 is
                // stored as UNKNOWN. Tread records keep no landing number and no beam flag.
                ssp.eStairRunType = SetStairsRunType(nStairRunType);
                rss.LStPartPos.Add(ssp);
                pt1 = new Mi_GeoPoint(ssp.pt4);
                pt2 =new Mi_GeoPoint(ssp.pt3);
            }

            else
            {
                Sr_StairLanding ssl = new Sr_StairLanding();
                ssl.pt1 = pt1;
                ssl.pt2 = pt2;
                ssl.pt3 = ssl.pt2+dir;
                ssl.pt4 = ssl.pt1+dir;
                // For a landing, the riser count is the number of risers before it. nLandGUID
                // links it to the beam or columns that carry the same number.
                ssl.nPreStairCounts = nRisers;
                ssl.bExistBeam = bExistBeam;
                ssl.nGUID = nLandGUID;
                ssl.nDepth = nDepth;
                rss.LStSlabPos.Add(ssl);
                pt1 = new Mi_GeoPoint(ssl.pt4);
                pt2 = new Mi_GeoPoint(ssl.pt3);
            }
        }
        /// <summary>
        /// Records a beam from pt1 to pt2 with the landing number it shares. Callers pass height
        /// then width, e.g. Col9 then Col8. LStairBeam must have been created beforehand.
        /// </summary>
        private void AddStairBeamInfo(Sr_StairSeg rss, Mi_GeoPoint pt1, Mi_GeoPoint pt2, int nBeamHeight,
                                        int nBeamWidth, int nLandingNub)
        {
            Sr_StairBeam tempSB = new Sr_StairBeam();
            tempSB.nLandingGUID = nLandingNub;
            tempSB.nHeight = nBeamHeight;
            tempSB.nWidth = nBeamWidth;
            tempSB.ptS = pt1;
            tempSB.ptE = pt2;
            rss.LStairBeam.Add(tempSB);
        }

        //增加梯梁构造柱信息
        private void AddStairColumnInfo(Sr_StairSeg rss, Mi_GeoPoint pt1, int nColSecHeight,int nLandingNumb)
        {
            // Records one column at pt1 with its section height and landing number. LStairColumn
            // must already exist.
            Sr_StairColumn tempSC = new Sr_StairColumn();
            tempSC.Location = pt1;
            tempSC.nSecHeight = nColSecHeight;
            tempSC.nLandingGuid = nLandingNumb;
            rss.LStairColumn.Add(tempSC);
        }

        /// <summary>
        /// 方法：(解析字符串)
        /// 功能：分割字符串为数组
        /// </summary>
        public List<T> ResolveString<T>(string strValue)
        {
            // Keeps the text after the first '=' and drops the final character, then splits on
            // commas: "A=1.5,2,3;" becomes 1.5, 2, 3. Convert.ChangeType uses the current culture,
            // and an item that cannot convert throws. With no '=', IndexOf returns -1 and the
            // whole text except its last character is used.
            strValue = strValue.Substring(strValue.IndexOf('=') + 1, strValue.Length - strValue.IndexOf('=') - 2);
            string[] strArray = strValue.Split(',');
            T[] tArray = Array.ConvertAll(strArray, s => (T)Convert.ChangeType(s, typeof(T)));
            List<T> tList = new List<T>(tArray);
            return tList;
        }

        /// <summary>
        /// 四舍五入
        /// </summary>
        public int AboutVal(double dval)
        {
            // Rounds half away from zero, since the int cast truncates toward zero: 2.5 gives 3,
            // 2.4 gives 2, −2.5 gives −3.
            if (dval >= 0)
                return (int)(dval + 0.5);
            else
                return (int)(dval - 0.5);
        }
        //去掉多点
        public void RemoveMidPt(List<Mi_GeoPoint> roompt)
        {
            // Closes the outline into line segments, each point i to i + 1 and the last back to
            // the first. It then purges the polycurve with Mi_Devi(5, 0) and refills the same list
            // with each remaining segment's first end point, so the caller's list changes in
            // place.
            List<RevitGeo.Mi_Curve> curlist = new List<RevitGeo.Mi_Curve>();
            for (int i = 0; i < roompt.Count; i++)
            {
                RevitGeo.Mi_XYZ C1 = new RevitGeo.Mi_XYZ();
                RevitGeo.Mi_XYZ C2 = new RevitGeo.Mi_XYZ();
                if (i != roompt.Count - 1)
                {
                    C1 = new RevitGeo.Mi_XYZ(roompt[i].X(), roompt[i].Y(), roompt[i].Z());
                    C2 = new RevitGeo.Mi_XYZ(roompt[i + 1].X(), roompt[i + 1].Y(), roompt[i + 1].Z());
                }
                else
                {
                    C1 = new RevitGeo.Mi_XYZ(roompt[i].X(), roompt[i].Y(), roompt[i].Z());
                    C2 = new RevitGeo.Mi_XYZ(roompt[0].X(), roompt[0].Y(), roompt[0].Z());
                }
                RevitGeo.Mi_Curve cur = new RevitGeo.Mi_Line(C1, C2);//直线
                curlist.Add(cur);
            }
            RevitGeo.Mi_PolyCurve puycur = new RevitGeo.Mi_PolyCurve(curlist);
            //去线
            puycur.Purge3D(new RevitGeo.Mi_Devi(5, 0));
            // The list is cleared only after the polycurve holds the coordinates as Mi_XYZ values,
            // so nothing needed is lost.
            roompt.Clear();
            for (int i = 0; i < puycur.SegNum; i++)
            {
                RevitGeo.Mi_Curve cur = puycur.GetSegCurve(i);
                RevitGeo.Mi_XYZ p = cur.EndPoint1;
                Mi_GeoPoint pt = new Mi_GeoPoint(p.X, p.Y, p.Z);
                roompt.Add(pt);

            }
           
        }
        //坐标转换
        public void ChangeJdCoord(ref GeoPoint pt)
        {
            // Converts to Mi_XYZ for Hi_TPosPara.ChangeJdCoord and copies the result back. pt is
            // ref, so the written fields reach the caller even if GeoPoint is a value type.
            RevitGeo.Mi_XYZ C1 = new RevitGeo.Mi_XYZ(pt.x, pt.y, pt.z);
            Hi_TPosPara.ChangeJdCoord(ref C1);
            pt.x = C1.X;
            pt.y = C1.Y;
            pt.z = C1.Z;
        }


    }
}
