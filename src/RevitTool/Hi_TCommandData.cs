using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTool
{
    /// <summary>
    /// The command data with the objects taken from it that the operations use.
    /// </summary>
    public class Hi_TCommandData
    {
        public Hi_TCommandData(ExternalCommandData cmdData)
        {
            commandData = cmdData;
            uiDoc = cmdData.Application.ActiveUIDocument;
            Doc = uiDoc.Document;
            Apc = cmdData.Application.Application;
        }

        public ExternalCommandData commandData { get; }
        public UIDocument uiDoc { get; }
        public Document Doc { get; }
        public Autodesk.Revit.ApplicationServices.Application Apc { get; }
    }
}
