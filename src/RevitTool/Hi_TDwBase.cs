using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitGeo;

namespace RevitTool
{
    /// <summary>
    /// Drawing in a view: line styles, detail curves, filled regions and dimensions. Geometry comes
    /// in millimetres, in plan.
    /// </summary>
    public static class Hi_TDwBase
    {
        /// <summary>The line style (a subcategory of Lines) of that name, made when absent.</summary>
        public static GraphicsStyle CreateGraphicsStyle(Document doc, string strName)
        {
            Category lines = doc.Settings.Categories.get_Item(BuiltInCategory.OST_Lines);
            GraphicsStyle style = new FilteredElementCollector(doc).OfClass(typeof(GraphicsStyle)).Cast<GraphicsStyle>()
                .FirstOrDefault(g => g.GraphicsStyleType == GraphicsStyleType.Projection && g.GraphicsStyleCategory.Parent == lines && g.Name == strName);
            if (style != null)
            {
                return style;
            }
            return doc.Settings.Categories.NewSubcategory(lines, strName).GetGraphicsStyle(GraphicsStyleType.Projection);
        }

        public static DetailCurve CreateLine(Document doc, Mi_Curve cv, View view)
        {
            return doc.Create.NewDetailCurve(view, RevitCurve(cv));
        }

        /// <summary>One detail curve a segment, in order.</summary>
        public static DetailCurveArray CreatePolyCurve(Document doc, Mi_PolyCurve pc, View view)
        {
            DetailCurveArray dtCvs = new DetailCurveArray();
            foreach (Mi_Curve cv in pc.Curves)
            {
                dtCvs.Append(CreateLine(doc, cv, view));
            }
            return dtCvs;
        }

        /// <summary>
        /// The filled region type of that name with the colour, made from the first filled region
        /// type when absent; the name "NULL" names it by its colour (填充R192G192B192).
        /// </summary>
        public static FilledRegionType CreateFilledRegionType(Document doc, Color color, string strName)
        {
            if (strName == "NULL")
            {
                strName = "填充R" + color.Red + "G" + color.Green + "B" + color.Blue;
            }
            List<FilledRegionType> types = new FilteredElementCollector(doc).OfClass(typeof(FilledRegionType)).Cast<FilledRegionType>().ToList();
            FilledRegionType type = types.FirstOrDefault(t => t.Name == strName);
            if (type == null)
            {
                type = types[0].Duplicate(strName) as FilledRegionType;
                type.Color = color;
            }
            return type;
        }

        /// <summary>A filled region of the type bounded by the outline.</summary>
        public static FilledRegion CreateHatch(Document doc, Mi_Area area, FilledRegionType type, View view)
        {
            CurveLoop loop = new CurveLoop();
            foreach (Mi_Curve cv in area.Curves)
            {
                loop.Append(RevitCurve(cv));
            }
            return FilledRegion.Create(doc, type.Id, view.Id, new List<CurveLoop> { loop });
        }

        /// <summary>
        /// The dimension type of that name, made from the first dimension type when absent, with the
        /// colour, the text font, the text size (mm on paper) and the text width factor.
        /// </summary>
        public static DimensionType CreateDimensionType(Document doc, string strName, Color color, string strFont, double dSize, double dWidthRatio)
        {
            List<DimensionType> types = new FilteredElementCollector(doc).OfClass(typeof(DimensionType)).Cast<DimensionType>().ToList();
            DimensionType type = types.FirstOrDefault(t => t.Name == strName) ?? types[0].Duplicate(strName) as DimensionType;
            type.SetParaValue("颜色", color.Red + color.Green * 256 + color.Blue * 65536);
            type.SetParaValue("文字字体", strFont);
            type.SetParaValue("文字大小", dSize / Hi_TGeo.FtToMm);
            type.SetParaValue("宽度系数", dWidthRatio);
            return type;
        }

        /// <summary>
        /// A dimension from pt1 to pt2 in the active view, showing strValue. It measures the ends of a
        /// detail line drawn along it, which goes with it (see Hi_TPara.AddElementEntity).
        /// </summary>
        public static Dimension CreateDimension(Document doc, Mi_XYZ pt1, Mi_XYZ pt2, string strValue, DimensionType type)
        {
            View view = doc.ActiveView;
            Line line = Line.CreateBound(pt1.TransPt(), pt2.TransPt());
            DetailCurve dtCv = doc.Create.NewDetailCurve(view, line);
            ReferenceArray refs = new ReferenceArray();
            refs.Append(dtCv.GeometryCurve.GetEndPointReference(0));
            refs.Append(dtCv.GeometryCurve.GetEndPointReference(1));
            Dimension dim = doc.Create.NewDimension(view, line, refs, type);
            dim.ValueOverride = strValue;
            return dim;
        }

        /// <summary>A Revit line or arc (feet) of a curve in millimetres.</summary>
        private static Curve RevitCurve(Mi_Curve cv)
        {
            if (cv.IsArc)
            {
                return Arc.Create(cv.EndPoint1.TransPt(), cv.EndPoint2.TransPt(), cv.PointAt(0.5).TransPt());
            }
            return Line.CreateBound(cv.EndPoint1.TransPt(), cv.EndPoint2.TransPt());
        }
    }
}
