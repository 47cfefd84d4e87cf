using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitTool
{
    public class Hi_TSystem
    {
        /// <summary>Millimetres to feet.</summary>
        public const double miToMMFt = 1.0 / 304.8;

        /// <summary>The one instance, holding the UI application of the command running.</summary>
        public static Hi_TSystem instance = new Hi_TSystem();

        public UIApplication UiApp { get; set; }

        /// <summary>
        /// Asks the licence server whether this add-in may run on this machine.
        /// </summary>
        public static bool IsLicense()
        {
            return LicenceServer.Hi_LicenceClient.Check("RevitModel", System.Environment.MachineName);
        }

        public static Transaction TransStart(Document doc, string name)
        {
            Transaction trans = new Transaction(doc, name);
            trans.Start();
            return trans;
        }

        public static void TransEnd(Transaction trans)
        {
            trans.Commit();
        }
    }
}
