using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTool
{
    /// <summary>
    /// Base of every external command: keeps what Revit hands in, checks IsCorrect, then runs PlugIn.
    /// </summary>
    public abstract class Hi_ExtApplication : IExternalCommand
    {
        protected ExternalCommandData m_commandData;
        protected UIDocument m_uiDoc;
        protected Autodesk.Revit.ApplicationServices.Application m_Apc;

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            m_commandData = commandData;
            m_uiDoc = commandData.Application.ActiveUIDocument;
            m_Apc = commandData.Application.Application;
            Hi_TSystem.instance.UiApp = commandData.Application;
            if (!IsCorrect())
            {
                message = "未通过授权验证，命令未执行";
                return Result.Failed;
            }
            PlugIn();
            return Result.Succeeded;
        }

        /// <summary>
        /// A command that needs a check before it runs (the licence) overrides this.
        /// </summary>
        public virtual bool IsCorrect()
        {
            return true;
        }

        public abstract void PlugIn();
    }
}
