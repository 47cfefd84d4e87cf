using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitModel;
using RevitTool;
using Xunit;

namespace Tests
{
    public class MarkTests
    {
        /// <summary>The sample model of tests/Data/Marks (with its match file and families) in a fresh folder.</summary>
        private static string CopyModel()
        {
            string rvt = TestModel.NewModelPath();
            foreach (string f in Directory.GetFiles(TestModel.Data("Marks")))
                File.Copy(f, Path.Combine(Path.GetDirectoryName(rvt), Path.GetFileName(f)));
            return rvt;
        }

        [Fact]
        public void FromTheHostEachMarkWritesItsSectionTextsInThePlanAndDeleteRemovesOnlyItsKind()
        {
            string rvt = CopyModel();
            RevitHost.Program.Main(new[] { rvt, "view=3F", "Hi_ExtMarkBeamSec", "Hi_ExtMarkSlabEcc",
                "view=2F", "Hi_ExtMarkBeamSec", "Hi_ExtMarkColumnSec", "Hi_ExtMarkWallSec", "Hi_ExtMarkSlabSec", "ui=确认",
                "Hi_ExtDeleteBeamMark", "view={三维}", "Hi_ExtMarkColumnSec" });
            // Cuts off the log prefix, so only type, view, position and text are compared.
            List<string> notes = RevitHost.Program.Log.Where(l => l.Contains(" TextNote ")).Select(l => l.Substring(l.IndexOf("类型="))).ToList();
            Assert.Equal(new[]
            {
                "类型=梁截面标注 视图=3F 位置=(3000,475,0) 文字=250X500",
                "类型=楼板信息标注 视图=3F 位置=(3000,3350,5950) 文字=50",
                "类型=柱截面标注 视图=2F 位置=(1007.5,50,0) 文字=300X600",
                "类型=柱截面标注 视图=2F 位置=(6907.5,-200,0) 文字=400X800",
                "类型=墙厚度标注 视图=2F 位置=(3000,6550,0) 文字=h = 200",
                // The dialog offers the thickness most floors of the plan have (120) and marks only the others.
                "类型=楼板信息标注 视图=2F 位置=(15000,3350,3000) 文字=t = 150",
            }, notes);
            // Only the column mark asked for in the 3D view gives this message, and only once.
            Assert.Equal(1, RevitHost.Program.Log.Count(l => l == "[消息] : 请在平面视图中插入截面标注！"));
        }

        [Fact]
        public void OutsideAPlanViewTheSlabThicknessBoxIsEmptyAndConfirmAsksForAWholeNumber()
        {
            string rvt = CopyModel();
            // close shuts the dialog that stays open after the refused confirm.
            RevitHost.Program.Main(new[] { rvt, "view={三维}", "Hi_ExtMarkSlabSec", "ui=确认", "ui=close" });
            Assert.Null(RevitHost.Program.LastError);
            Assert.Contains("[消息] : 请输入整数板厚！", RevitHost.Program.Log);
        }

        [Fact]
        public void LabelStylesSavedInTheDialogAreThoseOfTheNextMark()
        {
            string rvt = CopyModel();
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            UIApplication uiApp = new UIApplication(app) { ActiveUIDocument = new UIDocument(app.OpenDocumentFile(rvt)) };
            RevitHost.Program.Play(uiApp, new object[] { "Hi_ExtMarkParameter", "ui=dgv_ElemSizeType[1,1]=5",
                "ui=dgv_ElemSizeType[1,2]=0.8", "ui=dgv_ElemSizeType[1,3]=DejaVu Sans", "ui=close", "view=2F", "Hi_ExtMarkColumnSec" });
            Assert.Null(RevitHost.Program.LastError);
            // The second line of the file holds the column style, after the beam style.
            Assert.Equal("柱截面,5,0.8,DejaVu Sans", File.ReadAllLines(Path.ChangeExtension(rvt, null) + "_MarkPara.ini")[1]);
            TextNoteType type = Hi_TFamily.FindTextNoteTpye(uiApp.ActiveUIDocument.Document, "柱截面标注");
            // Revit keeps text size in feet, so 5 mm is stored as 5 / 304.8 ft.
            Assert.Equal(5, type.get_Parameter(BuiltInParameter.TEXT_SIZE).AsDouble() * 304.8, 6);
            Assert.Equal(0.8, type.get_Parameter(BuiltInParameter.TEXT_WIDTH_SCALE).AsDouble(), 6);
            Assert.Equal("DejaVu Sans", type.get_Parameter(BuiltInParameter.TEXT_FONT).AsString());
        }

        [Fact]
        public void WithoutAFileTheFourDefaultStylesAreUsedAndAFileIsReadLineByLineSkippingBlankOnes()
        {
            string rvt = TestModel.NewModelPath();
            // A new model path has no style file beside it, so the defaults apply.
            Hi_MarkParaData pd = new Hi_MarkParaData(new Hi_TCommandData(new ExternalCommandData(TestModel.Open(rvt))));
            pd.GetLabSty();
            Assert.Equal(new[] { "梁截面", "柱截面", "墙厚", "板厚" }, pd.GetTextStyle().Select(t => t.strLabSty));
            Assert.All(pd.GetTextStyle(), t => Assert.Equal(3.5f, t.fTextHt));
            Assert.All(pd.GetTextStyle(), t => Assert.Equal(0.7f, t.fWidthRt));
            // The default font depends on the fonts installed.
            Assert.Equal(Hi_TString.GetSystemFont().Contains("Revit") ? "Revit" : "Arial", pd.GetTextStyle("板厚").strFont);

            // Blank and whitespace-only lines are skipped. Styles absent from the file are not
            // filled in from the defaults.
            File.WriteAllLines(Path.ChangeExtension(rvt, null) + "_MarkPara.ini", new[] { "梁截面,2.5,1,宋体", "", "  ", "墙厚,4,0.5,黑体" });
            pd.ClearData();
            pd.GetLabSty();
            Assert.Equal(new[] { "梁截面", "墙厚" }, pd.GetTextStyle().Select(t => t.strLabSty));
            Assert.Equal(4f, pd.GetTextStyle("墙厚").fTextHt);
            Assert.Equal("宋体", pd.GetTextStyle("梁截面").strFont);
            // A missing style comes back as an object with a null name, not as null.
            Assert.Null(pd.GetTextStyle("柱截面").strLabSty);
        }
    }
}
