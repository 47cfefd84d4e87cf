// Stand-in for the Revit API: the element kinds of a model (levels, views, types, families).
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class Level : Element
    {
        public double Elevation
        {
            get { return get_Parameter(BuiltInParameter.LEVEL_ELEV).AsDouble(); }
            set { get_Parameter(BuiltInParameter.LEVEL_ELEV).Set(value); }
        }

        public static Level Create(Document doc, double elevation)
        {
            Level level = new Level { Category = Category.Get(BuiltInCategory.OST_Levels) };
            level.AddParameter("立面", StorageType.Double, ParameterType.Length, elevation, BuiltInParameter.LEVEL_ELEV);
            level.AddParameter("结构", StorageType.Integer, ParameterType.YesNo, 1, BuiltInParameter.LEVEL_IS_STRUCTURAL);
            doc.AddElement(level);
            level.InitName("标高 " + (new FilteredElementCollector(doc).OfClass(typeof(Level)).GetElementCount()));
            return level;
        }
    }

    public enum ViewType { Undefined, FloorPlan, CeilingPlan, EngineeringPlan, ThreeD, Section, Elevation, DrawingSheet, Schedule }

    public partial class View : Element
    {
        public ViewType ViewType { get; internal set; }
        public int Scale { get; set; } = 100;
        /// <summary>
        /// This is always false in this stub, unlike Revit, where it is true for a view template.
        /// </summary>
        public bool IsTemplate { get { return false; } }
    }

    public partial class ViewPlan : View
    {
        public Level GenLevel { get { return Document.GetElement(LevelId) as Level; } }

        public static ViewPlan Create(Document doc, ElementId viewFamilyTypeId, ElementId levelId)
        {
            Level level = (Level)doc.GetElement(levelId);
            bool structural = (doc.GetElement(viewFamilyTypeId) as ViewFamilyType)?.ViewFamily == ViewFamily.StructuralPlan;
            ViewPlan view = doc.AddElement(new ViewPlan { Category = Category.Get(BuiltInCategory.OST_Views), ViewType = structural ? ViewType.EngineeringPlan : ViewType.FloorPlan, LevelId = levelId, TypeId = viewFamilyTypeId });
            view.InitName(level.Name);
            return view;
        }
    }

    public partial class View3D : View
    {
        /// <summary>
        /// The view family type argument is ignored here, so the view's TypeId stays invalid; Revit
        /// uses it as the new view's type.
        /// </summary>
        public static View3D CreateIsometric(Document doc, ElementId viewFamilyTypeId)
        {
            View3D view = doc.AddElement(new View3D { Category = Category.Get(BuiltInCategory.OST_Views), ViewType = ViewType.ThreeD });
            view.InitName("三维视图 " + view.Id);
            return view;
        }
    }

    public partial class WallType : ElementType
    {
        public WallKind Kind { get; internal set; } = WallKind.Basic;
        public double Width { get { return m_structure?.GetWidth() ?? 0; } }
        internal CompoundStructure m_structure;
        public CompoundStructure GetCompoundStructure() { return m_structure; }
        public void SetCompoundStructure(CompoundStructure cs) { CompoundStructure old = m_structure; Document?.Modify(() => m_structure = old); m_structure = cs; }
        public ElementType Duplicate(string name) { return DuplicateType(this, name, t => ((WallType)t).m_structure = m_structure?.Copy()); }

        internal static ElementType DuplicateType(ElementType src, string name, System.Action<ElementType> copy)
        {
            // Type names are unique within a family (a loadable family, or a system family such as 基本墙).
            if (new FilteredElementCollector(src.Document).OfClass(src.GetType()).Any(e => e.Name == name && ((ElementType)e).FamilyName == src.FamilyName))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The name is already in use for this element type.");
            ElementType t = (ElementType)System.Activator.CreateInstance(src.GetType());
            t.Category = src.Category;
            t.FamilyName = src.FamilyName;
            foreach (Parameter p in src.m_params) t.AddParameter(p.Definition.Name, p.StorageType, p.Definition.ParameterType, p.HasValue ? (object)p.AsValue() : null, p.Id);
            copy(t);
            src.Document.AddElement(t);
            t.InitName(name);
            return t;
        }
    }

    public enum WallKind { Unknown = -1, Basic, Curtain, Stacked }

    public partial class FloorType : ElementType
    {
        internal CompoundStructure m_structure;
        public bool IsFoundationSlab { get; internal set; }
        public CompoundStructure GetCompoundStructure() { return m_structure; }
        public void SetCompoundStructure(CompoundStructure cs) { CompoundStructure old = m_structure; Document?.Modify(() => m_structure = old); m_structure = cs; }
        public ElementType Duplicate(string name) { return WallType.DuplicateType(this, name, t => ((FloorType)t).m_structure = m_structure?.Copy()); }
    }

    public enum MaterialFunctionAssignment { None, Structure, Substrate, Insulation, Finish1, Finish2, Membrane, StructuralDeck }

    public partial class CompoundStructureLayer
    {
        public CompoundStructureLayer(double width, MaterialFunctionAssignment function, ElementId materialId)
        {
            Width = width; Function = function; MaterialId = materialId;
        }
        public double Width { get; set; }
        public MaterialFunctionAssignment Function { get; set; }
        public ElementId MaterialId { get; set; }
    }

    public partial class CompoundStructure
    {
        private readonly List<CompoundStructureLayer> m_layers;

        private CompoundStructure(IEnumerable<CompoundStructureLayer> layers) { m_layers = layers.ToList(); }

        public static CompoundStructure CreateSimpleCompoundStructure(IList<CompoundStructureLayer> layers) { return new CompoundStructure(layers); }

        public int LayerCount { get { return m_layers.Count; } }
        public double GetWidth() { return m_layers.Sum(l => l.Width); }
        public MaterialFunctionAssignment GetLayerFunction(int index) { return m_layers[index].Function; }
        public ElementId GetMaterialId(int index) { return m_layers[index].MaterialId; }
        internal CompoundStructure Copy() { return new CompoundStructure(m_layers.Select(l => new CompoundStructureLayer(l.Width, l.Function, l.MaterialId))); }
    }

    public partial class Family : Element
    {
        internal readonly List<ElementId> m_symbols = new List<ElementId>();
        public Category FamilyCategory { get; internal set; }
        public ISet<ElementId> GetFamilySymbolIds() { return new HashSet<ElementId>(m_symbols); }
    }

    public partial class FamilySymbol : ElementType
    {
        private bool m_active;
        internal ElementId m_familyId;
        public Family Family { get { return Document.GetElement(m_familyId) as Family; } }
        public bool IsActive { get { return m_active; } }
        public void Activate() { bool old = m_active; Document.Modify(() => m_active = old); m_active = true; }
        public ElementType Duplicate(string name)
        {
            FamilySymbol s = (FamilySymbol)WallType.DuplicateType(this, name, t => ((FamilySymbol)t).m_familyId = m_familyId);
            Family.m_symbols.Add(s.Id);
            return s;
        }
    }

    public partial class Material : Element
    {
        public Autodesk.Revit.DB.Color Color { get; set; } = new Color(128, 128, 128);

        /// <summary>
        /// Unlike Revit, which throws when the name is already used by a material, this stub does
        /// not check the name, so two materials can share one name.
        /// </summary>
        public static ElementId Create(Document doc, string name)
        {
            Material m = doc.AddElement(new Material { Category = Category.Get(BuiltInCategory.OST_Materials) });
            m.InitName(name);
            return m.Id;
        }
    }

    public partial class Color
    {
        public Color(byte red, byte green, byte blue) { Red = red; Green = green; Blue = blue; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
    }
}
