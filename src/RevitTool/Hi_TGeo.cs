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

        /// <summary>Millimetres to feet.</summary>
        public static double British(double dMm)
        {
            return dMm / FtToMm;
        }
    }
}
