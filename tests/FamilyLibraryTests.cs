/*
 * Tests the family library against a library built anew in a fresh configuration folder for each
 * test. The dialog is played through the host's Main with ui, see and file tokens, and its log
 * lines are checked. The stored rows are then queried with Hi_DbFamilyManage, where conditions
 * queued by AddCondition apply to the next query. Rows opens, queues, queries and closes in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using RevitModel;
using RevitTool;
using Xunit;

namespace Tests
{
    public class FamilyLibraryTests
    {
        /// <summary>A fresh application data folder, so the library is made anew and the user's is not touched.</summary>
        private static void NewLibrary()
        {
            // The variable is process-wide, so it has to be set before the first library access,
            // as each test does first.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "revitmodel-tests", Guid.NewGuid().ToString("N")));
        }

        private static List<DbFamilySection> Rows(string barType, string kind, string mat)
        {
            Hi_DbFamilyManage db = new Hi_DbFamilyManage();
            db.OpenDataBase();
            // All three conditions are queued before the query, which uses them together.
            db.AddCondition("BarType", barType);
            db.AddCondition("Kind", kind);
            db.AddCondition("Mat", mat);
            List<DbFamilySection> rows = db.FindFamilyInfo();
            db.CloseDataBase();
            return rows;
        }

        private static void Run(params string[] tokens)
        {
            // The model path comes first, then the command name, then the tokens. LastError
            // staying null is checked after every run.
            RevitHost.Program.Main(new[] { TestModel.NewModelPath(), "Hi_ExtFamilyManage" }.Concat(tokens).ToArray());
            Assert.Null(RevitHost.Program.LastError);
        }

        [Fact]
        public void StartedFromTheHostTheDialogKeepsTheLibrary()
        {
            NewLibrary();
            string square = TestModel.Data("FamilyLibrary/方柱.rfa"), rect = TestModel.Data("混凝土-矩形-柱.rfa");
            // Picks a tree node, views the lists, adds a family from a file and edits the second
            // row twice (its file, then its note). It then sets a representative with the compare
            // cells and deletes a family before closing.
            Run(@"ui=tv_FamilySymbol=结构柱\矩形", "see=dgv_FamilyList", "see=dgv_FamilySymbolPara", "ui=dgv_FamilySymbol[1,0]", "see=dgv_FamilySymbolPara",
                "ui=添加族", "ui=rbt_FromFile", "ui=加载族文件", "file=" + square, "ui=确定", "see=dgv_FamilySymbolPara",
                "ui=dgv_FamilyList[1,1]", "ui=编辑族", "ui=rbt_FromFile", "ui=加载族文件", "file=" + rect, "ui=tbx_FamilyNote=改", "ui=确定",
                "ui=编辑族", "ui=tbx_FamilyNote=改过", "ui=确定",
                "ui=设为代表族", "ui=dgv_FamilyCompare[0,1]=宽", "ui=dgv_FamilyCompare[1,1]=高", "ui=设置完成",
                "ui=rdb_FamilyMs", "ui=删除族", "ui=close");
            List<string> log = RevitHost.Program.Log;
            Assert.Contains(log, l => l.StartsWith("[看到] dgv_FamilyList: 是,NORRATRO-矩形-混凝土柱,") && l.EndsWith("NORRATRO-矩形柱-混凝土.rfa, "));
            // The parameter grid is seen three times: the first row, then the second row, then
            // after the add.
            Assert.Equal(new[] { "[看到] dgv_FamilySymbolPara: b,500; h,500", "[看到] dgv_FamilySymbolPara: b,600; h,600", "[看到] dgv_FamilySymbolPara: b,500; h,500" },
                log.Where(l => l.StartsWith("[看到] dgv_FamilySymbolPara")));

            List<DbFamilySection> rows = Rows("结构柱", "矩形", "混凝土");
            // After the edits, the seeded family is no longer the representative and the edited
            // one is.
            Assert.Equal(new[] { "NORRATRO-矩形-混凝土柱:否", "混凝土-矩形-柱:是" }, rows.Select(r => r.Name + ":" + r.Dep));
            DbFamilySection mine = rows[1];
            // The path is the second file, since the edit replaced the first, and the note comes
            // from the later edit.
            Assert.Equal(new[] { rect, "改过", "宽", "高", "" }, new[] { mine.PATH, mine.NOTE, mine.B, mine.H, mine.U });
            Assert.Empty(Rows("结构柱", "矩形", "钢"));
        }

        [Fact]
        public void MistakesGetTheirMessageAndChangeNothing()
        {
            NewLibrary();
            string rect = TestModel.Data("混凝土-矩形-柱.rfa");
            Run(@"ui=tv_FamilySymbol=结构柱\十字劲", "ui=删除族", "ui=删除族", "ui=设为代表族",
                "ui=添加族", "ui=rbt_FromFile", "ui=确定", "ui=加载族文件", "file=" + rect, "ui=确定",
                "ui=添加族", "ui=rbt_FromFile", "ui=加载族文件", "file=" + rect, "ui=确定", "ui=close");
            // The equality needs exactly these messages in this order, so any extra message line
            // would fail it.
            Assert.Equal(new[] { "[消息] : 请选择一个族条目！", "[消息] : 名称不能为空", "[消息] : 命名重复，请重新修改族名称" },
                RevitHost.Program.Log.Where(l => l.StartsWith("[消息]")));
            // The OK refused for want of a name does not stop the next one; the first family of an empty list represents it.
            Assert.Equal(new[] { "混凝土-矩形-柱:是" }, Rows("结构柱", "十字劲", "混凝土").Select(r => r.Name + ":" + r.Dep));
        }

        [Fact]
        public void RestoringTheDefaultsReseedsTheLibrary()
        {
            NewLibrary();
            Run(@"ui=tv_FamilySymbol=结构框架\工字形", "ui=删除族", "ui=恢复默认", "ui=close");
            Assert.Contains("[消息] : 恢复成功!", RevitHost.Program.Log);
            // Restoring brings back exactly one seeded row for the kind whose family was deleted.
            Assert.Equal("NORRATRO-工字形-混凝土", Rows("结构框架", "工字形", "混凝土").Single().Name);
        }

        [Fact]
        public void EachSeededKindHasOneRepresentativeWhoseFileOpensWithTheKindsSizes()
        {
            NewLibrary();
            Hi_DbFamilyManage db = new Hi_DbFamilyManage();
            db.OpenDataBase();
            db.AddCondition("Dep", "是");
            List<DbFamilySection> rows = db.FindFamilyInfo();
            db.CloseDataBase();
            // 2·5 + 2·7 + 2 = 26 representatives, one per bar type, kind and material, as the
            // distinct check below requires.
            Assert.Equal(2 * 5 + 2 * 7 + 2, rows.Count);
            Assert.Equal(rows.Count, rows.Select(r => r.BarType + r.Kind + r.Mat).Distinct().Count());
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            // Rows whose PATH is "从样板" are not opened.
            foreach (DbFamilySection r in rows.Where(r => r.PATH != "从样板"))
            {
                Document doc = app.OpenDocumentFile(r.PATH);
                List<string> letters = Hi_TString.GetSecCharByType(Hi_TString.GetBarSectionID(r.Kind)).Select(s => s.ToLower()).ToList();
                // The family's parameters must be the kind's section letters, lowercased and in
                // the same order.
                Assert.Equal(letters, doc.FamilyManager.GetParameters().Select(p => p.Definition.Name));
                Assert.NotEmpty(doc.FamilyManager.Types);
            }
        }

        [Fact]
        public void QueriesUseTheQueuedConditionsOnceAndKeepQuotes()
        {
            NewLibrary();
            Hi_DbFamilyManage db = new Hi_DbFamilyManage();
            db.OpenDataBase();
            DbFamilySection fs = new DbFamilySection { Dep = "否", BarType = "结构柱", Kind = "矩形", Mat = "钢", Name = "a", PATH = "p", NOTE = "" };
            db.AddRecordValue(fs);
            // Adding a record sets its No, here 26.
            Assert.Equal(26, fs.No);
            db.AddCondition("Name", "O'Neil");
            db.AddCondition("B", "b'");
            // The queued pairs are written as values to the row of fs, and one changed row is
            // reported.
            Assert.Equal(1, db.ModifyRecordValueBySQL(fs));
            db.AddCondition("Name", "O'Neil");
            // Looking the row up by the new name returns B as "b'", so quotes in both names and
            // values survive.
            Assert.Equal("b'", db.FindFieldInfo("B"));
            // The conditions went with the last query: none left matches nothing.
            Assert.Empty(db.FindFamilyInfo());
            db.CloseDataBase();
        }
    }
}
