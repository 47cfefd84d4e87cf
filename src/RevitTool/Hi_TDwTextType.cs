using System.Linq;
using Autodesk.Revit.DB;

namespace RevitTool
{
    /// <summary>
    /// A text note type made or taken by name, and its style: font, size on paper (mm), width
    /// factor and leader offset on paper (mm). Changes need an open transaction.
    /// </summary>
    public class Hi_TDwTextType
    {
        private Document m_doc;
        private string m_strName;
        private TextNoteType m_type;

        public Hi_TDwTextType(Document doc, string strName)
        {
            m_doc = doc;
            m_strName = strName;
        }

        /// <summary>Takes the type of this name, or makes it as a copy of the document's first text type.</summary>
        public void CreateTextType()
        {
            m_type = Hi_TFamily.FindTextNoteTpye(m_doc, m_strName);
            if (m_type == null)
            {
                TextNoteType first = new FilteredElementCollector(m_doc).OfClass(typeof(TextNoteType)).Cast<TextNoteType>().First();
                m_type = (TextNoteType)first.Duplicate(m_strName);
            }
        }

        public TextNoteType ReturnTextType()
        {
            return m_type;
        }

        public void SetFont(string strFont)
        {
            m_type.get_Parameter(BuiltInParameter.TEXT_FONT).Set(strFont);
        }

        public void SetSize(double dSize)
        {
            m_type.get_Parameter(BuiltInParameter.TEXT_SIZE).Set(dSize * Hi_TSystem.miToMMFt);
        }

        public void SetWidthScale(double dScale)
        {
            m_type.get_Parameter(BuiltInParameter.TEXT_WIDTH_SCALE).Set(dScale);
        }

        public void SetOffsetSheet(double dOffset)
        {
            m_type.get_Parameter(BuiltInParameter.LEADER_OFFSET_SHEET).Set(dOffset * Hi_TSystem.miToMMFt);
        }
    }
}
