// Namespaces that the add-in's files import and that hold none of the types they use.
namespace RevitTool.Element { }
namespace RevitTool.Geo { }
namespace Hi.TData { }
namespace RevitTool.Data { }
namespace ElementEx { }
namespace RevitWindow { }
namespace Hi.GeR.CrtTable { }
// Revit's analysis namespace, imported by a dialog; the stand-in holds no type of it.
namespace Autodesk.Revit.DB.Analysis { }
// Revit's UI events namespace, imported by the slab matching file; the stand-in holds no type of it.
namespace Autodesk.Revit.UI.Events { }
