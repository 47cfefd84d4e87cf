// Stand-in for the Revit API: making stairs. StairsEditScope.Start makes a stairs element between two
// levels (outside any transaction, as Revit asks), runs are added to it inside a transaction, and
// Commit ends the edit. A run's BaseElevation and TopElevation are measured from the stairs' base.
using System;

namespace Autodesk.Revit.DB.Architecture
{
    public enum StairsRunJustification { Left, Center, Right, LeftExterior, RightExterior }

    public partial class StairsEditScope : IDisposable
    {
        private readonly Document m_doc;
        private readonly string m_name;
        private ElementId m_stairsId;

        public StairsEditScope(Document doc, string transactionName)
        {
            m_doc = doc;
            m_name = transactionName;
        }

        private bool IsActive { get { return m_stairsId != null; } }

        /// <summary>Makes a stairs element from the base level to the top level and returns its id.</summary>
        public ElementId Start(ElementId baseLevelId, ElementId topLevelId)
        {
            if (m_doc.IsModifiable)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("A stairs edit scope cannot start inside a transaction.");
            Transaction t = new Transaction(m_doc, m_name);
            t.Start();
            Stairs stairs = m_doc.AddElement(new Stairs { Category = Category.Get(BuiltInCategory.OST_Stairs), LevelId = baseLevelId });
            stairs.InitName("楼梯");
            stairs.AddParameter("底部标高", StorageType.ElementId, ParameterType.Invalid, baseLevelId);
            stairs.AddParameter("底部偏移", StorageType.Double, ParameterType.Length, 0.0);
            stairs.AddParameter("顶部标高", StorageType.ElementId, ParameterType.Invalid, topLevelId);
            stairs.AddParameter("顶部偏移", StorageType.Double, ParameterType.Length, 0.0);
            t.Commit();
            m_stairsId = stairs.Id;
            return m_stairsId;
        }

        /// <summary>Ends the edit: the failures preprocessor sees the (here empty) failures; returns the stairs' id.</summary>
        public ElementId Commit(IFailuresPreprocessor failuresPreprocessor)
        {
            if (!IsActive || m_doc.IsModifiable)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The stairs edit scope is not active, or a transaction is open.");
            failuresPreprocessor?.PreprocessFailures(new FailuresAccessor());
            ElementId id = m_stairsId;
            m_stairsId = null;
            return id;
        }

        public void Dispose()
        {
            m_stairsId = null;
        }
    }

    public partial class Stairs
    {
        private int m_desiredRisers;

        /// <summary>From the base level and offset to the top level and offset.</summary>
        public double Height
        {
            get
            {
                return ((Level)Document.GetElement(LookupParameter("顶部标高").AsElementId())).Elevation + LookupParameter("顶部偏移").AsDouble()
                    - ((Level)Document.GetElement(LookupParameter("底部标高").AsElementId())).Elevation - LookupParameter("底部偏移").AsDouble();
            }
        }

        /// <summary>The number of risers the stairs' height is split into; it sets the riser height.</summary>
        public int DesiredRisersNumber
        {
            get { return m_desiredRisers; }
            set
            {
                int old = m_desiredRisers;
                double oldRiser = ActualRiserHeight;
                Document.Modify(() => { m_desiredRisers = old; ActualRiserHeight = oldRiser; });
                m_desiredRisers = value;
                ActualRiserHeight = Height / value;
            }
        }
    }

    public partial class StairsRun
    {
        private double m_base;
        private double m_top;

        /// <summary>A straight run of the stairs along its walking line.</summary>
        public static StairsRun CreateStraightRun(Document document, ElementId stairsId, Line locationPath, StairsRunJustification justification)
        {
            Stairs stairs = (Stairs)document.GetElement(stairsId);
            StairsRun run = new StairsRun { Category = Category.Get(BuiltInCategory.OST_Stairs), LevelId = stairs.LevelId };
            run.m_path = new CurveLoop();
            run.m_path.m_curves.Add(locationPath);
            document.AddElement(run);
            run.InitName("梯段");
            document.Modify(() => stairs.m_runs.Remove(run.Id));
            stairs.m_runs.Add(run.Id);
            return run;
        }

        public double BaseElevation
        {
            get { return m_base; }
            set { double old = m_base; Document.Modify(() => { m_base = old; Height = m_top - m_base; }); m_base = value; Height = m_top - m_base; }
        }

        public double TopElevation
        {
            get { return m_top; }
            set { double old = m_top; Document.Modify(() => { m_top = old; Height = m_top - m_base; }); m_top = value; Height = m_top - m_base; }
        }
    }
}

namespace Autodesk.Revit.DB
{
    public enum FailureProcessingResult { Continue, ProceedWithCommit, WaitForUserInput, ProceedWithRollBack }

    /// <summary>The failures of a transaction being committed; the stand-in raises none.</summary>
    public partial class FailuresAccessor
    {
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }
}
