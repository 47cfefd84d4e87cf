/*
 * Holds a type tag, a Revit element id and a name together.
 */
using Autodesk.Revit.DB;

public class PiRvttype
{
    public EN_PIRVTTYPE type;
    public ElementId elemID;
    public string strName;
}
