// Stand-in for the Revit API: the creation calls of a document (Document.Create).
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        private readonly Autodesk.Revit.DB.Document m_doc;

        internal Document(Autodesk.Revit.DB.Document doc) { m_doc = doc; }

        private FamilyInstance NewInstance(FamilySymbol symbol, Level level, Location location)
        {
            if (!symbol.IsActive)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The symbol is not active.");
            FamilyInstance fi = new FamilyInstance { Category = symbol.Category, TypeId = symbol.Id, LevelId = level?.Id ?? ElementId.InvalidElementId, Location = location };
            fi.InitName(symbol.Name);
            return fi;
        }

        /// <summary>
        /// A point-based instance (a column): its base at the level plus the point's height above it,
        /// its top at the next level up, or 10 feet above its base where there is none.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            FamilyInstance fi = NewInstance(symbol, level, new LocationPoint(location));
            fi.StructuralType = structuralType;
            double offset = location.Z - (level?.Elevation ?? 0);
            Level above = level == null ? null : new FilteredElementCollector(m_doc).OfClass(typeof(Level)).Cast<Level>()
                .Where(l => l.Elevation > level.Elevation + 1e-6).OrderBy(l => l.Elevation).FirstOrDefault();
            fi.AddParameter("底部标高", StorageType.ElementId, ParameterType.Invalid, fi.LevelId, BuiltInParameter.FAMILY_BASE_LEVEL_PARAM);
            fi.AddParameter("底部偏移", StorageType.Double, ParameterType.Length, offset, BuiltInParameter.FAMILY_BASE_LEVEL_OFFSET_PARAM);
            fi.AddParameter("顶部标高", StorageType.ElementId, ParameterType.Invalid, above?.Id ?? fi.LevelId, BuiltInParameter.FAMILY_TOP_LEVEL_PARAM);
            fi.AddParameter("顶部偏移", StorageType.Double, ParameterType.Length, above == null ? offset + 10.0 : 0.0, BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM);
            AddAnalytical(fi);
            return m_doc.AddElement(fi);
        }

        /// <summary>Structural elements carry Revit's analytical-model switch (on by default).</summary>
        internal static void AddAnalytical(Element e)
        {
            e.AddParameter("启用分析模型", StorageType.Integer, ParameterType.YesNo, 1, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL);
        }

        /// <summary>A point-based instance hosted by a wall (a door or a window).</summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, Level level, StructuralType structuralType)
        {
            FamilyInstance fi = NewInstance(symbol, level, new LocationPoint(location));
            fi.StructuralType = structuralType;
            fi.Host = host;
            fi.AddParameter("底高度", StorageType.Double, ParameterType.Length, location.Z - (level?.Elevation ?? 0), BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM);
            return m_doc.AddElement(fi);
        }

        /// <summary>A curve-based instance (a beam or a brace) on its reference level.</summary>
        public FamilyInstance NewFamilyInstance(Curve curve, FamilySymbol symbol, Level level, StructuralType structuralType)
        {
            FamilyInstance fi = NewInstance(symbol, level, new LocationCurve(curve));
            fi.StructuralType = structuralType;
            fi.AddParameter("参照标高", StorageType.ElementId, ParameterType.Invalid, fi.LevelId, BuiltInParameter.INSTANCE_REFERENCE_LEVEL_PARAM);
            if (structuralType == StructuralType.Beam || structuralType == StructuralType.Brace)
            {
                // A beam's or brace's end heights above its reference level, its justification and cut-backs.
                double z = level?.Elevation ?? 0;
                fi.AddParameter("起点标高偏移", StorageType.Double, ParameterType.Length, curve.GetEndPoint(0).Z - z);
                fi.AddParameter("终点标高偏移", StorageType.Double, ParameterType.Length, curve.GetEndPoint(1).Z - z);
                fi.AddParameter("Y 方向对正", StorageType.Integer, ParameterType.Integer, 1);
                fi.AddParameter("横截面旋转", StorageType.Double, ParameterType.Angle, 0.0);
                foreach (string name in new[] { "Y 方向偏移值", "Z 方向偏移值", "起点延伸", "终点延伸", "起点连接缩进", "终点连接缩进" })
                    fi.AddParameter(name, StorageType.Double, ParameterType.Length, 0.0);
            }
            if (structuralType != StructuralType.NonStructural)
                AddAnalytical(fi);
            return m_doc.AddElement(fi);
        }

        /// <summary>A rectangular opening in a wall between two opposite corners.</summary>
        public Opening NewOpening(Wall wall, XYZ pntStart, XYZ pntEnd)
        {
            Opening op = new Opening { Category = Category.Get(BuiltInCategory.OST_SWallRectOpening), Host = wall, IsRectBoundary = true, BoundaryRect = new List<XYZ> { pntStart, pntEnd } };
            op.InitName("矩形直墙洞口");
            op.AddOffsets();
            return m_doc.AddElement(op);
        }

        /// <summary>A floor of the type on the level, bounded by the profile.</summary>
        public Floor NewFloor(CurveArray profile, FloorType floorType, Level level, bool structural)
        {
            Floor floor = new Floor { Category = Category.Get(BuiltInCategory.OST_Floors), TypeId = floorType.Id, LevelId = level.Id, Profile = profile.Cast<Curve>().ToList() };
            floor.AddParameter("自标高的高度偏移", StorageType.Double, ParameterType.Length, 0.0, BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM);
            floor.AddParameter("结构", StorageType.Integer, ParameterType.YesNo, structural ? 1 : 0, BuiltInParameter.FLOOR_PARAM_IS_STRUCTURAL);
            if (structural)
                AddAnalytical(floor);
            return m_doc.AddElement(floor);
        }
    }
}
