/*
 * Tests the drawing-file path end to end. Hi_CstDwyInfo parses the sample BeamPlan3.dwy into
 * layers, colours, lines, polylines, hatches, dimensions and texts. The Hi_ExtDrawing commands,
 * played through RevitHost with scripted dialog input, draw those entities into a plan view per
 * floor at the stored base point, leaving out layers the base-map settings name. Hi_ExtDelDrawing
 * then removes what was drawn. Project builds the fixture the drawing tests share: levels, a
 * structural database, drawing files, settings and a base point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitData;
using RevitGeo;
using RevitModel;
using RevitTool;
using Xunit;
using Color = System.Drawing.Color;

namespace Tests
{
    public class DrawingFileTests
    {
        // Opened as Hi_LinerMapDraw opens it: the path without its ".dwy".
        private static Hi_CstDwyInfo Open()
        {
            string path = TestModel.Data("Drawing/BeamPlan3.dwy");
            Hi_CstDwyInfo.OpenCstDwy(path.Substring(0, path.Length - 4));
            // OpenCstDwy loads into state held by the class itself, so LoadCstDwyInfo has
            // something to return only after it and until CloseCstDwy.
            return Hi_CstDwyInfo.LoadCstDwyInfo();
        }

        [Fact]
        public void LayersAndColoursAreFoundByEntityId()
        {
            Hi_CstDwyInfo dwy = Open();
            // Layer names come back in the order the file lists them; entity 103 lies on 梁 and is
            // green.
            Assert.Equal(new[] { "轴线", "梁", "柱", "尺寸", "文字" }, dwy.ReturnLayNames());
            Assert.Equal("梁", dwy.ReturnLayNameById(103));
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), Hi_CstDwyInfo.ReturEntColorByID(103).ToArgb());
            Hi_CstDwyInfo.CloseCstDwy();
            Assert.Null(Hi_CstDwyInfo.LoadCstDwyInfo());
        }

        [Fact]
        public void CurvesPolylinesAndHatchesKeepTheirGeometry()
        {
            Hi_CstDwyInfo dwy = Open();
            Hi_DrawCurve line = dwy.ReturnLine()[0];
            Assert.Equal(18, line.nWidth);
            Assert.False(line.Cv.IsArc);
            Assert.Equal(6000, line.Cv.EndPoint2.X);
            // The second curve is a full circle: an arc whose ends meet within 1 unit and whose
            // length, 2π·3000, fits a radius of 3000.
            Mi_Curve circle = dwy.ReturnLine()[1].Cv;
            Assert.True(circle.IsArc && circle.EndPoint1.Equal2D(circle.EndPoint2, 1));
            Assert.Equal(2 * Math.PI * 3000, circle.Length(), 6);

            Hi_DrawPolyCurve poly = dwy.ReturnPoly()[0];
            // Each of the polyline's two segments keeps its own width, 50 then 36.
            Assert.Equal(new[] { 50.0, 36.0 }, poly.dWidthS);
            Assert.Equal(2, poly.Pc.SegNum);
            // The clockwise arc from (6000,0) to (6000,1000) bulges to the left of x = 6000.
            Mi_XYZ mid = poly.Pc.GetSegCurve(1).PointAt(0.5);
            // The arc is a half circle of radius 500 about (6000,500), so its middle point is
            // (5500,500).
            Assert.Equal(5500, mid.X, 6);
            Assert.Equal(500, mid.Y, 6);

            Mi_Area area = dwy.ReturnHatch()[0].Area;
            Assert.Equal(4, area.SegNum);
            // With a tolerance of 0, (200,-200) lies inside the hatch's four-edge boundary and
            // (300,0) outside.
            Assert.True(area.PtIn(new Mi_XYZ(200, -200), 0));
            Assert.False(area.PtIn(new Mi_XYZ(300, 0), 0));
        }

        [Fact]
        public void DimensionsSingleAndMultiLineTextsAreReadApart()
        {
            Hi_CstDwyInfo dwy = Open();
            Hi_DrawDim dim = Assert.Single(dwy.ReturnDim());
            // The dimension line lies at y = -800, below the measured points, and its text is the
            // measured 6000.
            Assert.Equal(-800, dim.ptLn.Y);
            Assert.Equal(6000, dim.pt2.X);
            Assert.Equal("6000", dim.strValue);

            Hi_DrawText text = Assert.Single(dwy.ReturnText());
            Assert.Equal(Math.PI / 2, text.dAng, 9);
            Assert.Equal(300, text.dHeight);
            Assert.Equal(48, text.wdAlign);
            Assert.Equal("KL1(2) 300x600", text.strValue);
            // A single-line text keeps its words in strValue and leaves strMtValue null; a
            // multi-line one keeps a list of lines instead.
            Assert.Null(text.strMtValue);

            Hi_DrawText mtext = Assert.Single(dwy.ReturnMText());
            Assert.Equal(new[] { "G2C12", "N2C14" }, mtext.strMtValue);
            Assert.Equal(107, mtext.nObjID);
        }

        /// <summary>
        /// A project of three levels over a structural model of two floors (tops at 3000 and 6000),
        /// the drawing files named (each the sample drawing with one more hatch on 边缘构件填充), a
        /// base map that leaves out 轴线 and 边缘构件填充, and a base point that moves the structural
        /// origin to (1000, 2000).
        /// </summary>
        private static UIApplication Project(params string[] dwys)
        {
            string rvt = TestModel.NewModelPath();
            string dir = Path.GetDirectoryName(rvt);
            // The model file lists its levels as text: 2F and 3F stand at the tops of the two
            // structural floors, 3000 and 6000.
            File.WriteAllLines(rvt, new[] { "level; name=1F; elevation=0", "level; name=2F; elevation=3000", "level; name=3F; elevation=6000" });
            Hi_DbModelData dm = new Hi_DbModelData();
            dm.m_StdFlr.Add(new Mdl_StdFlr { ID = 10, No = 1, Height = 3000 });
            dm.m_Floor.Add(new Mdl_Floor { ID = 100, No = 1, Name = "F1", StdFlrID = 10, Height = 3000, LevelB = 0 });
            dm.m_Floor.Add(new Mdl_Floor { ID = 101, No = 2, Name = "F2", StdFlrID = 10, Height = 3000, LevelB = 3000 });
            // The structural database goes beside the model, under the model's name with the .ydb
            // extension.
            new Hi_DbModelWtInfo().CreateDatabaseInfo(Path.ChangeExtension(rvt, ".ydb"), dm);
            Directory.CreateDirectory(Path.Combine(dir, "施工图"));
            foreach (string dwy in dwys)
            {
                // Every named drawing gets the sample's entities plus one hatch, id 108, on
                // 边缘构件填充. The drawn hatch counts therefore show whether that layer was left out.
                File.WriteAllText(Path.Combine(dir, "施工图", dwy + ".dwy"), File.ReadAllText(TestModel.Data("Drawing/BeamPlan3.dwy"))
                    + "HATCH|108|边缘构件填充|0,0,0|0,0 100,0 100,100 0,0\n");
            }
            Directory.CreateDirectory(Path.Combine(dir, "施工图设置"));
            File.WriteAllText(Path.Combine(dir, "施工图设置", "DSevData_Plan.xml"), "<DSevData><abcC Value=\"轴线%1\"/><abcC Value=\"边缘构件填充%1\"/></DSevData>");
            // Revit point (1000,2000,0) is paired with the Yjk origin and no rotation, so every
            // drawn point is shifted by (1000,2000) mm.
            File.WriteAllLines(Path.Combine(dir, "model_BasePt.txt"), new[] { "//header", "Revit坐标值 = 1000,2000,0,", "Yjk坐标值 = 0,0,0,0," });
            Autodesk.Revit.ApplicationServices.Application app = new Autodesk.Revit.ApplicationServices.Application();
            return new UIApplication(app) { ActiveUIDocument = new UIDocument(app.OpenDocumentFile(rvt)) };
        }

        private static string Mm(XYZ pt)
        {
            // Revit lengths are in feet, so multiplying by 304.8 gives millimetres, rounded, for X
            // and Y only; for example, 3.28084 ft gives 1000.
            return Math.Round(pt.X * 304.8) + "," + Math.Round(pt.Y * 304.8);
        }

        /// <summary>
        /// nHatch is 2 for walls, whose drawing keeps the 边缘构件填充 hatch, and 1 for the other kinds,
        /// whose drawings leave it out.
        /// </summary>
        [Theory]
        [InlineData("Beam", "BeamPlan1", "梁施工图1", 1)]
        [InlineData("Column", "ColPlan1", "柱施工图1", 1)]
        [InlineData("Wall", "WallS1", "墙施工图1", 2)]
        [InlineData("Slab", "SlabPm1", "板施工图1", 1)]
        public void EachKindIsDrawnAtTheBasePointIntoItsViewAndDeletedAgain(string kind, string dwy, string viewName, int nHatch)
        {
            UIApplication uiApp = Project(dwy);
            Document doc = uiApp.ActiveUIDocument.Document;
            // These are the ids of the elements present before drawing. They are checked at the
            // end to show that deleting removes only what was drawn.
            List<ElementId> before = doc.Elements.Select(e => e.Id).ToList();
            View view = null;
            List<Element> drawn = null;
            // Under Mono the first row's check box reads unchecked when the dialog opens.
            RevitHost.Program.Play(uiApp, new object[] { "Hi_ExtDrawing" + kind, "see=dgv_DrawingList", "ui=dgv_DrawingList[0,0]=true", "ui=确定",
                (Action)(() => { view = Hi_TView.FindViewByName(doc, viewName); drawn = new FilteredElementCollector(doc).OwnedByView(view.Id).ToElements().ToList(); }),
                "view=" + viewName, "Hi_ExtDelDrawing" + kind });
            Assert.Null(RevitHost.Program.LastError);
            // Floor 2 maps to level 3F and gets a new-view row, but no drawing file exists for it,
            // so no view is made for it, as checked below.
            Assert.Contains(RevitHost.Program.Log, l => l.EndsWith(",2,3F,新建视图,图纸不存在"));
            Assert.Contains("[消息] : 绘制完毕", RevitHost.Program.Log);
            Assert.Contains("[消息] : 删除完毕!", RevitHost.Program.Log);
            // Floor 1, whose top is at 3000, is drawn into a plan of level 2F.
            Assert.Equal("2F", ((ViewPlan)view).GenLevel.Name);
            Assert.Null(Hi_TView.FindViewByName(doc, viewName.Replace('1', '2')));

            // The 轴线 line is left out; the circle is drawn as two halves, the dimension measures a line of its own.
            List<DetailCurve> curves = drawn.OfType<DetailCurve>().ToList();
            Assert.Equal(5, curves.Count);
            // The polyline's straight segment starts at the drawing's origin, which the base point
            // moves to (1000,2000).
            DetailCurve pline = curves.Single(c => c.LineStyle?.Name == "线宽：2颜色：R0G255B0" && c.GeometryCurve is Line);
            Assert.Equal("1000,2000", Mm(pline.GeometryCurve.GetEndPoint(0)));
            GraphicsStyle white = (GraphicsStyle)curves.First(c => c.GeometryCurve is Arc).LineStyle;
            Assert.Equal("线宽：1颜色：R255G255B255", white.Name);
            // The style keeps the name of white while its line colour has a red of 0.
            Assert.Equal(0, white.GraphicsStyleCategory.LineColor.Red);
            // The polyline's clockwise arc bulges to the left, through its middle point.
            Assert.Equal("6500,2500", Mm(curves.Single(c => c.LineStyle?.Name == "线宽：2颜色：R0G255B0" && c.GeometryCurve is Arc).GeometryCurve.Evaluate(0.5, true)));

            Assert.Equal(nHatch, drawn.OfType<FilledRegion>().Count());
            // The first boundary point, 750,1750, is the drawing's corner (-250,-250) moved by
            // (1000,2000).
            Assert.Equal("750,1750", Mm(drawn.OfType<FilledRegion>().First().GetBoundaries()[0].First().GetEndPoint(0)));
            Dimension dim = drawn.OfType<Dimension>().Single();
            Assert.Equal("6000", dim.ValueOverride);
            // The dimension line at y = -800 moves to 1200, and its span from 0 to 6000 moves to
            // 1000 to 7000.
            Assert.Equal("1000,1200", Mm(dim.Curve.GetEndPoint(0)));
            Assert.Equal("7000,1200", Mm(dim.Curve.GetEndPoint(1)));

            // The single-line text at a quarter turn uses the vertical text family. It lands at
            // 4000,2200, which is (3000,200) in the drawing.
            FamilyInstance text = drawn.OfType<FamilyInstance>().Single(f => f.Symbol.Family.Name == "垂直黑色文字");
            Assert.Equal("文字2.5mm", text.Symbol.Name);
            Assert.Equal("4000,2200", Mm(((LocationPoint)text.Location).Point));
            // The ASCII space in the text becomes a full-width space, U+3000.
            Assert.Equal("KL1(2)\u3000300x600", text.GetParaValue<string>("第一行"));
            Assert.Equal(1, text.GetParaValue<int>("右下可见"));
            // Multi-line texts fill the family's rows from the bottom: the last line goes in 第一行
            // and the one before it in 第二行.
            FamilyInstance mtext = drawn.OfType<FamilyInstance>().Single(f => f.Symbol.Family.Name == "水平黑色文字");
            Assert.Equal("G2C12", mtext.GetParaValue<string>("第二行"));
            Assert.Equal("N2C14", mtext.GetParaValue<string>("第一行"));

            // After deleting, none of the drawn elements remain, and every element from before is
            // still there.
            Assert.All(drawn, e => Assert.Null(doc.GetElement(e.Id)));
            Assert.All(before, id => Assert.NotNull(doc.GetElement(id)));
        }

        [Fact]
        public void OfAMultiLineTextOfMoreThanTenLinesTheFirstTenAreDrawn()
        {
            UIApplication uiApp = Project();
            Document doc = uiApp.ActiveUIDocument.Document;
            // Only BeamPlan1.dwy exists, and it holds one multi-line text of eleven lines, L1 to
            // L11.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(doc.PathName), "施工图", "BeamPlan1.dwy"),
                "MTEXT|1|文字|255,255,0|100,200|0|250|16|" + string.Join("|", Enumerable.Range(1, 11).Select(i => "L" + i)) + "\n");
            RevitHost.Program.Play(uiApp, new object[] { "Hi_ExtDrawingBeam", "ui=dgv_DrawingList[0,0]=true", "ui=确定" });
            Assert.Contains("[消息] : 绘制完毕", RevitHost.Program.Log);
            FamilyInstance mtext = new FilteredElementCollector(doc).OfClass(typeof(FamilyInstance)).Cast<FamilyInstance>().Single(f => f.Symbol.Family.Name == "水平黑色文字");
            // Only ten rows are filled, with L1 to L10 going in reverse from 第十行 down to 第一行; L11
            // is not drawn.
            Assert.Equal("L1", mtext.GetParaValue<string>("第十行"));
            Assert.Equal("L10", mtext.GetParaValue<string>("第一行"));
        }

        [Fact]
        public void AColumnListPickedInTheGridIsDrawnWithTheLayersAndPlaceOfItsSettings()
        {
            UIApplication uiApp = Project("ColPlan1");
            Document doc = uiApp.ActiveUIDocument.Document;
            // The file holds three lines on 柱表, 柱号 and 轴线, at y = 0, 1000 and 2000.
            File.WriteAllLines(Path.Combine(Path.GetDirectoryName(doc.PathName), "施工图", "ColList1.dwy"),
                new[] { "LINE|1|柱表|0,0,255|40|0,0 6000,0", "LINE|2|柱号|0,0,255|40|0,1000 6000,1000", "LINE|3|轴线|0,0,255|40|0,2000 6000,2000" });
            // 列表注写法 finds no drawing on floor 2; the list of floor 1 is picked, one of its layers
            // unchecked, and it is placed at x + 500 at half size (after the base point).
            RevitHost.Program.Play(uiApp, new[] { "Hi_ExtDrawingColumn", "ui=rbt_Type2", "ui=dgv_DrawingList[0,0]=true",
                "ui=dgv_DrawingList[0,4]=ColList1.dwy", "see=tbx_IndentifyDraw", "ui=dgv_SelectLay[1,0]=false", "ui=dgv_SelectLay[2,0]=false",
                "ui=tbx_InsertX=500", "ui=tbx_ControlRatio=0.5", "ui=close", "ui=确定" });
            Assert.Null(RevitHost.Program.LastError);
            Assert.Contains(RevitHost.Program.Log, l => l.Contains("类型：柱施工图-列表注写法") && l.Contains("楼层：第1层"));
            View view = Hi_TView.FindViewByName(doc, "柱施工图1");
            DetailCurve cv = new FilteredElementCollector(doc).OwnedByView(view.Id).OfType<DetailCurve>().Single();
            // Only the 柱表 line is left. The base point moves its ends (0,0) and (6000,0) to
            // (1000,2000) and (7000,2000). Halving gives (500,1000) and (3500,1000), and the 500
            // shift in x gives (1000,1000) and (4000,1000).
            Assert.Equal("1000,1000", Mm(cv.GeometryCurve.GetEndPoint(0)));
            Assert.Equal("4000,1000", Mm(cv.GeometryCurve.GetEndPoint(1)));

            // After 视图设置 of the section drawing (all its layers checked, 轴线 too), 列表注写法 takes
            // the list with its own layers, into a new view: the base map's 轴线 is left out.
            RevitHost.Program.Play(uiApp, new[] { "Hi_ExtDrawingColumn", "ui=dgv_DrawingList[0,0]=true", "ui=dgv_DrawingList[0,4]=ColPlan1.dwy", "ui=close",
                "ui=rbt_Type2", "ui=确定" });
            Assert.Equal(2, new FilteredElementCollector(doc).OwnedByView(doc.ActiveView.Id).OfType<DetailCurve>().Count());
        }
    }
}
