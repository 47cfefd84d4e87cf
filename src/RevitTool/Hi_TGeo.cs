using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitGeo;

namespace RevitTool
{
    /// <summary>
    /// Conversions between Revit geometry (feet) and the add-in's geometry (millimetres).
    /// </summary>
    public static class Hi_TGeo
    {
        public const double FtToMm = 304.8;

        public static Mi_XYZ TransPt(this XYZ pt)
        {
            return new Mi_XYZ(pt.X * FtToMm, pt.Y * FtToMm, pt.Z * FtToMm);
        }

        public static XYZ TransPt(this Mi_XYZ pt)
        {
            return new XYZ(pt.X / FtToMm, pt.Y / FtToMm, pt.Z / FtToMm);
        }

        /// <summary>
        /// A Revit line or arc in millimetres; an arc keeps its direction (counter-clockwise in plan
        /// when its normal points up).
        /// </summary>
        public static Mi_Curve TransCv(this Curve cv)
        {
            Mi_XYZ pt1 = cv.GetEndPoint(0).TransPt();
            Mi_XYZ pt2 = cv.GetEndPoint(1).TransPt();
            Arc arc = cv as Arc;
            if (arc == null)
            {
                return new Mi_Line(pt1, pt2);
            }
            if (arc.Normal.Z >= 0)
            {
                return new Mi_Arc(pt1, pt2, arc.Center.TransPt());
            }
            Mi_Arc cw = new Mi_Arc(pt2, pt1, arc.Center.TransPt());
            cw.Reverse();
            return cw;
        }

        /// <summary>A line or arc of the add-in (mm) as a Revit curve (feet), in the same direction.</summary>
        public static Curve TransCv(this Mi_Curve cv)
        {
            XYZ pt1 = cv.EndPoint1.TransPt();
            XYZ pt2 = cv.EndPoint2.TransPt();
            if (!cv.IsArc)
            {
                return Line.CreateBound(pt1, pt2);
            }
            return Arc.Create(pt1, pt2, cv.PointAt(0.5).TransPt());
        }

        /// <summary>
        /// The distances (mm) of the left and the right face of a framing's section from its centre
        /// line, left positive: half its width b either way.
        /// </summary>
        public static List<double> ReturnFramingWidthByGeo(FamilyInstance fi)
        {
            double dHalf = fi.Symbol.GetParaValue<double>("b") * FtToMm * 0.5;
            return new List<double> { dHalf, -dHalf };
        }

        /// <summary>
        /// The distances (mm) of a vertical column's faces from its point in plan, as signed offsets:
        /// up (+Y), down (-Y), left (-X), right (+X). The section is the type's b by h (b by b when it
        /// has no h, as a round one), turned by the column's rotation.
        /// </summary>
        public static List<double> ReturnColumnWidthByGeo(FamilyInstance fi)
        {
            double dB = fi.Symbol.GetParaValue<double>("b") * FtToMm;
            double dH = fi.Symbol.LookupParameter("h") == null ? dB : fi.Symbol.GetParaValue<double>("h") * FtToMm;
            double dRot = (fi.Location as LocationPoint)?.Rotation ?? 0;
            double dX = 0.5 * (Math.Abs(dB * Math.Cos(dRot)) + Math.Abs(dH * Math.Sin(dRot)));
            double dY = 0.5 * (Math.Abs(dB * Math.Sin(dRot)) + Math.Abs(dH * Math.Cos(dRot)));
            return new List<double> { dY, -dY, -dX, dX };
        }

        /// <summary>
        /// The outline (mm) of the first face of an element's solids that faces down; empty when it
        /// has none.
        /// </summary>
        public static Mi_Area ReturnElementBaseFace(Autodesk.Revit.DB.Element elem)
        {
            GeometryElement geo = elem.get_Geometry(new Options());
            PlanarFace face = geo == null ? null : geo.OfType<Solid>().SelectMany(s => s.Faces.OfType<PlanarFace>())
                .FirstOrDefault(f => f.FaceNormal.Z < -0.99);
            if (face == null)
            {
                return new Mi_Area();
            }
            return new Mi_Area(face.EdgeLoops[0].Select(e => e.AsCurve().TransCv()).ToList());
        }

        /// <summary>Millimetres to feet.</summary>
        public static double British(double dMm)
        {
            return dMm / FtToMm;
        }
    }
}
