/*
 * Exercises the model export end to end. The export scenarios copy the sample model into a fresh
 * folder and open it through the Revit API types. They then play dialog tokens through
 * Jobs.BehindTheCheck and read the written .ydb back with Hi_DbModelReadInfo, checking storeys,
 * joints, grids, members, holes, slabs and loads. Pt and Grid find joints and grids by coordinates
 * rather than by ID, so the assertions do not depend on the order IDs are handed out. The last
 * tests drive the database writer and Hi_CreateAxisSystem directly, with no model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.UI;
using RevitData;
using RevitGeo;
using RevitModel;
using Xunit;

namespace Tests
{
    public class ExportTests
    {
        /// <summary>The sample model of tests/Data/Export (with its match file and families) in a fresh folder.</summary>
        private static string CopyModel()
        {
            string rvt = TestModel.NewModelPath();
            // The files land beside the new .rvt. Overwrite is not passed, so a file of the same
            // name already in that folder would make File.Copy throw.
            foreach (string f in Directory.GetFiles(TestModel.Data("Export")))
                File.Copy(f, Path.Combine(Path.GetDirectoryName(rvt), Path.GetFileName(f)));
            return rvt;
        }

        private static UIApplication Open(string rvt)
        {
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            // The opened document is made the active UI document, so one UIApplication can be
            // handed to several command runs, as the first export test does twice.
            return new UIApplication(app) { ActiveUIDocument = new UIDocument(app.OpenDocumentFile(rvt)) };
        }

        private static Hi_DbModelData Read(string ydb)
        {
            Hi_DbModelReadInfo rd = new Hi_DbModelReadInfo();
            // Open, read and close run in this order, and the model is taken from the reader only
            // after the connection is closed.
            rd.OpenDataBase(ydb);
            rd.ReadDataBase();
            rd.CloseDataBase();
            return rd.ReturnDtlModel();
        }

        private static string Pt(Hi_DbModelData dm, int jtID)
        {
            // Single throws on a missing or duplicated joint ID, so every lookup doubles as an
            // assertion. A joint at 6000f renders as "6000".
            Mdl_Joint jt = dm.m_Joint.Single(j => j.ID == jtID);
            return jt.X + "," + jt.Y;
        }

        private static Mdl_Grid Grid(Hi_DbModelData dm, int stdFlrID, string line)
        {
            // Matches "x1,y1-x2,y2" in Jt1-to-Jt2 order, e.g. "0,0-6000,0". A grid stored the
            // other way round would not match, and Single fails on zero or several matches.
            return dm.m_Grid.Single(g => g.StdFlrID == stdFlrID && Pt(dm, g.Jt1ID) + "-" + Pt(dm, g.Jt2ID) == line);
        }

        [Fact]
        public void StartedFromTheHostBothCommandsStopAtTheLicenceCheck()
        {
            string rvt = CopyModel();
            RevitHost.Program.Main(new[] { rvt, "Hi_ExtExportModel", "Hi_ExtCreateStair" });
            // This level line shows that the model file was parsed even though both commands then
            // refused to run.
            Assert.Contains(RevitHost.Program.Log, l => l.EndsWith("Level [标高] 3F"));
            Assert.Contains("[结果] Hi_ExtExportModel: Failed 未通过授权验证，命令未执行", RevitHost.Program.Log);
            Assert.Contains("[结果] Hi_ExtCreateStair: Failed 未通过授权验证，命令未执行", RevitHost.Program.Log);
            Assert.False(File.Exists(Path.ChangeExtension(rvt, ".ydb")));
        }

        [Fact]
        public void BehindTheCheckConfirmWritesTheStoreysMembersHolesSlabsAndLoadThatTheReaderReadsBack()
        {
            string rvt = CopyModel();
            UIApplication uiApp = Open(rvt);
            // Ticks the first level cell, presses btn_AllInsertNf, turns on load export and
            // confirms. The trailing cancel token closes the dialog.
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), uiApp, "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf",
                "ui=chk_SelLoad=true", "ui=确认", "ui=取消");
            Assert.Contains("[消息] : 模型数据生成完毕，请在YJK软件中导入", RevitHost.Program.Log);
            Hi_DbModelData dm = Read(Path.ChangeExtension(rvt, ".ydb"));

            Assert.Equal(new[] { 0, 3000 }, dm.m_Floor.Select(f => f.LevelB));
            // Each floor must name its own standard floor, in the same order as m_StdFlr.
            Assert.Equal(dm.m_StdFlr.Select(s => s.ID), dm.m_Floor.Select(f => f.StdFlrID));
            Assert.All(dm.m_StdFlr, s => Assert.Equal(3000, s.Height));
            foreach (Mdl_StdFlr s in dm.m_StdFlr)
            {
                // Points are sorted as ordinal strings, so "12000,0" sorts before "6000,0". Two
                // rows of three columns 6000 apart give six joints per standard floor.
                Assert.Equal(new[] { "0,0", "0,6000", "12000,0", "12000,6000", "6000,0", "6000,6000" },
                    dm.m_Joint.Where(j => j.StdFlrID == s.ID).Select(j => Pt(dm, j.ID)).OrderBy(p => p, StringComparer.Ordinal));
                // Seven grids: two spans along y 0, two along y 6000 and three cross lines at x 0,
                // 6000 and 12000.
                Assert.Equal(7, dm.m_Grid.Count(g => g.StdFlrID == s.ID));
                // Columns and beams must refer to joints and grids of their own standard floor,
                // never to those of another.
                Assert.Equal(6, dm.m_ColSeg.Count(c => c.StdFlrID == s.ID && dm.m_Joint.Single(j => j.ID == c.JtID).StdFlrID == s.ID));
                Assert.Equal(7, dm.m_BeamSeg.Count(b => b.StdFlrID == s.ID && dm.m_Grid.Single(g => g.ID == b.GridID).StdFlrID == s.ID));
            }
            // Reflection over every list field of the model: each record with an ID field
            // contributes it, so the IDs must be unique across all tables, not only within one.
            List<int> ids = dm.GetType().GetFields().SelectMany(f => ((IList)f.GetValue(dm)).Cast<object>())
                .Where(r => r.GetType().GetField("ID") != null).Select(r => (int)r.GetType().GetField("ID").GetValue(r)).ToList();
            Assert.Equal(ids.Count, ids.Distinct().Count());

            int s1 = dm.m_Floor[0].StdFlrID;
            Mdl_BraceSeg brace = dm.m_BraceSeg.Single();
            Assert.Equal(new object[] { s1, "6000,0", "12000,0", 0, 1 },
                new object[] { brace.StdFlrID, Pt(dm, brace.Jt1ID), Pt(dm, brace.Jt2ID), brace.HDiff1, brace.HDiff2 });
            // Walls stand only on the two first-floor grids that start at the origin. Both sides
            // are sorted, so the order of m_WallSeg does not matter.
            Assert.Equal(new[] { Grid(dm, s1, "0,0-6000,0").ID, Grid(dm, s1, "0,0-0,6000").ID }.OrderBy(i => i),
                dm.m_WallSeg.Select(w => w.GridID).OrderBy(i => i));

            Mdl_WallHole door = dm.m_WallHole.Single(h => h.GridID == Grid(dm, s1, "0,0-6000,0").ID);
            Mdl_WallHoleDef doorDef = dm.m_WallHoleDef.Single(d => d.ID == door.SectID);
            Assert.Equal(new[] { 900, 2100, 2550, 0 }, new[] { doorDef.B, doorDef.H, door.Ecc, (int)door.HDiff });
            Mdl_WallHole opening = dm.m_WallHole.Single(h => h.GridID == Grid(dm, s1, "0,0-0,6000").ID);
            Mdl_WallHoleDef openingDef = dm.m_WallHoleDef.Single(d => d.ID == opening.SectID);
            Assert.Equal(new[] { 1000, 1200, 2000, 900 }, new[] { openingDef.B, openingDef.H, opening.Ecc, (int)opening.HDiff });

            // The 2F floor has an opening over the second bay: that room is a slab hole.
            Mdl_Slab hole = dm.m_Slab.Single(s => s.RoomIsHole == 1);
            // The centre (9000,3000) is the middle of the second bay, spanning x 6000 to 12000 and
            // y 0 to 6000. The single slab hole record points back at this slab.
            Assert.Equal(new object[] { s1, 9000f, 3000f, hole.ID }, new object[] { hole.StdFlrID, hole.xc, hole.yc, dm.m_SlabHole.Single().SlabID });
            Assert.All(dm.m_Slab.Where(s => s != hole), s => Assert.Equal(120, s.Thickness));

            // The line load on a 2F beam; the point load at 5800 on the column at (6000,6000) of the second storey, 2.8 m above its bottom.
            Func<Hi_DbModelData, string> loads = d => string.Join(";", d.m_LoadSeg.Select(l => d.m_BeamSeg.FindIndex(b => b.ID == l.ElementID) + " "
                + d.m_ColSeg.FindIndex(c => c.ID == l.ElementID) + " " + d.m_LoadSect.Single(s => s.ID == l.SectID).ShapeVal));
            int beam = dm.m_BeamSeg.FindIndex(b => b.GridID == Grid(dm, s1, "0,6000-6000,6000").ID);
            int col = dm.m_ColSeg.FindIndex(c => c.StdFlrID == dm.m_Floor[1].StdFlrID && Pt(dm, c.JtID) == "6000,6000");
            // The line load must come first and the point load second, each with its exact shape
            // string.
            Assert.Equal(beam + " -1 1,5,0.00,0.00,0.00,0.00,;-1 " + col + " 5,30,2.8,0.00,0.00,0.00,", loads(dm));
            // The load sections come back in this order of ElementKind.
            Assert.Equal(new[] { 12, 11 }, dm.m_LoadSect.Select(l => l.ElementKind));

            // Opened again, the dialog reads the saved settings (the load box stays checked); shifted, the model keeps its loads on the same members.
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), uiApp, "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf", "ui=tbx_MoveX=1000", "ui=tbx_MoveY=-500", "ui=确认", "ui=取消");
            // Member positions rather than coordinates are compared, so the shift leaves the
            // string unchanged as long as the member order stays the same.
            Assert.Equal(loads(dm), loads(Read(Path.ChangeExtension(rvt, ".ydb"))));
        }

        [Fact]
        public void WithAShiftTheSpaceStoreysJointsAreShiftedAsTheStoreysJointsAre()
        {
            string rvt = CopyModel();
            // Setting dgv_LevelInfo[2,3] as well produces a storey with StdFlrID -1. The Single
            // below requires exactly one floor outside it.
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), Open(rvt), "ui=dgv_LevelInfo[0,0]=true", "ui=dgv_LevelInfo[2,3]=true", "ui=btn_AllInsertNf",
                "ui=tbx_MoveX=1000", "ui=tbx_MoveY=-500", "ui=确认", "ui=取消");
            Hi_DbModelData dm = Read(Path.ChangeExtension(rvt, ".ydb"));
            // Distinct is there because the -1 standard floor may hold the same point more than
            // once.
            Func<int, string[]> joints = id => dm.m_Joint.Where(j => j.StdFlrID == id).Select(j => Pt(dm, j.ID)).Distinct().OrderBy(p => p, StringComparer.Ordinal).ToArray();
            int s1 = dm.m_Floor.Single(f => f.StdFlrID != -1).StdFlrID;
            // A shift of (1000,-500) moves every joint by (-1000,+500): (0,0) becomes (-1000,500)
            // and (12000,6000) becomes (11000,6500).
            Assert.Equal(new[] { "-1000,500", "-1000,6500", "11000,500", "11000,6500", "5000,500", "5000,6500" }, joints(s1));
            Assert.Equal(joints(s1), joints(-1));
        }

        [Fact]
        public void TheFirstLevelStaysABaseWhenAllAreSpaceAndAShiftBoxWithoutANumberWaitsForConfirm()
        {
            string rvt = CopyModel();
            // Empties tbx_MoveX, unticks and reticks a level cell, presses btn_SpaceAll, and then
            // logs the standard floor list before confirming.
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), Open(rvt), "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf", "ui=tbx_MoveX=", "ui=dgv_LevelInfo[2,0]=false",
                "ui=dgv_LevelInfo[2,0]=true", "ui=btn_SpaceAll", "see=lbx_StdFlr", "ui=确认", "ui=取消");
            // Only 2F and 3F are listed as space storeys, so the first level stays out of them.
            Assert.Contains("[看到] lbx_StdFlr: 空间层:2F; 空间层:3F", RevitHost.Program.Log);
            Assert.Contains("[消息] : 输入的数值格式不正确！", RevitHost.Program.Log);
        }

        [Fact]
        public void SplitByFloorEachWallHoleKeepsItsOwnSill()
        {
            string rvt = CopyModel();
            // Adds a second opening on the x 0 wall, spanning y 4000 to 5000 and z 300 to 1500.
            // That is 1000 by 1200 like the existing one, but with a sill of 300.
            File.AppendAllText(rvt, "opening; from=0,4000,300; to=0,5000,1500\n");
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), Open(rvt), "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf", "ui=chk_DividByFloor=true", "ui=确认", "ui=取消");
            Hi_DbModelData dm = Read(Path.ChangeExtension(rvt, ".ydb"));
            // Both sequences come from m_WallHole, so Zip pairs each hole with its own definition.
            // The two holes keep sills of 300 and 900 instead of sharing one.
            Assert.Equal(new[] { "1000x1200 300", "1000x1200 900" }, dm.m_WallHole.Select(h => dm.m_WallHoleDef.Single(d => d.ID == h.SectID)).Zip(dm.m_WallHole, (d, h) => d.B + "x" + d.H + " " + h.HDiff)
                .OrderBy(x => x, StringComparer.Ordinal));
        }

        [Fact]
        public void BeamsSideBySideEndingInAColumnAreTiedThereByRebarBeams()
        {
            // The sample's levels, types and families; two 400x800 columns and three beams 300 apart from one into the other.
            string rvt = CopyModel();
            // Keeps every line before the first column line and drops all after it. It then adds
            // two columns and three beams at y -300, 0 and 300, each running from x 0 to 6000.
            File.WriteAllLines(rvt, File.ReadAllLines(rvt).TakeWhile(l => !l.StartsWith("column")).Concat(new[] { "column; type=400x800; level=1F; top=2F; at=0,0",
                "column; type=400x800; level=1F; top=2F; at=6000,0" }).Concat(new[] { -300, 0, 300 }.Select(y => "beam; type=250x500; level=2F; from=0," + y + "; to=6000," + y)));
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), Open(rvt), "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf", "ui=确认", "ui=取消");
            Hi_DbModelData dm = Read(Path.ChangeExtension(rvt, ".ydb"));
            // Rebar beams are recognised by a section shape starting with "1,100,100,10,". The
            // expected ones are short grids on each column line joining y -300 to 0 and y 0 to
            // 300.
            List<int> rebar = dm.m_BeamSect.Where(b => b.ShapeVal.StartsWith("1,100,100,10,")).Select(b => b.ID).ToList();
            Assert.Equal(new[] { "0,-300-0,0", "0,0-0,300", "6000,-300-6000,0", "6000,0-6000,300" }, dm.m_BeamSeg.Where(b => rebar.Contains(b.SectID)).Select(b => dm.m_Grid.Single(g => g.ID == b.GridID))
                .Select(g => Pt(dm, g.Jt1ID) + "-" + Pt(dm, g.Jt2ID)).OrderBy(x => x, StringComparer.Ordinal));
        }

        [Fact]
        public void ALineLoadWithinABeamSpanIsLoadedOnThatBeamAlone()
        {
            string rvt = CopyModel();
            // Runs from x 1000 to 4000 at height 3000, inside the 0 to 6000 beam on y 0.
            File.AppendAllText(rvt, "lineload; from=1000,0,3000; to=4000,0,3000; fz=-5\n");
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), Open(rvt), "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf",
                "ui=chk_SelLoad=true", "ui=确认", "ui=取消");
            Hi_DbModelData dm = Read(Path.ChangeExtension(rvt, ".ydb"));
            int beam = dm.m_BeamSeg.Single(b => b.GridID == Grid(dm, dm.m_Floor[0].StdFlrID, "0,0-6000,0").ID).ID;
            Assert.Single(dm.m_LoadSeg, l => l.ElementID == beam);
            // Three loads: this one plus the two loads of the sample.
            Assert.Equal(3, dm.m_LoadSeg.Count);
        }

        [Fact]
        public void WithoutColumnsTheBraceIsStillExported()
        {
            string rvt = CopyModel();
            UIApplication uiApp = Open(rvt);
            // Columns are left out of the export by unticking chk_SelCol.
            Jobs.BehindTheCheck(new Hi_ExtExportModel(), uiApp, "ui=dgv_LevelInfo[0,0]=true", "ui=btn_AllInsertNf",
                "ui=chk_SelCol=false", "ui=确认", "ui=取消");
            Hi_DbModelData dm = Read(Path.ChangeExtension(rvt, ".ydb"));
            Assert.Empty(dm.m_ColSeg);
            Assert.Single(dm.m_BraceSeg);
        }

        [Fact]
        public void AWrittenDatabaseReadsBackTheSameRecordsAndAnotherWriteReplacesThem()
        {
            Hi_DbModelData dm = new Hi_DbModelData();
            dm.m_Floor.Add(new Mdl_Floor { ID = 5, No = 1, Name = "Floor1", StdFlrID = -1, Height = 3000, LevelB = -450 });
            dm.m_Joint.Add(new Mdl_Joint { ID = 6, No = 1, StdFlrID = -1, X = 1234.5f, Y = -6000, HDiff = 0.25f });
            dm.m_Slab.Add(new Mdl_Slab { ID = 7, GridsID = "1,2,3,", dead = 5.5f, EdgeSupport = "" });
            // Negative levels, fractional floats, an empty string and a name holding a quote and
            // SQL text must all come back unchanged.
            dm.m_LoadSect.Add(new Mdl_LoadSect { ID = 8, ElementKind = 12, ShapeVal = "1,5,0.00,", strName = "'); DROP TABLE Mdl_Floor; --" });
            dm.m_StdFlrPara.Add(new Mdl_StdFlrPara { nStdFlrID = -1, nKind = 23, dParas = 9999 });
            string ydb = Path.ChangeExtension(TestModel.NewModelPath(), ".ydb");
            new Hi_DbModelWtInfo().CreateDatabaseInfo(ydb, dm);

            Hi_DbModelData back = Read(ydb);
            // Each record becomes "table:value|value…" over all its public fields, with null shown
            // as "null". The comparison therefore covers every column and the record order of
            // every table.
            Func<Hi_DbModelData, string> rows = d => string.Join("\n", d.GetType().GetFields().SelectMany(f => ((IList)f.GetValue(d)).Cast<object>()
                .Select(r => f.Name + ":" + string.Join("|", r.GetType().GetFields().Select(c => c.GetValue(r) ?? "null")))));
            Assert.Equal(rows(dm), rows(back));

            dm.m_Joint.Clear();
            // Writing again to the same path without joints must not leave the earlier joint
            // behind.
            new Hi_DbModelWtInfo().CreateDatabaseInfo(ydb, dm);
            Hi_DbModelReadInfo rd = new Hi_DbModelReadInfo();
            rd.OpenDataBase(ydb);
            // Only these two tables are read. The floor must come back, while the slab written
            // above must not.
            rd.ReadTable(2);
            rd.ReadTable(5);
            rd.CloseDataBase();
            Assert.Single(rd.ReturnDtlModel().m_Floor);
            Assert.Empty(rd.ReturnDtlModel().m_Joint);
            Assert.Empty(rd.ReturnDtlModel().m_Slab);
        }

        [Fact]
        public void CurvesOnOneLineAreOneAxisCutIntoGridsAtCrossingsAndAPointNearAJointIsThatJoint()
        {
            // Every grid built here is expected to carry the 3 as its StdFlrID.
            Hi_CreateAxisSystem axs = new Hi_CreateAxisSystem(3, 50);
            axs.AddCurves(new List<Mi_Curve>
            {
                new Mi_Line(new Mi_XYZ(0, 0), new Mi_XYZ(6000, 0)),
                new Mi_Line(new Mi_XYZ(12000, 0), new Mi_XYZ(6000, 0)),
                new Mi_Line(new Mi_XYZ(3000, 3000, 3000), new Mi_XYZ(3000, -3000, 3000)),
            });
            // (3030,20) lies about 36 from the crossing at (3000,0) and is expected to merge into
            // that joint, while (9000,5000) stands alone.
            axs.AddPoints(new List<Mi_XYZ> { new Mi_XYZ(3030, 20), new Mi_XYZ(9000, 5000) });
            axs.CreateAxisData();

            Hi_DbModelData dm = new Hi_DbModelData();
            dm.m_Joint.AddRange(axs.GetJoint());
            // There is no joint at (6000,0): the shared end of the two collinear lines vanishes
            // once they form one axis. The third line's z of 3000 is dropped in plan.
            Assert.Equal(new[] { "0,0", "12000,0", "3000,-3000", "3000,0", "3000,3000", "9000,5000" },
                dm.m_Joint.Select(j => Pt(dm, j.ID)).OrderBy(p => p, StringComparer.Ordinal));
            Assert.Equal(new[] { "0,0-12000,0", "3000,-3000-3000,3000" }, axs.GetAxis().Select(a => Pt(dm, a.Jt1ID) + "-" + Pt(dm, a.Jt2ID)));
            // Each axis is cut into grids at the crossing (3000,0).
            Assert.Equal(new[] { "0,0-3000,0", "3000,0-12000,0", "3000,-3000-3000,0", "3000,0-3000,3000" },
                axs.GetGrid().Select(g => Pt(dm, g.Jt1ID) + "-" + Pt(dm, g.Jt2ID)));
            Assert.All(axs.GetGrid(), g => Assert.Equal(3, g.StdFlrID));
            // Six joints, four grids and two axes give twelve IDs, so IDs are unique across all
            // three kinds.
            Assert.Equal(12, axs.GetJoint().Select(j => j.ID).Concat(axs.GetGrid().Select(g => g.ID)).Concat(axs.GetAxis().Select(a => a.ID)).Distinct().Count());
        }

        [Fact]
        public void AnArcAxisRunsCounterClockwiseAndNamesItsCentreJointInJt1()
        {
            Hi_CreateAxisSystem axs = new Hi_CreateAxisSystem(3);
            axs.AddCurves(new List<Mi_Curve>
            {
                new Mi_Arc(new Mi_XYZ(6000, 0), new Mi_XYZ(0, 6000), new Mi_XYZ(0, 0)),
                new Mi_Line(new Mi_XYZ(0, 0), new Mi_XYZ(6000, 6000)),
            });
            axs.CreateAxisData();

            Hi_DbModelData dm = new Hi_DbModelData();
            dm.m_Joint.AddRange(axs.GetJoint());
            // The arc axis is the one with a negative Jt1ID. Negating it gives the ID of the
            // centre joint.
            Mdl_Axis arc = axs.GetAxis().Single(a => a.Jt1ID < 0);
            Assert.Equal("0,0", Pt(dm, -arc.Jt1ID));
            // Runs counter-clockwise from (6000,0) to (0,6000), cut in two at the crossing with
            // the line.
            Assert.Equal(new[] { "6000,0-4243,4243", "4243,4243-0,6000" },
                axs.GetGrid().Where(g => g.AxisID == arc.ID).Select(g => Pt(dm, g.Jt1ID) + "-" + Pt(dm, g.Jt2ID)));
        }
    }
}
