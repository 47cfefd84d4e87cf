using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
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
            m_doc = cmdData.Application.ActiveUIDocument.Document;
        }

        private IEnumerable<T> OfClass<T>() where T : Element
        {
            return new FilteredElementCollector(m_doc).OfClass(typeof(T)).Cast<T>();
        }

        public List<Hi_RcWallType> ReturnWallType()
        {
            return OfClass<WallType>().Where(t => t.Kind == WallKind.Basic).Select(t => new Hi_RcWallType(m_cmdData, t)).ToList();
        }

        public List<Hi_RcWallType> ReturnExistWallType()
        {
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
            return OfClass<FamilyInstance>().Where(fi => fi.Category.Id.IntegerValue == (int)bic).Select(fi => fi.Symbol.Family)
                .Distinct().OrderBy(f => f.Id.IntegerValue).Select(f => new Hi_RcFamily(m_cmdData, f)).ToList();
        }

        public List<Hi_RcFamily> ReturnExistStructColumnFamily() { return ReturnExistFamily(BuiltInCategory.OST_StructuralColumns); }

        public List<Hi_RcFamily> ReturnExistStructFramingFamily() { return ReturnExistFamily(BuiltInCategory.OST_StructuralFraming); }

        public List<Hi_RcFamily> ReturnExistDoorFamily() { return ReturnExistFamily(BuiltInCategory.OST_Doors); }

        public List<Hi_RcFamily> ReturnExistWindowFamily() { return ReturnExistFamily(BuiltInCategory.OST_Windows); }

        /// <summary>The distinct sizes (mm) of the rectangular wall openings in the model, width and height by index.</summary>
        public void ReturnOpeningSymbol(ref List<int> nWidthList, ref List<int> nHeightList)
        {
            foreach (Opening op in OfClass<Opening>().Where(o => o.IsRectBoundary))
            {
                XYZ p0 = op.BoundaryRect[0], p1 = op.BoundaryRect[1];
                int nWidth = (int)Math.Round(Math.Sqrt(Math.Pow(p1.X - p0.X, 2) + Math.Pow(p1.Y - p0.Y, 2)) * 304.8);
                int nHeight = (int)Math.Round(Math.Abs(p1.Z - p0.Z) * 304.8);
                bool bExist = false;
                for (int i = 0; i < nWidthList.Count; i++)
                    bExist |= nWidthList[i] == nWidth && nHeightList[i] == nHeight;
                if (!bExist)
                {
                    nWidthList.Add(nWidth);
                    nHeightList.Add(nHeight);
                }
            }
        }
    }
}
