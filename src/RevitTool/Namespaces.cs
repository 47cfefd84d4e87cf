// Namespaces that the add-in's files import and that hold none of the types they use.
namespace RevitTool.Element { }
namespace RevitTool.Geo { }
namespace Hi.TData { }
namespace RevitTool.Data { }
namespace ElementEx { }
namespace RevitWindow { }
// Revit's analysis namespace, imported by a dialog; the stand-in holds no type of it.
namespace Autodesk.Revit.DB.Analysis { }
