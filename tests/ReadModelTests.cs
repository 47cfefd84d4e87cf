using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using RevitData;
using RevitGeo;
using RevitTool;
using Xunit;

namespace Tests
{
    /// <summary>The model read from a hand-made structural database, and the construction-drawing data read over it.</summary>
    public class ReadModelTests
    {
        // Joints of standard floor 10 (floor F1, 0 to 3000); J2 is 300 down. Grids: G1 J1→J2, G2 J2→J3,
        // G3 J3→J4 (right to left), G4 J4→J1, G5 J2→J9, G6 the arc J5→J6 about J1.
        private static Hi_DbModelData Model()
        {
            Hi_DbModelData dm = new Hi_DbModelData();
            dm.m_StdFlr.Add(new Mdl_StdFlr { ID = 20, No = 2, Height = 3300 });
            dm.m_StdFlr.Add(new Mdl_StdFlr { ID = 10, No = 1, Height = 3000 });
            dm.m_Floor.Add(new Mdl_Floor { ID = 101, No = 2, Name = "F2", StdFlrID = 20, Height = 3300, LevelB = 3000 });
            dm.m_Floor.Add(new Mdl_Floor { ID = 100, No = 1, Name = "F1", StdFlrID = 10, Height = 3000, LevelB = 0 });
            float[,] jts = { { 1, 0, 0, 0 }, { 2, 6000, 0, -300 }, { 3, 6000, 6000, 0 }, { 4, 0, 6000, 0 },
                { 5, 8000, 0, 0 }, { 6, 0, 8000, 0 }, { 9, 12000, 0, 0 } };
            for (int i = 0; i < jts.GetLength(0); i++)
            {
                dm.m_Joint.Add(new Mdl_Joint { ID = (int)jts[i, 0], StdFlrID = 10, X = jts[i, 1], Y = jts[i, 2], HDiff = jts[i, 3] });
            }
            dm.m_Axis.Add(new Mdl_Axis { ID = 71, StdFlrID = 10, Name = "A", Jt1ID = 1, Jt2ID = 9 });
            dm.m_Axis.Add(new Mdl_Axis { ID = 72, StdFlrID = 10, Name = "", Jt1ID = -1, Jt2ID = 6 });
            int[,] gds = { { 1, 1, 2, 71 }, { 2, 2, 3, 0 }, { 3, 3, 4, 0 }, { 4, 4, 1, 0 }, { 5, 2, 9, 71 }, { 6, 5, 6, 72 } };
            for (int i = 0; i < gds.GetLength(0); i++)
            {
                dm.m_Grid.Add(new Mdl_Grid { ID = gds[i, 0], StdFlrID = 10, Jt1ID = gds[i, 1], Jt2ID = gds[i, 2], AxisID = gds[i, 3] });
            }
            dm.m_BeamSect.Add(new Mdl_BeamSect { ID = 60, Name = "b300", Kind = 1, Mat = 6, ShapeVal = "1,300,600,6,60," });
            dm.m_ColSect.Add(new Mdl_ColSect { ID = 61, Name = "i400", Kind = 3, Mat = 5, ShapeVal = "3,10,400,200,12,220,14,5,61," });
            dm.m_ColSect.Add(new Mdl_ColSect { ID = 63, Name = "c500", Kind = 1, Mat = 6, ShapeVal = "1,500,500,6,63," });
            dm.m_BraceSect.Add(new Mdl_BraceSect { ID = 62, Name = "br", Kind = 2, Mat = 5, ShapeVal = "2,150,5,62," });
            dm.m_WallSect.Add(new Mdl_WallSect { ID = 30, Name = "w200", Kind = 1, Mat = 6, B = 200 });
            dm.m_WallHoleDef.Add(new Mdl_WallHoleDef { ID = 40, B = 900, H = 2100 });
            dm.m_BeamSeg.Add(new Mdl_BeamSeg { ID = 201, GridID = 1, SectID = 60, StdFlrID = 10, Ecc = 100, Rotation = 90 });
            dm.m_BeamSeg.Add(new Mdl_BeamSeg { ID = 203, GridID = 3, SectID = 60, StdFlrID = 10, Ecc = 100, HDiff1 = -50 });
            dm.m_BeamSeg.Add(new Mdl_BeamSeg { ID = 205, GridID = 5, SectID = 60, StdFlrID = 10, Ecc = 100, HDiff1 = 300 });
            dm.m_BeamSeg.Add(new Mdl_BeamSeg { ID = 206, GridID = 6, SectID = 60, StdFlrID = 10, Ecc = 100 });
            dm.m_ColSeg.Add(new Mdl_ColSeg { ID = 301, JtID = 2, SectID = 61, StdFlrID = 10, HDiffB = 50, Rotation = 90, EccX = 100 });
            dm.m_ColSeg.Add(new Mdl_ColSeg { ID = 302, JtID = 1, SectID = 63, StdFlrID = 10 });
            dm.m_BraceSeg.Add(new Mdl_BraceSeg { ID = 401, SectID = 62, StdFlrID = 10, Jt1ID = 1, Jt2ID = 3, HDiff1 = 0, HDiff2 = 1 });
            dm.m_WallSeg.Add(new Mdl_WallSeg { ID = 501, GridID = 2, SectID = 30, StdFlrID = 10, Ecc = -50 });
            dm.m_WallHole.Add(new Mdl_WallHole { ID = 502, SectID = 40, StdFlrID = 10, GridID = 2, HDiff = 0, Ecc = 1000 });
            dm.m_Slab.Add(new Mdl_Slab { ID = 601, StdFlrID = 10, GridsID = "1,2,3,4,", Thickness = 120, cc = 20 });
            dm.m_Slab.Add(new Mdl_Slab { ID = 602, StdFlrID = 10, VertexX = "7000,9000,9000,7000,", VertexY = "0,0,2000,2000,",
                VertexZ = "0,0,500,500,", Thickness = 100, RoomIsHole = 1, Shape = 2 });
            dm.m_SlabHole.Add(new Mdl_SlabHole { ID = 603, StdFlrID = 10, SlabID = 602 });
            return dm;
        }

        private static string WriteModel()
        {
            string ydb = Path.ChangeExtension(TestModel.NewModelPath(), ".ydb");
            new Hi_DbModelWtInfo().CreateDatabaseInfo(ydb, Model());
            return ydb;
        }

        private static Hi_BuildFloor Floor1(string ydb)
        {
            Hi_BuildFloor flr = Hi_BuildProject.BdrProjectInfo(ydb, false).FindBuildFloorByIdx(0);
            flr.LoadModelInfo();
            return flr;
        }

        private static void AssertPt(double x, double y, double z, Mi_XYZ pt)
        {
            Assert.True(Math.Abs(pt.X - x) < 1e-6 && Math.Abs(pt.Y - y) < 1e-6 && Math.Abs(pt.Z - z) < 1e-6,
                $"({pt.X}, {pt.Y}, {pt.Z}) is not ({x}, {y}, {z})");
        }

        [Fact]
        public void FloorsComeInTheOrderOfTheirNumberWithTheirLevelsAndStandardFloor()
        {
            Hi_BuildProject prj = Hi_BuildProject.BdrProjectInfo(WriteModel(), false);
            Assert.Equal(2, prj.FloorNum());
            Hi_Floor f1 = prj.FindBuildFloorByIdx(0).FloorInfo();
            Hi_Floor f2 = prj.FindBuildFloorByIdx(1).FloorInfo();
            Assert.Equal(new object[] { 0, "F1", 0.0, 3000.0, 10, 0 }, new object[] { f1.Idx, f1.Name, f1.LevelBottom, f1.LevelTop, f1.StdFlrID, f1.StdFlrIndex });
            Assert.Equal(new object[] { 1, "F2", 3000.0, 6300.0, 20, 1 }, new object[] { f2.Idx, f2.Name, f2.LevelBottom, f2.LevelTop, f2.StdFlrID, f2.StdFlrIndex });
        }

        [Fact]
        public void BeamsLieOnTheirGridMovedByTheEccentricityWithEndHeightsFromTheJoints()
        {
            Hi_BuildFloor flr = Floor1(WriteModel());
            Assert.Equal(4, flr.BeamSegNum());
            Hi_BeamSeg b1 = flr.FindBeamSegByID(201);
            AssertPt(0, 100, 0, b1.Curve.EndPoint1);
            AssertPt(6000, 100, 0, b1.Curve.EndPoint2);
            Assert.Equal(new[] { 0.0, -300.0 }, new[] { b1.Hiddf1, b1.Hiddf2 });
            Assert.Equal(Math.PI / 2, b1.Rotation, 9);
            // A grid running right to left keeps its direction; the eccentricity is to the left of left-to-right.
            Hi_BeamSeg b3 = flr.FindBeamSegByID(203);
            AssertPt(6000, 6100, 0, b3.Curve.EndPoint1);
            AssertPt(0, 6100, 0, b3.Curve.EndPoint2);
            Assert.Equal(-50.0, b3.Hiddf1);
            // An arc beam goes outwards.
            Mi_Arc arc = (Mi_Arc)flr.FindBeamSegByID(206).Curve;
            Assert.Equal(8100, arc.Radius, 6);
            AssertPt(8100, 0, 0, arc.EndPoint1);
            Assert.Same(flr, b1.bdrFloor);
            Assert.Equal(2, flr.FindBeamSegByIndex(2).Idx);
        }

        [Fact]
        public void ColumnsBracesWallsAndAxesReadTheirGeometryAndHeights()
        {
            Hi_BuildFloor flr = Floor1(WriteModel());
            Hi_ColumnSeg col = flr.FindColumnSegByIndex(0);
            // The joint lies EccX along the column's turned X axis from the centre.
            AssertPt(6000, -100, 0, col.Point);
            Assert.Equal(new[] { 50.0, -300.0 }, new[] { col.Hiddf1, col.Hiddf2 });
            Assert.Null(col.Curve);

            Hi_BraceSeg br = flr.FindBraceSegByIndex(0);
            AssertPt(6000, 6000, 0, br.Curve.EndPoint2);
            Assert.Equal(new[] { 0.0, 3000.0 }, new[] { br.Hiddf1, br.Hiddf2 });

            Hi_WallSeg wall = flr.FindWallSegByIndex(0);
            AssertPt(6050, 0, 0, wall.PointJT1);
            AssertPt(6050, 6000, 0, wall.PointJT2);
            Assert.False(wall.IsArcWall);
            Assert.Equal(200, wall.Thickness);
            Assert.Equal(new[] { 0.0, -300.0, 0.0 }, new[] { wall.HDiffB, wall.HDiffT1, wall.HDiffT2 });
            Assert.True(wall.HasHole);
            Assert.Equal(new[] { 1000.0, 900.0, 0.0, 2100.0 }, new[] { wall.HoleXLeft, wall.HoleWidth, wall.HoleYBottom, wall.HoleYTop });

            Assert.Equal(2, flr.AxisSegNum());
            Hi_AxisSeg axA = flr.FindAxisSegByIndex(0);
            Assert.Equal("A", axA.Name);
            AssertPt(12000, 0, 0, axA.Curve.EndPoint2);
            Mi_Arc axArc = (Mi_Arc)flr.FindAxisSegByIndex(1).Curve;
            AssertPt(0, 8000, 0, axArc.EndPoint2);
            AssertPt(0, 0, 0, axArc.EndPointC);
        }

        [Fact]
        public void SlabsReadTheirOutlineEdgesLevelAndSlope()
        {
            Hi_BuildFloor flr = Floor1(WriteModel());
            Hi_SlabSeg slab = flr.FindSlabSegByID(601);
            // The lowest support is J2's -300; the slab lies cc = 20 below it.
            Assert.Equal(-320.0, slab.EccZ);
            Assert.False(slab.IsSloped);
            // Edge reach: beam 100 inside + 150; wall 50 outside + 100; beam 100 outside + 150; none.
            Dictionary<string, double> eccs = new Dictionary<string, double>();
            for (int i = 0; i < slab.BoundaryPlan.SegNum; i++)
            {
                Mi_XYZ mid = slab.BoundaryPlan.GetSegCurve(i).PointAt(0.5);
                eccs[Math.Round(mid.X) + "," + Math.Round(mid.Y)] = slab.SlabEdgeEccs[i];
            }
            Assert.Equal(new[] { 250.0, 50.0, 50.0, 0.0 }, new[] { eccs["3000,0"], eccs["6000,3000"], eccs["3000,6000"], eccs["0,3000"] });
            Assert.True(slab.BoundaryPlanIn.PtIn(new Mi_XYZ(5940, 260), 0));
            Assert.False(slab.BoundaryPlanIn.PtIn(new Mi_XYZ(3000, 240), 1));
            Assert.False(slab.BoundaryPlanIn.PtIn(new Mi_XYZ(5960, 3000), 1));
            Assert.Empty(slab.SlabHoleBoundary);

            Hi_SlabSeg sloped = flr.FindSlabSegByID(602);
            Assert.True(sloped.IsSloped && sloped.IsRoomHole);
            Assert.Equal(2, sloped.PlaoType);
            Assert.Equal(0.0, sloped.EccZ);
            Assert.Equal(-500 / Math.Sqrt(500 * 500 + 2000 * 2000), sloped.VectorNormal.Y, 9);
            Assert.Equal(500.0, sloped.BoundaryPlan.Curves.Max(e => e.EndPoint1.Z));
            Assert.Single(sloped.SlabHoleBoundary);
        }

        [Fact]
        public void SectionsTakeTheirSizesByTheKindsLetters()
        {
            Hi_BuildProject prj = Hi_BuildProject.BdrProjectInfo(WriteModel(), false);
            Hi_BarSection ish = prj.FindColumnSectByID(61);
            Assert.Equal(new[] { 10.0, 400, 200, 12, 220, 14 }, new[] { ish.B, ish.H, ish.U, ish.T, ish.D, ish.F });
            Assert.Equal(new[] { "3", "10", "400", "200", "12", "220", "14", "5", "61" }, ish.SectionString);
            Assert.Equal(new object[] { 3, 5, "i400" }, new object[] { ish.SecKind, ish.Material, ish.Name });
            Assert.Equal(150.0, prj.FindBraceSectByIndex(0).B);
            Assert.Null(prj.FindBeamSectByID(61));
            Assert.Equal(200, prj.FindWallThickByIndex(0).B);
        }

        [Fact]
        public void TheGeometryFindersMatchRevitMembers()
        {
            Hi_BuildFloor flr = Floor1(WriteModel());
            // A Revit beam a little off the grid and longer than the beam finds it.
            Assert.Equal(201, flr.FindBeamByGeo(new Mi_Line(new Mi_XYZ(-200, 130, 3000), new Mi_XYZ(6500, 130, 3000)), 500).ID);
            Assert.Null(flr.FindBeamByGeo(new Mi_Line(new Mi_XYZ(0, 800, 0), new Mi_XYZ(6000, 800, 0)), 500));
            Assert.Equal(302, flr.FindColumnByGeo(new Mi_Line(new Mi_XYZ(40, 30, 0), new Mi_XYZ(40, 30, 3000)), 500).ID);
            Assert.Equal(401, flr.FindBraceByGeo(new Mi_Line(new Mi_XYZ(6000, 6010, 3000), new Mi_XYZ(0, 10, 0)), 500).ID);
            Assert.Equal(501, flr.FindWallByGeo(new Mi_Line(new Mi_XYZ(6000, 7000, 0), new Mi_XYZ(6000, -500, 0)), 500).ID);
        }

        [Fact]
        public void AChangedProjectFileIsReadAgain()
        {
            string ydb = WriteModel();
            Assert.Equal(2, Hi_BuildProject.BdrProjectInfo(ydb, false).FloorNum());
            Hi_DbModelData dm = Model();
            dm.m_Floor.RemoveAt(0);
            new Hi_DbModelWtInfo().CreateDatabaseInfo(ydb, dm);
            File.SetLastWriteTimeUtc(ydb, DateTime.UtcNow.AddMinutes(1));
            Assert.Equal(1, Hi_BuildProject.BdrProjectInfo(ydb, true).FloorNum());
        }

        [Fact]
        public void ThePrefabListGivesIdsByFloorAndKind()
        {
            string ydb = WriteModel();
            File.WriteAllLines(Path.ChangeExtension(ydb, null) + "_PcModel.txt", new[] { "1,梁,201,203", "2,墙,501" });
            Hi_PcToModel pc = new Hi_PcToModel();
            pc.LoadData(ydb);
            Assert.Equal(new[] { 201, 203 }, pc.ReturnBeamIDs(0));
            Assert.Equal(new[] { 501 }, pc.ReturnWallIDs(1));
            Assert.Empty(pc.ReturnWallIDs(0));
            Assert.Empty(pc.ReturnSlabIdxs(0));
        }

        /// <summary>Writes records into a table named after their class, one column per field.</summary>
        private static void WriteTable<T>(string file, params T[] rows)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            FieldInfo[] cols = typeof(T).GetFields();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = "CREATE TABLE " + typeof(T).Name + " (" + string.Join(",", cols.Select(f => f.Name)) + ")";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO " + typeof(T).Name + " VALUES (" + string.Join(",", cols.Select(f => "@" + f.Name)) + ")";
                foreach (T row in rows)
                {
                    cmd.Parameters.Clear();
                    foreach (FieldInfo f in cols)
                    {
                        cmd.Parameters.AddWithValue("@" + f.Name, f.GetValue(row));
                    }
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private static string RcFile(string ydb, string kind)
        {
            return Path.Combine(Path.GetDirectoryName(ydb), "施工图", Path.GetFileNameWithoutExtension(ydb) + kind);
        }

        [Fact]
        public void ColumnSpansStandOnTheirSegmentsAndTheDataFilesAreFoundByKind()
        {
            string ydb = WriteModel();
            WriteTable(RcFile(ydb, "_RcColumn.ydb"),
                new RcCol_SPAN { FloorNo = 1, Name = "KZ1", CntColID = 1, ColSegIDs = "302,", Section = "500X500", MainBarB = "2C20" },
                new RcCol_SPAN { FloorNo = 1, Name = "BKZ1", CntColID = 2, ColSegIDs = "301,", IsBKZ = 1 },
                new RcCol_SPAN { FloorNo = 1, Name = "KZ9", CntColID = 3, ColSegIDs = "999," });
            string rvt = Path.ChangeExtension(ydb, ".rvt");
            Assert.True(Hi_TFilePath.ExistDrawing(rvt, 0));
            Assert.False(Hi_TFilePath.ExistDrawing(rvt, 1));

            Hi_LoadRcData rc = Hi_LoadRcData.LoadRcData(ydb);
            Assert.True(rc.LoadRcColumnData());
            Assert.Equal(2, rc.NumColSpan());
            Hi_ColSpan kz = rc.FindColSpanByColSegGeo(new Mi_XYZ(30, 0, 1500));
            Assert.Equal(new object[] { "KZ1", "500X500", "2C20", "", false, 0.0, 3000.0 },
                new object[] { kz.Name(), kz.FormatSeciton(), kz.MainBarB(), kz.MainBarH(), kz.IsBKZ(), kz.LevelB(), kz.LevelT() });
            Assert.Null(rc.FindColSpanByColSegGeo(new Mi_XYZ(30, 0, 3500)));

            Hi_LoadFlrRcData flr = rc.FlrRcDataAt(0);
            flr.LoadRcWallData();
            Assert.Equal(1, flr.NumRcBKZNum());
            Hi_ColSpan bkz = flr.FindBKZBySegGeo(new Mi_XYZ(6000, -80));
            Assert.Equal(new object[] { 301, 50.0, 2700.0 }, new object[] { bkz.ColSeg()[0].ID, bkz.LevelB(), bkz.LevelT() });
            Assert.Equal(Math.PI / 2, bkz.Rotation(), 9);
            Hi_RcCntCol group = flr.ReturnRcBKZ(0);
            Assert.Same(bkz, group.CntColByID(group.CntColIDs().Single()).ColSpanAt(0));
        }

        [Fact]
        public void BeamSpansJoinTheirSegmentsAndCutBackAtColumns()
        {
            string ydb = WriteModel();
            WriteTable(RcFile(ydb, "_RcBeam.ydb"),
                new RcBeam_SPAN { FloorNo = 1, Name = "KL1", CntBeamID = 7, SpanNo = 2, BeamSegIDs = "203,201," },
                new RcBeam_SPAN { FloorNo = 1, Name = "KL1", CntBeamID = 7, SpanNo = 1, BeamSegIDs = "201,205,", BottomBar = "3C25" },
                new RcBeam_SPAN { FloorNo = 1, Name = "KL2", CntBeamID = 8, SpanNo = 1, BeamSegIDs = "999," });
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(ydb).FlrRcDataAt(0);
            flr.LoadRcBeamData(true);
            Assert.Equal(2, flr.NumRcCntBeam());
            Hi_CntBeam kl1 = flr.ReturnRcCntBeam(0).CntBeamByID(7);
            Assert.Equal(2, kl1.NumSpan());
            Hi_BeamSpan span = kl1.BeamSpanAt(0);
            Assert.Equal(new[] { 201, 205 }, span.BeamSegIDs());
            Assert.True(span.IsUnitCurve());
            Assert.False(kl1.BeamSpanAt(1).IsUnitCurve());
            Assert.Equal(0, flr.ReturnRcCntBeam(1).CntBeamByID(8).NumSpan());
            // Ends at the floor top plus their heights: J1 0; J9 0.
            Mi_Curve cv = span.Curve(false);
            AssertPt(0, 100, 3000, cv.EndPoint1);
            AssertPt(12000, 100, 3000, cv.EndPoint2);
            // The 500 column at J1 holds the start: cut back to its face at x = 250.
            AssertPt(250, 100, 3000, span.Curve(true).EndPoint1);
            Assert.Equal("3C25", span.FormatLabelModify(ENUM_RCBEAMLABEL.BEAM_BOTTOM));
            Assert.Equal("KL1", span.FormatLabelModify(ENUM_RCBEAMLABEL.BEAM_NAME));
            Assert.Equal("", span.FormatLabelModify((ENUM_RCBEAMLABEL)(-1)));
            Assert.Same(kl1, span.CntBeam);
            Assert.Same(span, flr.FindBeamSpanBySegGeo(new Mi_Line(new Mi_XYZ(7000, 100, 0), new Mi_XYZ(11000, 100, 0))));
        }

        [Fact]
        public void WallPiecesAreFoundByGeometryAndLeadToTheirLabels()
        {
            string ydb = WriteModel();
            string file = RcFile(ydb, "_RcWall.ydb");
            WriteTable(file, new RcWall_BODY { FloorNo = 1, Name = "Q1", B = 200, VertexX = "6050,6050,", VertexY = "0,6000,", HoriBar = "C10@200", NumRow = 2 });
            WriteTable(file, new RcWall_BEAM { FloorNo = 1, Name = "LL1", B = 200, LevelB = 2100, LevelT = 3000, VertexX = "6050,6050,", VertexY = "1000,1900,", DiagBar = "2C16" });
            WriteTable(file, new RcWall_EDGEM { FloorNo = 1, Name = "GBZ1", LevelT = 3000, VertexX = "5950,6150,6150,5950,", VertexY = "-100,-100,300,300,", MainBar = "6C16" });
            Hi_LoadFlrRcData flr = Hi_LoadRcData.LoadRcData(ydb).FlrRcDataAt(0);
            flr.LoadRcWallData();
            Assert.True(Hi_TFilePath.ExistDrawing(Path.ChangeExtension(ydb, ".rvt"), 2));

            Hi_WallBody body = flr.FindWallbodyByGeo(new Mi_Line(new Mi_XYZ(6040, 3000), new Mi_XYZ(6040, 4000)));
            Assert.Equal(200.0, body.B());
            Hi_RcWallBody q1 = flr.ReturnRcWallBody(body.RcWallBodyIdx());
            Assert.Equal(new object[] { "Q1", "C10@200", "", 2 }, new object[] { q1.Name(), q1.HoriBar(), q1.VertBar(), q1.NumRow() });
            Assert.Null(flr.FindWallbodyByGeo(new Mi_Line(new Mi_XYZ(0, 3000), new Mi_XYZ(0, 4000))));

            Hi_WallBeam beam = flr.FindWallbeamByGeo(new Mi_Line(new Mi_XYZ(6000, 900), new Mi_XYZ(6000, 2000)));
            Assert.Equal(new[] { 2100.0, 3000.0 }, new[] { beam.LevelBottom(), beam.LevelTop() });
            Hi_RcWallBeam ll1 = flr.ReturnRcWallBeam(beam.RcWallBeamIdx());
            Assert.Equal("2C16", ll1.FormatLabel(EnumRcWallBeamLabel.WB_DIAG));
            Assert.Equal("LL1", ll1.FormatLabel(EnumRcWallBeamLabel.WB_NAME));

            Hi_CntEdgeM em = flr.FindEdgeMemberByGeo(new Mi_XYZ(6000, -50));
            AssertPt(6050, 100, 0, em.PointAnchor());
            Assert.Equal("6C16", flr.ReturnRcCntEdgeM(em.RcEmIdx()).FormatMainBar());
            Assert.Null(flr.FindEdgeMemberByGeo(new Mi_XYZ(3000, 3000)));
        }
    }
}
