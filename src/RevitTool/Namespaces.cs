// Namespaces that the add-in's files import and that hold none of the types they use.
namespace RevitTool.Element { }
namespace RevitTool.Geo { }
namespace Hi.TData { }
