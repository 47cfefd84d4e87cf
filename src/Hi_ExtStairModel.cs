/*
 * Converts a Revit stair into a stair definition and a stair segment record and appends both to
 * the model data. The entry methods first store the longest edge of the slab's room outline in the
 * static roomLength, then pick a builder by run count (1, 2 or 4). Each builder fills numbered
 * columns from run heights, widths, tread counts and landing widths, and links the segment to the
 * definition, the standard floor and the slab. The start node is the room corner nearest the first
 * run's start point.
 */
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitModel
{
    class Hi_ExtStairModel : Hi_BdrTmEntity
    {
        /// <summary>
        /// Running numbers for the No fields of definitions and segments; being static, they keep
        /// counting across every call and no shown code resets them.
        /// </summary>
        private static int nStairDefIdx = 1;
        private static int nStairSegIdx = 1;
        /// <summary>
        /// Longest room-outline curve of the slab being processed; written by getRoomLength and
        /// read by the builders, so it is only meaningful between those calls.
        /// </summary>
        private static double roomLength = 0;

        /// <summary>
        /// Rebuilds the slab outline from its grids: each comma-separated grid ID gives a line
        /// between the grid's two joints at z = 0. An unknown slab returns an empty list, and grids
        /// or joints that are not found are skipped.
        /// </summary>
        private static List<Mi_Curve> GetRoomCurve(Hi_DbModelData dm, int nID)
        {
            Mdl_Slab sabRst = dm.m_Slab.FirstOrDefault(e => e.ID == nID);
            if (sabRst == null)
            {
                return new List<Mi_Curve>();                
            }
            string[] ids = (sabRst).GridsID.Split(',');
            List<Mi_Curve> roomCurve = new List<Mi_Curve>();
            foreach (string id in ids)
            {
                // Empty entries come from doubled or trailing commas, e.g. "3,5," splits into
                // three parts; Convert.ToInt32 would throw a FormatException on the empty one.
                if (id == "")
                {
                    continue;
                }
                int nGdID = Convert.ToInt32(id);
                Mdl_Grid gdRst = dm.m_Grid.FirstOrDefault(e => e.ID == nGdID);
                if (gdRst != null)
                {
                    Mdl_Joint j1 = dm.m_Joint.FirstOrDefault(e => e.ID == gdRst.Jt1ID);
                    Mdl_Joint j2 = dm.m_Joint.FirstOrDefault(e => e.ID == gdRst.Jt2ID);
                    if (j1 != null && j2 != null)
                    {
                        Mi_Line gridL = new Mi_Line(new Mi_XYZ(j1.X, j1.Y, 0), new Mi_XYZ(j2.X, j2.Y, 0));
                        roomCurve.Add(gridL);
                    }
                }
            }
            Mi_Area roomArea = new Mi_Area(roomCurve);//将墙体参考线正规化
            roomArea.Purge();
            roomCurve = new List<Mi_Curve>(roomArea.Curves);
            return roomCurve;

        }
        /// <summary>
        /// Only ever raises roomLength to the longest outline curve, so roomLength must be 0 before
        /// the call.
        /// </summary>
        private static void getRoomLength(Hi_DbModelData dm, int nID)
        {
            List<Mi_Curve> roomCurve = GetRoomCurve(dm, nID);
            foreach (var curve in roomCurve)
            {
                if (roomLength < curve.Length())
                {
                    roomLength = curve.Length();
                }
            }
        }
        /// <summary>
        /// A run count other than 1, 2 or 4 fills neither record, yet the new default-valued
        /// stairDef and stairSeg are still added to dm.
        /// </summary>
        public static void CreateStraightStair(Hi_DbModelData dm, Mi_Area sdArea, Hi_RcStair stair, int stdFlrID, Mdl_Slab dSlab)
        {
            Mdl_StairDef stairDef = new Mdl_StairDef();
            Mdl_StairSeg stairSeg = new Mdl_StairSeg();

            // Must come before the builders, which subtract run lengths from roomLength.
            getRoomLength(dm, dSlab.ID);

            int stairRunNum = stair.GetStairRunNumber();
            if (stairRunNum == 1)
            {
                CreateStraightSingleStair(dm, sdArea, stair, stdFlrID, dSlab, stairDef, stairSeg);
            }
            else if (stairRunNum == 2)
            {
                CreateStraightDoubleStair(dm, sdArea, stair, stdFlrID, dSlab, stairDef, stairSeg);
            }
            else if (stairRunNum == 4)
            {
                CreateStraightQuadrupleStair(dm, sdArea, stair, stdFlrID, dSlab, stairDef, stairSeg);
            }
                dm.m_StairDef.Add(stairDef);
                dm.m_StairSeg.Add(stairSeg);
            // Reset so the next stair's getRoomLength starts from zero instead of keeping this
            // room's length.
            roomLength = 0;
        }

        /// <summary>
        /// Same steps as CreateStraightStair, sharing the static counters and roomLength.
        /// </summary>
        public static void CreateSTStair(Hi_DbModelData dm, Mi_Area sdArea, Hi_RcStair stair, int stdFlrID, Mdl_Slab dSlab)
        {
            Mdl_StairDef stairDef = new Mdl_StairDef();
            Mdl_StairSeg stairSeg = new Mdl_StairSeg();

            getRoomLength(dm, dSlab.ID);

            int stairRunNum = stair.GetStairRunNumber();
            if (stairRunNum == 1)
            {
                CreateStraightSingleStair(dm, sdArea, stair, stdFlrID, dSlab, stairDef, stairSeg);
            }
            else if (stairRunNum == 2)
            {
                CreateStraightDoubleStair(dm, sdArea, stair, stdFlrID, dSlab, stairDef, stairSeg);
            }
            else if (stairRunNum == 4)
            {
                CreateStraightQuadrupleStair(dm, sdArea, stair, stdFlrID, dSlab, stairDef, stairSeg);
            }
            dm.m_StairDef.Add(stairDef);
            dm.m_StairSeg.Add(stairSeg);
            roomLength = 0;
        }
        /// <summary>
        /// Fills a one-run definition (Col2 = 10) and its segment; the caller adds both to dm.
        /// </summary>
        public static void CreateStraightSingleStair(Hi_DbModelData dm, Mi_Area sdArea, Hi_RcStair stair, int stdFlrID, Mdl_Slab dSlab, Mdl_StairDef stairDef, Mdl_StairSeg stairSeg)
        {
            stairDef.ID = Hi_CreateAxisSystem.GetNewID();
            stairDef.No = nStairDefIdx;
            nStairDefIdx++;
            stairDef.Col2 = 10;
            stairDef.Col3 = 0;
            stairDef.Col5 = (int)(stair.GetFirstStairRunHeight() * Hi_Db.Kft2mm);
            stairDef.Col20 = 0;
            stairDef.Col21 = (int)(stair.GetFirstStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col22 = 80;
            stairDef.Col26 = stair.GetFirstStairRunTreadsNumber();
            // Length left over beside the run: roomLength 6000, scaled tread depth 280 and 10
            // treads give Col56 = 6000 - 2800 = 3200, truncated toward zero by the cast.
            stairDef.Col56 = (int)(roomLength - stair.rvtStairs.ActualTreadDepth * Hi_Db.Kft2mm * stairDef.Col26);
            // Tread depth over riser height times ten, truncated: 0.9 / 0.6 * 10 gives 15; both
            // are in the same unit, so no scaling is applied.
            stairDef.Col60 = (int)(stair.rvtStairs.ActualTreadDepth / stair.rvtStairs.ActualRiserHeight * 10);

            stairSeg.ID = Hi_CreateAxisSystem.GetNewID();
            stairSeg.No = nStairSegIdx;
            nStairSegIdx++;
            stairSeg.StdFlrID = stdFlrID;
            stairSeg.SectionID = stairDef.ID;
            stairSeg.SlabID = dSlab.ID;
            // Set to 1 when sdArea is clockwise; the multi-run builders derive the flag from the
            // run paths instead.
            stairSeg.AntiClockwise = sdArea.IsClockwise() ? 1 : 0;
            var loopPath = stair.GetFirstRunPath();
            // Start point of the first run's first curve, matched to a room corner by
            // getStartNode.
            var point = loopPath.First().GetEndPoint(0);
            stairSeg.StartNode = getStartNode(point, dm, dSlab.ID);

        }
        /// <summary>
        /// Two-run definition (Col2 = 20) with one landing; the second run's tread count feeds
        /// Col56.
        /// </summary>
        public static void CreateStraightDoubleStair(Hi_DbModelData dm, Mi_Area sdArea, Hi_RcStair stair, int stdFlrID, Mdl_Slab dSlab, Mdl_StairDef stairDef, Mdl_StairSeg stairSeg)
        {
            stairDef.ID = Hi_CreateAxisSystem.GetNewID();
            stairDef.No = nStairDefIdx;
            nStairDefIdx++;
            stairDef.Col2 = 20;
            stairDef.Col5 = (int)(stair.GetFirstStairRunHeight() * Hi_Db.Kft2mm);
            stairDef.Col6 = (int)(stair.GetFirstLandingWidth() * Hi_Db.Kft2mm);
            stairDef.Col7 = 80;
            stairDef.Col8 = 200;
            stairDef.Col9 = 400;

            stairDef.Col20 = 0;
            stairDef.Col21 = (int)(stair.GetFirstStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col22 = 80;
            stairDef.Col26 = stair.GetFirstStairRunTreadsNumber();

            stairDef.Col28 = 0;
            stairDef.Col29 = (int)(stair.GetSecondStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col30 = 80;
            stairDef.Col34 = stair.GetSecondStairRunTreadsNumber();

            // Length left beside the first run and the landing: roomLength 6000, scaled depth 280,
            // 9 treads and landing 1200 give Col3 = 6000 - 2520 - 1200 = 2280.
            stairDef.Col3 = (int)(roomLength - stair.rvtStairs.ActualTreadDepth * Hi_Db.Kft2mm * stairDef.Col26 - stairDef.Col6);
            stairDef.Col56 = (int)(roomLength - stair.rvtStairs.ActualTreadDepth * Hi_Db.Kft2mm * stairDef.Col34 - stairDef.Col6);
            stairDef.Col60 = (int)(stair.rvtStairs.ActualTreadDepth / stair.rvtStairs.ActualRiserHeight * 10);
            stairDef.Col53 = stairDef.Col6;

            stairSeg.ID = Hi_CreateAxisSystem.GetNewID();
            stairSeg.No = nStairSegIdx;
            nStairSegIdx++;
            stairSeg.StdFlrID = stdFlrID;
            stairSeg.SectionID = stairDef.ID;
            stairSeg.SlabID = dSlab.ID;

            var loopPath = stair.GetFirstRunPath();
            var point = loopPath.First().GetEndPoint(0);
            // Moves to the next of the four corners, so getStartNode's 1..4 becomes 2, 3,
            // 4 or 1.
            stairSeg.StartNode = getStartNode(point, dm, dSlab.ID) % 4 + 1;//逆时针是-1, 顺时针是+1
            // Orientation comes from the run endpoints through isClockwise: 0 when clockwise, 1
            // otherwise.
            stairSeg.AntiClockwise = isClockwise(stair) ? 0 : 1;
        }
        /// <summary>
        /// Four-run definition (Col2 = 40) with three landings; the third and fourth runs reuse the
        /// second run's width and tread count.
        /// </summary>
        public static void CreateStraightQuadrupleStair(Hi_DbModelData dm, Mi_Area sdArea, Hi_RcStair stair, int stdFlrID, Mdl_Slab dSlab, Mdl_StairDef stairDef, Mdl_StairSeg stairSeg)
        {
            stairDef.ID = Hi_CreateAxisSystem.GetNewID();
            stairDef.No = nStairDefIdx;
            nStairDefIdx++;
            stairDef.Col2 = 40;
            stairDef.Col5 = (int)(stair.GetFirstStairRunHeight() * Hi_Db.Kft2mm);
            stairDef.Col6 = (int)(stair.GetFirstLandingWidth() * Hi_Db.Kft2mm);
            stairDef.Col7 = 80;
            stairDef.Col8 = 200;
            stairDef.Col9 = 400;

            // Landing heights accumulate: with each run 1500 high, Col5 = 1500, Col10 = 3000 and
            // Col15 = 4500.
            stairDef.Col10 = (int)(stair.GetSecondStairRunHeight() * Hi_Db.Kft2mm + stairDef.Col5);
            stairDef.Col11 = (int)(stair.GetSecondLandingWidth() * Hi_Db.Kft2mm);
            stairDef.Col12 = 80;
            stairDef.Col13 = 200;
            stairDef.Col14 = 400;

            stairDef.Col15 = (int)(stair.GetThirdStairRunHeight() * Hi_Db.Kft2mm + stairDef.Col10);
            stairDef.Col16 = (int)(stair.GetThirdLandingWidth() * Hi_Db.Kft2mm);
            stairDef.Col17 = 80;
            stairDef.Col18 = 200;
            stairDef.Col19 = 400;

            stairDef.Col20 = 0;
            stairDef.Col21 = (int)(stair.GetFirstStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col22 = 80;
            stairDef.Col26 = stair.GetFirstStairRunTreadsNumber();

            stairDef.Col28 = 0;
            stairDef.Col29 = (int)(stair.GetSecondStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col30 = 80;
            stairDef.Col34 = stair.GetSecondStairRunTreadsNumber();

            stairDef.Col36 = 0;
            stairDef.Col37 = (int)(stair.GetSecondStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col38 = 80;
            stairDef.Col42 = stair.GetSecondStairRunTreadsNumber();

            stairDef.Col44 = 0;
            stairDef.Col45 = (int)(stair.GetSecondStairRunWidth() * Hi_Db.Kft2mm);
            stairDef.Col46 = 80;
            stairDef.Col50 = stair.GetSecondStairRunTreadsNumber();

            stairDef.Col3 = (int)(roomLength - stair.rvtStairs.ActualTreadDepth * Hi_Db.Kft2mm * stairDef.Col26 - stairDef.Col6);
            // Unlike the two-run case, this subtracts the fourth run's treads (Col50) and the
            // third landing width (Col16).
            stairDef.Col56 = (int)(roomLength - stair.rvtStairs.ActualTreadDepth * Hi_Db.Kft2mm * stairDef.Col50 - stairDef.Col16);
            stairDef.Col60 = (int)(stair.rvtStairs.ActualTreadDepth / stair.rvtStairs.ActualRiserHeight * 10);

            stairDef.Col53 = stairDef.Col6;
            stairDef.Col54 = stairDef.Col11;
            stairDef.Col55 = stairDef.Col16;

            stairSeg.ID = Hi_CreateAxisSystem.GetNewID();
            stairSeg.No = nStairSegIdx;
            nStairSegIdx++;
            stairSeg.StdFlrID = stdFlrID;
            stairSeg.SectionID = stairDef.ID;
            stairSeg.SlabID = dSlab.ID;

            var loopPath = stair.GetFirstRunPath();
            var point = loopPath.First().GetEndPoint(0);
            // The shift also wraps larger indices: with more than four room curves, a result of 5
            // becomes 2.
            stairSeg.StartNode = getStartNode(point, dm, dSlab.ID) % 4 + 1;//逆时针是-1, 顺时针是+1
            stairSeg.AntiClockwise = isClockwise(stair) ? 0 : 1;
        }
        /// <summary>
        /// Builds a closed four-sided loop from the start and end of the first curves of the first
        /// two runs and returns its winding, so a second run path is required.
        /// </summary>
        private static bool isClockwise(Hi_RcStair stair)
        {
            List<Autodesk.Revit.DB.XYZ> stairPath = new List<Autodesk.Revit.DB.XYZ>();
            List<Mi_Curve> stairCurve = new List<Mi_Curve>();

            var loopPath1 = stair.GetFirstRunPath();
            var loopPath2 = stair.GetSecondRunPath();
            stairPath.Add(loopPath1.First().GetEndPoint(0));
            stairPath.Add(loopPath1.First().GetEndPoint(1));
            stairPath.Add(loopPath2.First().GetEndPoint(0));
            stairPath.Add(loopPath2.First().GetEndPoint(1));
            
            for (int i = 0; i < stairPath.Count; i++)
            {
                // The (i + 1) % Count index joins the last point back to the first, closing the
                // loop; Z is kept as given.
                Mi_Line stair2dLine = new Mi_Line(new Mi_XYZ(stairPath[i].X, stairPath[i].Y, stairPath[i].Z),
                                                  new Mi_XYZ(stairPath[(i + 1) % stairPath.Count].X, stairPath[(i + 1) % stairPath.Count].Y, stairPath[(i + 1) % stairPath.Count].Z));
                stairCurve.Add(stair2dLine);
            }
            Mi_Area stairArea = new Mi_Area(stairCurve);

            return stairArea.IsClockwise();

        }
        /// <summary>
        /// Returns the 1-based index of the room curve whose EndPoint1 is nearest beginPoint:
        /// distances 5, 2, 2, 7 give 2, since only a strictly smaller distance replaces the best.
        /// An empty outline makes roomCurve[0] throw.
        /// </summary>
        private static int getStartNode(Autodesk.Revit.DB.XYZ beginPoint, Hi_DbModelData dm, int nID)
        {
            int startNode = 1;
            List<Mi_Curve> roomCurve = GetRoomCurve(dm, nID);
            Mi_XYZ point = Hi_TGeo.TransPt(beginPoint);
            Mi_Line curve = new Mi_Line(roomCurve[0].EndPoint1, point);
            double minLength = curve.Length();

            for (int i = 1; i < roomCurve.Count; i++)
            {
                var temp = new Mi_Line(roomCurve[i].EndPoint1, Hi_TGeo.TransPt(beginPoint));
                var tempLength = temp.Length();

                if (minLength > tempLength)
                {
                    minLength = tempLength;
                    startNode = i + 1;
                }
            }
            return startNode;
        }
    }
}
