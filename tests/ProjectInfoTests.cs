using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using RevitModel;
using RevitTool;
using Xunit;

namespace Tests
{
    public class ProjectInfoTests
    {
        private static Family Model(UIApplication uiApp)
        {
            Document doc = uiApp.ActiveUIDocument.Document;
            Family family = null;
            TestModel.Change(doc, () =>
            {
                Level level = new FilteredElementCollector(doc).OfClass(typeof(Level)).Cast<Level>().First();
                WallType wt = new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().First();
                FloorType ft = new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().First();
                Wall wall = Wall.Create(doc, Line.CreateBound(TestModel.Mm(0, 0, 0), TestModel.Mm(6000, 0, 0)), wt.Id, level.Id, 3000 / 304.8, 0, false, true);
                doc.Create.NewOpening(wall, TestModel.Mm(1000, 0, 0), TestModel.Mm(1900, 0, 2100));
                CurveArray profile = new CurveArray();
                profile.Append(Line.CreateBound(TestModel.Mm(0, 0, 0), TestModel.Mm(6000, 0, 0)));
                profile.Append(Line.CreateBound(TestModel.Mm(6000, 0, 0), TestModel.Mm(0, 6000, 0)));
                profile.Append(Line.CreateBound(TestModel.Mm(0, 6000, 0), TestModel.Mm(0, 0, 0)));
                doc.Create.NewFloor(profile, ft, level, true);
                doc.LoadFamily(TestModel.Data("混凝土-矩形-柱.rfa"), out family);
                FamilySymbol symbol = (FamilySymbol)doc.GetElement(family.GetFamilySymbolIds().First());
                symbol.Activate();
                doc.Create.NewFamilyInstance(TestModel.Mm(0, 0, 0), symbol, level, StructuralType.Column);
            });
            return family;
        }

        [Fact]
        public void StartedFromTheHostItStopsAtTheLicenceCheck()
        {
            string rvt = TestModel.NewModelPath();
            RevitHost.Program.Main(new[] { rvt, "Hi_ExtProjectInfo" });
            Assert.Contains(RevitHost.Program.Log, l => l.StartsWith("[结果] Hi_ExtProjectInfo: Failed 未通过授权验证"));
            Assert.Empty(Directory.GetFiles(Path.GetDirectoryName(rvt)));
        }

        [Fact]
        public void BehindTheCheckTheDialogWritesTheMatchFileThatReadMatchParaReads()
        {
            string rvt = TestModel.NewModelPath();
            UIApplication uiApp = TestModel.Open(rvt);
            Family column = Model(uiApp);
            Jobs.BehindTheCheck(new Hi_ExtProjectInfo(), uiApp, "ui=tv_RevitFamily=" + column.Name,
                "ui=tv_RevitFamily=+" + column.Name, "ui=截面匹配", "ui=close");
            Assert.Contains("[消息] : 匹配成功", RevitHost.Program.Log);

            Document doc = uiApp.ActiveUIDocument.Document;
            Hi_PiParameter pi = new Hi_PiParameter(new Hi_TCommandData(new ExternalCommandData(uiApp)));
            Assert.True(pi.ReadMatchPara());
            PiSection col = pi.ReturnMatchPara(column.Id.IntegerValue);
            Assert.Equal(1, col.secType);
            Assert.Equal(new[] { "矩形", "b", "h", "混凝土" }, col.paraValue.Values);
            WallType wt = new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().First();
            Assert.Equal("200", pi.ReturnMatchPara(wt.Id.IntegerValue).paraValue["厚度(mm)"]);
            FloorType ft = new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().First();
            Assert.Equal(-3, pi.ReturnMatchPara(ft.Id.IntegerValue).secType);
            Assert.Equal("2100", pi.ReturnMatchPara(9002100).paraValue["洞口高度"]);
        }

        [Fact]
        public void AMatchNamingAParameterTheFamilyLacksIsRefusedAndCancelRemovesAMatch()
        {
            string rvt = TestModel.NewModelPath();
            UIApplication uiApp = TestModel.Open(rvt);
            Family column = Model(uiApp);
            Jobs.BehindTheCheck(new Hi_ExtProjectInfo(), uiApp, "ui=tv_RevitFamily=" + column.Name,
                "ui=tv_RevitFamily=+" + column.Name, "ui=dgv_NorratroPara[1,1]=b+x", "ui=截面匹配",
                "ui=tv_RevitFamily=+900X2100", "ui=取消匹配", "ui=close");
            Assert.Contains("[消息] : " + column.Name + "不存在名称为b+x的参数，请检查!", RevitHost.Program.Log);

            Hi_PiParameter pi = new Hi_PiParameter(new Hi_TCommandData(new ExternalCommandData(uiApp)));
            pi.ReadMatchPara();
            Assert.Null(pi.ReturnMatchPara(column.Id.IntegerValue));
            Assert.Null(pi.ReturnMatchPara(9002100));
        }

        [Fact]
        public void AfterAFamilyItsCategoryCanBeChosenAndTheTypeBoxChanged()
        {
            UIApplication uiApp = TestModel.Open(TestModel.NewModelPath());
            Family column = Model(uiApp);
            Jobs.BehindTheCheck(new Hi_ExtProjectInfo(), uiApp, "ui=tv_RevitFamily=" + column.Name, "ui=tv_RevitFamily=结构柱",
                "ui=cbx_RevitPara=400x800", "ui=close");
        }

        [Fact]
        public void AnUnsavedModelGetsItsMessage()
        {
            UIApplication uiApp = TestModel.Open("");
            Jobs.BehindTheCheck(new Hi_ExtProjectInfo(), uiApp);
            Assert.Contains("[消息] : 未找到模型保存路劲个，请先保存模型！", RevitHost.Program.Log);
        }
    }
}
