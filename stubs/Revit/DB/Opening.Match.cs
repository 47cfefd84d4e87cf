// Stand-in for the Revit API: the heights of a rectangular wall opening. Its bottom and top are
// kept as its 底部偏移 and 顶部偏移 above its wall's base level (its base and top constraint), so
// setting them moves its bottom or its top, as model matching does.
using System;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class Opening
    {
        private double BaseElevation()
        {
            Level level = Host.Document.GetElement(Host.get_Parameter(BuiltInParameter.WALL_BASE_CONSTRAINT).AsElementId()) as Level;
            return level == null ? 0 : level.Elevation;
        }

        /// <summary>The offsets of a new wall opening, from its two corners.</summary>
        internal void AddOffsets()
        {
            double z0 = BaseElevation();
            AddParameter("底部偏移", StorageType.Double, ParameterType.Length, Math.Min(m_rect[0].Z, m_rect[1].Z) - z0, BuiltInParameter.WALL_BASE_OFFSET);
            AddParameter("顶部偏移", StorageType.Double, ParameterType.Length, Math.Max(m_rect[0].Z, m_rect[1].Z) - z0, BuiltInParameter.WALL_TOP_OFFSET);
        }

        /// <summary>The corners with the lower one at the bottom and the other at the top that the offsets give.</summary>
        private IList<XYZ> AtOffsets(IList<XYZ> rect)
        {
            Parameter bottom = get_Parameter(BuiltInParameter.WALL_BASE_OFFSET), top = get_Parameter(BuiltInParameter.WALL_TOP_OFFSET);
            if (bottom == null || top == null)
                return rect;
            double z0 = BaseElevation();
            bool bFirstLow = rect[0].Z <= rect[1].Z;
            return new List<XYZ> { new XYZ(rect[0].X, rect[0].Y, z0 + (bFirstLow ? bottom : top).AsDouble()),
                new XYZ(rect[1].X, rect[1].Y, z0 + (bFirstLow ? top : bottom).AsDouble()) };
        }
    }
}
