/*
 * Plain data holders for stair and floor conversion: a mutable 3D point, level and stair-segment
 * maps keyed by integer, and maps of Revit family symbols, stair beam heights and one floor type
 * kept while floors are converted.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitGeo;
using RevitData;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// A default GeoPoint has all three coordinates at zero.
    /// </summary>
    public struct GeoPoint
    {
        public double x;
        public double y;
        public double z;

        public GeoPoint(double dX, double dY, double dZ)
        {
            x = dX;
            y = dY;
            z = dZ;
        }
    }

    public class Hi_CrsMidStairData
    {
        // 根据Yjk楼梯构建的Revit楼梯相关参数
        public Dictionary<int, Level> m_DownLev = new Dictionary<int, Level>();
        public Dictionary<int, Level> m_UpLev = new Dictionary<int, Level>();

        // 根据Yjk连接信息构建的梯段
        public Dictionary<int, Sr_StairSeg> m_StairSeg = new Dictionary<int, Sr_StairSeg>();
    }

    // 楼梯转换过程中，楼层转换保留数据
    public class Hi_PbRevitStairDataKey
    {
        // 梯梁类型
        public Dictionary<int, Mdl_Floor> m_norratroLv = new Dictionary<int, Mdl_Floor>();
        /// <summary>
        /// Symbols are looked up by string key; a missing key throws on indexer access.
        /// </summary>
        public Dictionary<string, FamilySymbol> m_RvStairBeam = new Dictionary<string, FamilySymbol>();
        public Dictionary<int, double> m_StairBeamHeight = new Dictionary<int, double>();
        /// <summary>
        /// Stays null until assigned.
        /// </summary>
        public FloorType flrType;

        // 梯柱类型
        public Dictionary<string, FamilySymbol> m_RvStairColumn = new Dictionary<string, FamilySymbol>();
    }
}
