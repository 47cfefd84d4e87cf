/*
 * Builds a Revit DirectShape prism. Each curve of the plan outline is set flat at the bottom
 * height and turned into a Revit curve, and the curves are joined into one loop. That loop is
 * extruded upward by the height difference passed through Hi_TGeo.British, and the element made in
 * the named category is given that solid, kept in dirShape.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>A direct shape: a prism of a category between two heights (mm) over an outline in plan.</summary>
    public class Hi_RcDirectShape
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcDirectShape(ExternalCommandData cmdData, Mi_PolyCurve pcBoundary, double dLevelB, double dLevelT, string strCategory)
        {
            m_cmdData = cmdData;
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            List<Curve> curves = pcBoundary.Curves.Select(cv =>
            {
                Mi_Curve cvZ = cv.Copy();
                cvZ.EndPoint1.SetZ(dLevelB);
                cvZ.EndPoint2.SetZ(dLevelB);
                return cvZ.TransCv();
            }).ToList();
            // CurveLoop.Create needs the curves joined end to end in order; a gap throws here, as
            // does a zero or negative height in the extrusion.
            Solid solid = GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { CurveLoop.Create(curves) }, XYZ.BasisZ, Hi_TGeo.British(dLevelT - dLevelB));
            dirShape = DirectShape.CreateElement(doc, doc.Settings.Categories.get_Item(strCategory).Id);
            dirShape.SetShape(new List<GeometryObject> { solid });
        }

        public DirectShape dirShape { get; private set; }
    }
}
