using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTool;

namespace RevitElment
{
    /// <summary>A level; elevations in millimetres.</summary>
    public class Hi_RcLevel
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcLevel(ExternalCommandData cmdData, Level level)
        {
            m_cmdData = cmdData;
            rvtLevel = level;
        }

        /// <summary>A new level of that name at dElev (mm).</summary>
        public Hi_RcLevel(ExternalCommandData cmdData, double dElev, string strName)
        {
            m_cmdData = cmdData;
            rvtLevel = Level.Create(cmdData.Application.ActiveUIDocument.Document, Hi_TGeo.British(dElev));
            rvtLevel.Name = strName;
        }

        public Level rvtLevel { get; private set; }

        public string Name { get { return rvtLevel.Name; } }

        public double Elevation { get { return rvtLevel.Elevation * 304.8; } }

        /// <summary>The elevation above the project base point.</summary>
        public double ProjectElevation { get { return rvtLevel.ProjectElevation * 304.8; } }

        /// <summary>1 for a structural level, else 0.</summary>
        public int IsStructural
        {
            get { return rvtLevel.get_Parameter(BuiltInParameter.LEVEL_IS_STRUCTURAL)?.AsInteger() ?? 0; }
            set { rvtLevel.get_Parameter(BuiltInParameter.LEVEL_IS_STRUCTURAL).Set(value); }
        }

        /// <summary>Makes the level's plan view, of the type of the model's structural plans (else of its plans).</summary>
        public void CreateViewPlan()
        {
            Document doc = rvtLevel.Document;
            ViewPlan[] plans = new FilteredElementCollector(doc).OfClass(typeof(ViewPlan)).Cast<ViewPlan>().ToArray();
            ViewPlan like = plans.FirstOrDefault(v => v.ViewType == ViewType.EngineeringPlan) ?? plans.FirstOrDefault();
            ViewPlan.Create(doc, like == null ? ElementId.InvalidElementId : like.GetTypeId(), rvtLevel.Id);
        }

        /// <summary>The level that an element's parameter names, or null where it names none.</summary>
        internal static Hi_RcLevel Of(ExternalCommandData cmdData, Element elem, BuiltInParameter bip)
        {
            Level level = elem.Document.GetElement(elem.get_Parameter(bip)?.AsElementId()) as Level;
            return level == null ? null : new Hi_RcLevel(cmdData, level);
        }

        /// <summary>A length parameter of an element in millimetres, 0 where it has none.</summary>
        internal static double Mm(Element elem, BuiltInParameter bip)
        {
            return (elem.get_Parameter(bip)?.AsDouble() ?? 0) * 304.8;
        }

        /// <summary>Sets a length parameter of an element from millimetres.</summary>
        internal static void SetMm(Element elem, BuiltInParameter bip, double dMm)
        {
            elem.get_Parameter(bip).Set(dMm / 304.8);
        }
    }
}
