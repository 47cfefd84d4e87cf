using System;
using System.Drawing;
using RevitData;
using RevitGeo;
using Xunit;

namespace Tests
{
    public class DrawingFileTests
    {
        // Opened as Hi_LinerMapDraw opens it: the path without its ".dwy".
        private static Hi_CstDwyInfo Open()
        {
            string path = TestModel.Data("Drawing/BeamPlan3.dwy");
            Hi_CstDwyInfo.OpenCstDwy(path.Substring(0, path.Length - 4));
            return Hi_CstDwyInfo.LoadCstDwyInfo();
        }

        [Fact]
        public void LayersAndColoursAreFoundByEntityId()
        {
            Hi_CstDwyInfo dwy = Open();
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
            Mi_Curve circle = dwy.ReturnLine()[1].Cv;
            Assert.True(circle.IsArc && circle.EndPoint1.Equal2D(circle.EndPoint2, 1));
            Assert.Equal(2 * Math.PI * 3000, circle.Length(), 6);

            Hi_DrawPolyCurve poly = dwy.ReturnPoly()[0];
            Assert.Equal(new[] { 50.0, 36.0 }, poly.dWidthS);
            Assert.Equal(2, poly.Pc.SegNum);
            // The clockwise arc from (6000,0) to (6000,1000) bulges to the left of x = 6000.
            Mi_XYZ mid = poly.Pc.GetSegCurve(1).PointAt(0.5);
            Assert.Equal(5500, mid.X, 6);
            Assert.Equal(500, mid.Y, 6);

            Mi_Area area = dwy.ReturnHatch()[0].Area;
            Assert.Equal(4, area.SegNum);
            Assert.True(area.PtIn(new Mi_XYZ(200, -200), 0));
            Assert.False(area.PtIn(new Mi_XYZ(300, 0), 0));
        }

        [Fact]
        public void DimensionsSingleAndMultiLineTextsAreReadApart()
        {
            Hi_CstDwyInfo dwy = Open();
            Hi_DrawDim dim = Assert.Single(dwy.ReturnDim());
            Assert.Equal(-800, dim.ptLn.Y);
            Assert.Equal(6000, dim.pt2.X);
            Assert.Equal("6000", dim.strValue);

            Hi_DrawText text = Assert.Single(dwy.ReturnText());
            Assert.Equal(Math.PI / 2, text.dAng, 9);
            Assert.Equal(300, text.dHeight);
            Assert.Equal(48, text.wdAlign);
            Assert.Equal("KL1(2) 300x600", text.strValue);
            Assert.Null(text.strMtValue);

            Hi_DrawText mtext = Assert.Single(dwy.ReturnMText());
            Assert.Equal(new[] { "G2C12", "N2C14" }, mtext.strMtValue);
            Assert.Equal(107, mtext.nObjID);
        }
    }
}
