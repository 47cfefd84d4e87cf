// Stand-in for the Revit API: how a view draws single elements (graphic overrides) and whole
// categories (hidden or shown).
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public partial class OverrideGraphicSettings
    {
        public Color ProjectionLineColor { get; private set; }
        public Color ProjectionFillColor { get; private set; }

        /// <summary>Surface transparency, 0 (opaque) to 100.</summary>
        public int Transparency { get; private set; }

        public OverrideGraphicSettings SetProjectionLineColor(Color color) { ProjectionLineColor = color; return this; }

        public OverrideGraphicSettings SetProjectionFillColor(Color color) { ProjectionFillColor = color; return this; }

        public OverrideGraphicSettings SetSurfaceTransparency(int transparency)
        {
            if (transparency < 0 || transparency > 100)
                throw new Autodesk.Revit.Exceptions.ArgumentException("The transparency must be between 0 and 100.");
            Transparency = transparency;
            return this;
        }
    }

    public partial class View
    {
        private readonly Dictionary<ElementId, OverrideGraphicSettings> m_overrides = new Dictionary<ElementId, OverrideGraphicSettings>();
        internal readonly HashSet<ElementId> m_hiddenCategories = new HashSet<ElementId>();

        public void SetElementOverrides(ElementId elementId, OverrideGraphicSettings overrideGraphicSettings)
        {
            bool had = m_overrides.TryGetValue(elementId, out OverrideGraphicSettings old);
            Document.Modify(() => { if (had) m_overrides[elementId] = old; else m_overrides.Remove(elementId); });
            m_overrides[elementId] = overrideGraphicSettings;
        }

        /// <summary>The element's overrides in this view; settings with nothing overridden where it has none.</summary>
        public OverrideGraphicSettings GetElementOverrides(ElementId elementId)
        {
            return m_overrides.TryGetValue(elementId, out OverrideGraphicSettings ogs) ? ogs : new OverrideGraphicSettings();
        }
    }

    public partial class Category
    {
        /// <summary>Shows or hides the category's elements in the view.</summary>
        public void set_Visible(View view, bool visible)
        {
            bool wasHidden = view.m_hiddenCategories.Contains(Id);
            view.Document.Modify(() => { if (wasHidden) view.m_hiddenCategories.Add(Id); else view.m_hiddenCategories.Remove(Id); });
            if (visible) view.m_hiddenCategories.Remove(Id); else view.m_hiddenCategories.Add(Id);
        }
    }

    public partial class Categories
    {
        /// <summary>The category of that name, or null.</summary>
        public Category get_Item(string name)
        {
            foreach (BuiltInCategory bic in System.Enum.GetValues(typeof(BuiltInCategory)))
            {
                if (bic != BuiltInCategory.INVALID && Category.Get(bic).Name == name)
                    return Category.Get(bic);
            }
            return null;
        }
    }
}
