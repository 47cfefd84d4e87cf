/*
 * Checks the base point that ties Revit coordinates to Yjk ones. The dialog is run through
 * RevitHost.Program.Main with scripted picks and box entries, writes the pair of points to
 * model_BasePt.txt beside the model, and reads it back on the next run. Hi_BpOperation's CvR2Y and
 * CvY2R convert points and curves one way and back again. ReadParaFromTxt decides from the stored
 * pair whether converting is needed at all.
 */
using System;
using System.IO;
using RevitGeo;
using RevitModel;
using RevitTool;
using Xunit;

namespace Tests
{
    public class BasePointTests
    {
        [Fact]
        public void BasePointSavedInTheDialogIsReadBackWhenItOpensAgain()
        {
            string rvt = TestModel.NewModelPath();
            // The picked X of 1000.4 is saved as 1000. The three Yjk box values are saved followed
            // by a fourth value, the rotation, written as 0.
            RevitHost.Program.Main(new[] { rvt, "pt=1000.4,2000,-3", "Hi_ExtBasePoint", "ui=拾取",
                "ui=tbx_YBaseJdX=500", "ui=tbx_YBaseJdY=-300", "ui=tbx_YBaseJdZ=100", "ui=确认" });
            string file = Path.Combine(Path.GetDirectoryName(rvt), "model_BasePt.txt");
            string saved = File.ReadAllText(file);
            Assert.Contains("Revit坐标值 = 1000,2000,-3,", saved);
            Assert.Contains("Yjk坐标值 = 500,-300,100,0,", saved);

            // Opened again, the boxes hold the saved values, so 确认 writes them unchanged.
            RevitHost.Program.Main(new[] { rvt, "Hi_ExtBasePoint", "ui=确认" });
            Assert.Equal(saved, File.ReadAllText(file));
        }

        [Fact]
        public void ConversionsMoveAndRotateBetweenTheTwoSystemsAndBack()
        {
            Hi_BpOperation op = new Hi_BpOperation(null);
            op.rvtPt = new Mi_XYZ(1000, 2000, 3000);
            op.norratroPt = new Mi_XYZ(-500, 0, 1000);
            op.norratroRot = Math.PI / 2;
            op.isNeedChange = true;

            // Worked case: the point lies (1000, 0, 500) from rvtPt. A quarter turn clockwise
            // makes that (0, -1000, 500), and adding norratroPt gives (-500, -1000, 1500).
            Mi_XYZ y = op.CvR2Y(new Mi_XYZ(2000, 2000, 3500));
            Assert.Equal(-500, y.X, 6);
            Assert.Equal(-1000, y.Y, 6);
            Assert.Equal(1500, y.Z, 6);
            Mi_XYZ r = op.CvY2R(y);
            Assert.Equal(2000, r.X, 6);
            Assert.Equal(2000, r.Y, 6);
            Assert.Equal(3500, r.Z, 6);

            // A whole line taken to Yjk and back ends where it started.
            Mi_Curve cv = op.CvY2R(op.CvR2Y(new Mi_Line(new Mi_XYZ(1000, 2000, 3000), new Mi_XYZ(4000, 2000, 3000))));
            Assert.Equal(4000, cv.EndPoint2.X, 6);
            Assert.Equal(2000, cv.EndPoint2.Y, 6);

            op.isNeedChange = false;
            Mi_XYZ same = new Mi_XYZ(1, 2, 3);
            // With isNeedChange false, CvR2Y hands back the very object it was given.
            Assert.Same(same, op.CvR2Y(same));
        }

        [Fact]
        public void PointsThatCoincideNeedNoConversionUnlessARotationIsStored()
        {
            string rvt = TestModel.NewModelPath();
            string file = Path.Combine(Path.GetDirectoryName(rvt), "model_BasePt.txt");
            // The two points differ by 0.5 in X only, with no rotation, and still count as
            // coinciding.
            File.WriteAllLines(file, new[] { "//header", "Revit坐标值 = 100,200,0,", "Yjk坐标值 = 100.5,200,0,0,", });
            Hi_BpOperation op = new Hi_BpOperation(new Hi_TCommandData(new Autodesk.Revit.UI.ExternalCommandData(TestModel.Open(rvt))));
            op.ReadParaFromTxt();
            Assert.Equal(100.5, op.norratroPt.X);
            Assert.False(op.isNeedChange);

            // A rotation of 0.5 alone turns conversion on, though the points are the same as
            // before.
            File.WriteAllLines(file, new[] { "//header", "Revit坐标值 = 100,200,0,", "Yjk坐标值 = 100.5,200,0,0.5,", });
            op.ReadParaFromTxt();
            Assert.Equal(0.5, op.norratroRot);
            Assert.True(op.isNeedChange);
        }
    }
}
