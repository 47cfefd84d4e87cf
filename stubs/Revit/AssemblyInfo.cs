// Stand-in for the Revit API: the host program plays Revit itself, so it sees the document's internals.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RevitHost")]
