using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The insert-info jobs, run from the host on tests/Data/InsertInfo: a two-storey model whose
    /// members stand where those of the hand-made structural model stand, with hand-made
    /// pre-processing results and construction-drawing data (see the .sql files).
    /// </summary>
    public class InsertInfoTests
    {
        private Document m_doc;

        /// <summary>The model in a fresh folder with its databases made from the scripts; noSql leaves those out.</summary>
        private static string Project(params string[] noSql)
        {
            return Project(false, noSql);
        }

        /// <summary>With bShift the Revit model lies 1000 mm further in x, and its base point file says so.</summary>
        private static string Project(bool bShift, params string[] noSql)
        {
            string rvt = TestModel.NewModelPath();
            string dir = Path.GetDirectoryName(rvt);
            Directory.CreateDirectory(Path.Combine(dir, "施工图"));
            foreach (string f in Directory.GetFiles(TestModel.Data("InsertInfo")))
            {
                string name = Path.GetFileNameWithoutExtension(f);
                if (!f.EndsWith(".sql"))
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
                else if (!noSql.Contains(name))
                    Sql(Path.Combine(dir, name.StartsWith("model_Rc") ? "施工图" : "", name + ".ydb"), File.ReadAllText(f));
            }
            if (bShift)
            {
                File.WriteAllText(rvt, Regex.Replace(File.ReadAllText(rvt), @"\b(from|to|at|outline)=([^;\n]*)", m => m.Groups[1].Value + "=" +
                    Regex.Replace(m.Groups[2].Value, @"(^| )(-?[0-9]+)", p => p.Groups[1].Value + (int.Parse(p.Groups[2].Value) + 1000))));
                File.WriteAllText(Path.ChangeExtension(rvt, null) + "_BasePt.txt", "基点\nRevit坐标值 = 1000,0,0,\nYjk坐标值 = 0,0,0,0,\n");
            }
            return rvt;
        }

        private static void Sql(string ydb, string script)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + ydb))
            {
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = script;
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>Opens the model with a shared-parameter file of its own and plays the tokens from the host.</summary>
        private void Run(string rvt, params string[] tokens)
        {
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            app.SharedParametersFilename = Path.ChangeExtension(rvt, ".txt");
            m_doc = app.OpenDocumentFile(rvt);
            RevitHost.Program.Play(new UIApplication(app) { ActiveUIDocument = new UIDocument(m_doc) }, tokens);
            Assert.Null(RevitHost.Program.LastError);
        }

        /// <summary>The values of a parameter on the elements (by id from 100000, in model file order); null where it is not bound.</summary>
        private string[] Values(string name, params int[] ids)
        {
            return ids.Select(i => m_doc.GetElement(new ElementId(100000 + i)).LookupParameter(name)).Select(p => p == null ? null : p.AsString() ?? "").ToArray();
        }

        // Element ids (less 100000): columns 13 (0,0) 1F, 14 (6000,0) 1F, 15 (0,0) 2F, 16 (6000,0) 2F,
        // 17 the slanted column; beams 18 (y 0) 2F, 19 (y 6000) 2F, 20 (y 3000, not in the structural
        // model) 2F, 21 (y 0) 3F; walls 22 1F (with opening 23), 24 2F; floors 25, 26; direct shapes 27 1F, 28 2F.

        [Fact]
        public void BeamPreInfoListsItsDefinitionsAndWritesEachFloorsSettingsToTheMatchedBeams()
        {
            string rvt = Project();
            Run(rvt, "Hi_ExtInsertPreInfoBeam", "see=dgv_InsertInfo", "ui=全选", "ui=确认");
            Assert.Contains(RevitHost.Program.Log, l => l.StartsWith("[看到] dgv_InsertInfo: False,梁混凝土强度等级,新建参数; ,梁刚度系数,新建参数;")
                && l.EndsWith(",梁活荷载折减,新建参数"));
            Assert.Equal(new[] { "C30", "C40", "", "C35" }, Values("梁混凝土强度等级", 18, 19, 20, 21));
            Assert.Equal(new[] { "0.86", "1.00", "", "1.00" }, Values("梁刚度系数", 18, 19, 20, 21));
            Assert.Equal(new[] { "铰接", "固定", "半铰接" }, Values("左端约束情况", 18, 19, 21));
            Assert.Equal(new[] { "否", "是" }, Values("是否连梁", 18, 19));
            // Bound to the framing only, under the group of the shared-parameter file.
            Assert.Equal(new string[] { null, null }, Values("梁混凝土强度等级", 13, 22));
            Assert.Equal(BuiltInParameterGroup.PG_GEOMETRY, m_doc.GetElement(new ElementId(100018)).LookupParameter("梁刚度系数").Definition.ParameterGroup);
            string[] shared = File.ReadAllLines(Path.ChangeExtension(rvt, ".txt"));
            Assert.Contains("GROUP\t1\t前处理计算参数", shared);
            Assert.Equal(25, shared.Count(l => l.StartsWith("PARAM\t") && l.EndsWith("\tTEXT\t\t1\t1\t\t1")));
        }

        [Fact]
        public void ColumnPreInfoWritesTheLengthFactorsAndRestraintsOfEachColumnsOwnFloor()
        {
            Run(Project(), "Hi_ExtInsertPreInfoColumn", "ui=全选", "ui=确认");
            Assert.Equal(new[] { "C40", "", "C45" }, Values("柱混凝土强度等级", 13, 14, 15));
            Assert.Equal(new[] { "1.25", "1.10" }, Values("柱X向计算长度系数", 13, 15));
            Assert.Equal(new[] { "0.90", "0.80" }, Values("柱X向无侧移计算长度系数", 13, 15));
            Assert.Equal(new[] { "铰接", "固定" }, Values("柱底端约束", 13, 15));
        }

        [Fact]
        public void BracePreInfoTellsTheTransferBraceByItsOwnFlag()
        {
            Run(Project(), "Hi_ExtInsertPreInfoBrace", "ui=全选", "ui=确认");
            // 框支撑 0, 转换撑 1.
            Assert.Equal(new[] { "是" }, Values("是否是转换撑", 17));
        }

        [Fact]
        public void EdgeMemberRebarGoesToTheDirectShapesOfEachFloorAndTheColumnsInsideWithGradeLetters()
        {
            Run(Project(true), "Hi_ExtInsertRebarInfoEdgeM", "ui=全选", "ui=确认");
            Assert.Equal(new[] { "GBZ1", "GBZ1", "GBZ2", "", "" }, Values("边缘构件名称", 27, 28, 14, 13, 16));
            Assert.Equal(new[] { "6C16", "6C14", "8D20" }, Values("纵筋", 27, 28, 14));
            Assert.Equal(new[] { "A8@100", "A8@150", "C8@100" }, Values("箍筋", 27, 28, 14));
            Assert.Equal(new string[] { null, null }, Values("纵筋", 18, 22));
        }

        [Fact]
        public void ColumnRebarTakesTheSpanOfEachColumnsOwnStoreyAndInWallColumnsOnlyTheirFloors()
        {
            string rvt = Project();
            Run(rvt, "Hi_ExtInsertRebarInfoColumn", "ui=全选", "ui=确认");
            Assert.Equal(new[] { "4C22", "4C25", "4C20", "", "" }, Values("角筋", 13, 14, 15, 16, 17));
            Run(rvt, "Hi_ExtInsertRebarInfoEdgeColumn", "ui=全选", "ui=确认");
            Assert.Equal(new[] { "", "BKZ1", "", "" }, Values("柱名称", 13, 14, 15, 16));
        }

        [Fact]
        public void WallRebarJoinsTheBodiesBesideTheOpeningAndPutsTheWallBeamOverIt()
        {
            Run(Project(), "Hi_ExtInsertRebarInfoWallBody", "ui=全选", "ui=确认", "Hi_ExtInsertRebarInfoWallBeam",
                "ui=dgv_InsertInfo[1,0]=true", "ui=dgv_InsertInfo[8,0]=true", "ui=确认");
            Assert.Equal(new[] { "Q1|Q2", "" }, Values("墙身名称", 22, 24));
            Assert.Equal(new[] { "C10@200|C8@200", "2|2" }, Values("水平分布筋", 22).Concat(Values("分布筋排数", 22)));
            Assert.Equal(new[] { "LL1", "" }, Values("墙梁名称", 22, 24));
            Assert.Equal(new[] { "2C20", null }, Values("上筋", 22).Concat(Values("下筋", 22)));
        }

        [Fact]
        public void SlabRebarWantsTheSlabDrawingAndFindsASlabWithoutVerticesByItsCentre()
        {
            string rvt = Project("model_RcSlab");
            Autodesk.Revit.UI.TaskDialog.Shown.Clear();
            Run(rvt, "Hi_ExtInsertRebarInfoSlab", "ui=全选", "ui=确认");
            Assert.Equal(new[] { "提示: 未生成楼板施工图，请查看" }, Autodesk.Revit.UI.TaskDialog.Shown);
            Assert.Equal(new[] { "", "" }, Values("板底X向", 25, 26));

            // As the export writes slabs: their centre, no vertices; the first one lies outside the floors.
            string dir = Path.GetDirectoryName(rvt);
            Sql(Path.ChangeExtension(rvt, ".ydb"), "DELETE FROM Mdl_Slab; INSERT INTO Mdl_Slab (ID, StdFlrID, VertexX, VertexY, xc, yc) " +
                "VALUES (600, 10, '', '', 9000, 0), (601, 10, '', '', 3000, 3000);");
            Sql(Path.Combine(dir, "施工图", "model_RcSlab.ydb"), File.ReadAllText(TestModel.Data("InsertInfo/model_RcSlab.sql")));
            Run(rvt, "Hi_ExtInsertRebarInfoSlab", "ui=全选", "ui=确认");
            Assert.Equal(new[] { "C8@200", "C8@200" }, Values("板底X向", 25, 26));
            Assert.Equal(new[] { "C8@180", "C10@200", "" }, Values("板底Y向", 25).Concat(Values("板顶X向", 25)).Concat(Values("板顶Y向", 25)));
        }
    }
}
