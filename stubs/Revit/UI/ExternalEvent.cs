// Stand-in for the Revit API: external events. Revit runs a raised event's handler when it is idle;
// the stand-in runs it at once with the host's UI application, and, as Revit does, rolls back a
// transaction the handler left open.
namespace Autodesk.Revit.UI
{
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    public partial class ExternalEvent
    {
        /// <summary>The UI application that the host hands to raised handlers.</summary>
        public static UIApplication UIApplication { get; set; }

        private readonly IExternalEventHandler m_handler;

        private ExternalEvent(IExternalEventHandler handler) { m_handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) { return new ExternalEvent(handler); }

        public ExternalEventRequest Raise()
        {
            m_handler.Execute(UIApplication);
            Autodesk.Revit.DB.Transaction open = UIApplication?.ActiveUIDocument?.Document.m_openTransaction;
            if (open != null)
            {
                open.RollBack();
                System.Console.WriteLine("[事件] " + m_handler.GetName() + ": 事件留下了未关闭的事务，其中的修改已放弃");
            }
            return ExternalEventRequest.Accepted;
        }

        public void Dispose() { }
    }
}
