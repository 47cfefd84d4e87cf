/*
 * Gathers elements of the active document through filtered collectors and wraps them in this
 * program's Hi_Rc types. Type and family queries come in two kinds: all defined in the model, or
 * only those used by placed elements, deduplicated and sorted by element id. Family instance
 * queries pick the category by comparing its id with a built-in category. ReturnOpeningSymbol
 * collects distinct opening sizes into two caller-owned parallel lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>
    /// Walks the document. Return*Type gives every type of a kind; ReturnExist* gives only the
    /// types and families that placed elements use.
    /// </summary>
    public class Hi_RcTravelElement
    {
        private ExternalCommandData m_cmdData;
        private Document m_doc;

        public Hi_RcTravelElement(ExternalCommandData cmdData)
        {
            m_cmdData = cmdData;
            // The document is fixed at construction, so a later change of active document is not
            // followed.
            m_doc = cmdData.Application.ActiveUIDocument.Document;
        }

        /// <summary>
        /// This shared helper builds a fresh collector on every call, so each query sees the model
        /// as it is at that moment.
        /// </summary>
        private IEnumerable<T> OfClass<T>() where T : Element
        {
            return new FilteredElementCollector(m_doc).OfClass(typeof(T)).Cast<T>();
        }

        public List<Hi_RcWallType> ReturnWallType()
        {
            // Only basic walls are kept; curtain and stacked wall types are left out.
            return OfClass<WallType>().Where(t => t.Kind == WallKind.Basic).Select(t => new Hi_RcWallType(m_cmdData, t)).ToList();
        }

        public List<Hi_RcWallType> ReturnExistWallType()
        {
            // Each wall's type is taken, duplicates are dropped with Distinct, and the rest are
            // sorted by integer id so the order is stable between calls.
            return OfClass<Wall>().Select(w => w.WallType).Where(t => t.Kind == WallKind.Basic)
                .Distinct().OrderBy(t => t.Id.IntegerValue).Select(t => new Hi_RcWallType(m_cmdData, t)).ToList();
        }

        public List<Hi_RcFloorType> ReturnFloorType()
        {
            return OfClass<FloorType>().Select(t => new Hi_RcFloorType(m_cmdData, t)).ToList();
        }

        public List<Hi_RcFloorType> ReturnExistFloorType()
        {
            return OfClass<Floor>().Select(f => f.FloorType).Distinct().OrderBy(t => t.Id.IntegerValue)
                .Select(t => new Hi_RcFloorType(m_cmdData, t)).ToList();
        }

        private List<Hi_RcFamily> ReturnExistFamily(BuiltInCategory bic)
        {
            // The category is matched by comparing its integer id with the built-in enum value,
            // and each instance's family is then taken through its symbol.
            return OfClass<FamilyInstance>().Where(fi => fi.Category.Id.IntegerValue == (int)bic).Select(fi => fi.Symbol.Family)
                .Distinct().OrderBy(f => f.Id.IntegerValue).Select(f => new Hi_RcFamily(m_cmdData, f)).ToList();
        }

        public List<Hi_RcFamily> ReturnExistStructColumnFamily() { return ReturnExistFamily(BuiltInCategory.OST_StructuralColumns); }

        public List<Hi_RcFamily> ReturnExistStructFramingFamily() { return ReturnExistFamily(BuiltInCategory.OST_StructuralFraming); }

        public List<Hi_RcFamily> ReturnExistDoorFamily() { return ReturnExistFamily(BuiltInCategory.OST_Doors); }

        public List<Hi_RcFamily> ReturnExistWindowFamily() { return ReturnExistFamily(BuiltInCategory.OST_Windows); }

        private IEnumerable<FamilyInstance> Instances(BuiltInCategory bic)
        {
            return OfClass<FamilyInstance>().Where(fi => fi.Category.Id.IntegerValue == (int)bic);
        }

        /// <summary>The placed family instances of a category, in id order.</summary>
        public List<FamilyInstance> ReturnFamilyInstance(BuiltInCategory bic)
        {
            return Instances(bic).ToList();
        }

        /// <summary>The types that placed instances of a category use, in id order.</summary>
        private List<Hi_RcFamilySymbol> ReturnExistSymbol(BuiltInCategory bic)
        {
            // These are the same instances as ReturnFamilyInstance, reduced to their distinct
            // symbols and sorted by id.
            return Instances(bic).Select(fi => fi.Symbol).Distinct().OrderBy(s => s.Id.IntegerValue)
                .Select(s => new Hi_RcFamilySymbol(m_cmdData, s)).ToList();
        }

        public List<Hi_RcFamilySymbol> ReturnExistStructColumnSymbol() { return ReturnExistSymbol(BuiltInCategory.OST_StructuralColumns); }

        public List<Hi_RcFamilySymbol> ReturnExistStructFramingSymbol() { return ReturnExistSymbol(BuiltInCategory.OST_StructuralFraming); }

        public List<Hi_RcFamilySymbol> ReturnExistDoorSymbol() { return ReturnExistSymbol(BuiltInCategory.OST_Doors); }

        public List<Hi_RcFamilySymbol> ReturnExistWindowSymbol() { return ReturnExistSymbol(BuiltInCategory.OST_Windows); }

        /// <summary>Every element of the model that has a category and is not a type.</summary>
        public List<Element> ReturnExistElement()
        {
            return new FilteredElementCollector(m_doc).WhereElementIsNotElementType().Where(e => e.Category != null).ToList();
        }

        /// <summary>Every element with a category, not a type, that a view shows.</summary>
        public List<Element> ReturnExistElement(View view)
        {
            // The view-id collector limits results to elements visible in that view.
            return new FilteredElementCollector(m_doc, view.Id).WhereElementIsNotElementType().Where(e => e.Category != null).ToList();
        }

        /// <summary>The text notes written in a view.</summary>
        public List<TextNote> ReturnTextNote(View view)
        {
            // Besides the view-scoped collector, the OwnerViewId test requires each note to be
            // owned by this very view.
            return new FilteredElementCollector(m_doc, view.Id).OfClass(typeof(TextNote)).Cast<TextNote>().Where(t => t.OwnerViewId == view.Id).ToList();
        }

        public List<Hi_RcFraming> ReturnStructFraming()
        {
            return Instances(BuiltInCategory.OST_StructuralFraming).Select(fi => new Hi_RcFraming(m_cmdData, fi)).ToList();
        }

        public List<Hi_RcColumn> ReturnStructColumn()
        {
            return Instances(BuiltInCategory.OST_StructuralColumns).Select(fi => new Hi_RcColumn(m_cmdData, fi)).ToList();
        }

        public List<Hi_RcDoor> ReturnDoor()
        {
            return Instances(BuiltInCategory.OST_Doors).Select(fi => new Hi_RcDoor(m_cmdData, fi)).ToList();
        }

        public List<Hi_RcWindow> ReturnWindow()
        {
            return Instances(BuiltInCategory.OST_Windows).Select(fi => new Hi_RcWindow(m_cmdData, fi)).ToList();
        }

        public List<Hi_RcAxis> ReturnAxis()
        {
            return OfClass<Grid>().Select(g => new Hi_RcAxis(m_cmdData, g)).ToList();
        }

        public List<Hi_RcWall> ReturnWall()
        {
            return OfClass<Wall>().Select(w => new Hi_RcWall(m_cmdData, w)).ToList();
        }

        public List<Hi_RcFloor> ReturnFloor()
        {
            return OfClass<Floor>().Select(f => new Hi_RcFloor(m_cmdData, f)).ToList();
        }

        /// <summary>The rectangular wall openings.</summary>
        public List<Hi_RcOpening> ReturnOpening()
        {
            // Openings whose boundary is not a rectangle are skipped, since Hi_RcOpening reads
            // BoundaryRect.
            return OfClass<Opening>().Where(o => o.IsRectBoundary).Select(o => new Hi_RcOpening(m_cmdData, o)).ToList();
        }

        public List<Hi_RcStair> ReturnStair()
        {
            return OfClass<Stairs>().Select(s => new Hi_RcStair(m_cmdData, s)).ToList();
        }

        /// <summary>The distinct sizes (mm) of the rectangular wall openings in the model, width and height by index.</summary>
        public void ReturnOpeningSymbol(ref List<int> nWidthList, ref List<int> nHeightList)
        {
            // Existing entries in the lists are kept, and new sizes are checked against them. The
            // lists are extended in place, never replaced, and must be the same length.
            foreach (Opening op in OfClass<Opening>().Where(o => o.IsRectBoundary))
            {
                XYZ p0 = op.BoundaryRect[0], p1 = op.BoundaryRect[1];
                // Width is the plan distance between the two corners and height the absolute Z
                // difference, both rounded to whole millimetres. Corners at (0,0,0) and (3,4,7)
                // feet give 5 ft = 1524 mm wide and 7 ft = 2133.6, so 2134 mm high.
                int nWidth = (int)Math.Round(Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2)) * 304.8);
                int nHeight = (int)Math.Round(Math.Abs(p1.Z - p0.Z) * 304.8);
                bool bExist = false;
                // This is a linear scan over the stored pairs. Because |= does not stop at the
                // first match, the cost grows with list length times opening count.
                for (int i = 0; i < nWidthList.Count; i++)
                    bExist |= nWidthList[i] == nWidth && nHeightList[i] == nHeight;
                // A pair counts as new unless both its width and height match one entry, so
                // 900×2100 and 900×2400 are both kept.
                if (!bExist)
                {
                    nWidthList.Add(nWidth);
                    nHeightList.Add(nHeight);
                }
            }
        }
    }
}
