using Autodesk.Revit.DB;

namespace RevitTool
{
    public static class Hi_TVersion
    {
        /// <summary>An element's parameter by name, as the running Revit version looks it up; null where there is none.</summary>
        public static Parameter GetParameter(Autodesk.Revit.DB.Element elem, string strName)
        {
            return elem.LookupParameter(strName);
        }
    }
}
