// Stand-in for the Revit API: the user-interface side (commands, UI application and document,
// picks, task dialogs, external events). The host program in stubs/Host plays the user.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public partial class ExternalCommandData
    {
        public ExternalCommandData(UIApplication app) { Application = app; }
        public UIApplication Application { get; }
        public View View { get { return Application.ActiveUIDocument?.Document.ActiveView; } }
    }

    public partial class UIApplication
    {
        public UIApplication(Autodesk.Revit.ApplicationServices.Application app) { Application = app; }
        public Autodesk.Revit.ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; set; }
    }

    public partial class UIDocument
    {
        public UIDocument(Document doc) { Document = doc; Selection = new Autodesk.Revit.UI.Selection.Selection(this); }
        public Document Document { get; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; }
        public View ActiveView { get { return Document.ActiveView; } set { Document.ActiveView = value; } }
    }

    public enum TaskDialogResult { None, Ok, Cancel, Yes, No, Close }

    public static partial class TaskDialog
    {
        /// <summary>What the dialogs said, for whoever plays the user.</summary>
        public static readonly List<string> Shown = new List<string>();

        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Shown.Add(title + ": " + mainInstruction);
            Console.WriteLine("[TaskDialog] " + title + ": " + mainInstruction);
            return TaskDialogResult.Close;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>Picks are answered from a queue of values that the host fills; none left means the user cancelled.</summary>
    public partial class Selection
    {
        private readonly UIDocument m_uiDoc;
        public static readonly Queue<object> Picks = new Queue<object>();

        internal Selection(UIDocument uiDoc) { m_uiDoc = uiDoc; }

        private T Next<T>() where T : class
        {
            if (Picks.Count == 0 || !(Picks.Peek() is T))
                throw new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
            return (T)Picks.Dequeue();
        }

        public XYZ PickPoint() { return Next<XYZ>(); }
        public XYZ PickPoint(string statusPrompt) { return Next<XYZ>(); }
    }
}
