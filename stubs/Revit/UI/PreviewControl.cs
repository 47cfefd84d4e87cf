// Stand-in for the Revit API: the preview of a document's view that a dialog shows in an
// ElementHost. It draws nothing; it holds the document and the view until it is disposed.
using System;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public partial class PreviewControl : IDisposable
    {
        private Document m_doc;
        private ElementId m_viewId;

        public PreviewControl(Document document, ElementId viewId)
        {
            m_doc = document;
            m_viewId = viewId;
        }

        public void Dispose()
        {
            m_doc = null;
            m_viewId = null;
        }
    }
}
