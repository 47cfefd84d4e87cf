using System;
using Autodesk.Revit.DB;
using RevitGeo;

namespace RevitTool
{
    /// <summary>
    /// A text note written in a view at a plan point (mm), turned by an angle (radians, counter-
    /// clockwise) and kept readable: an angle that would turn the text upside down is turned by a
    /// half turn. The text stands on the point: aligned left, centre or right (nAlign 0, 1, 2) and
    /// lifted by its height on paper (mm) times the view's scale, since a note hangs from its
    /// insertion point. Needs an open transaction.
    /// </summary>
    public class Hi_TDwText
    {
        private Document m_doc;
        private View m_view;
        private Mi_XYZ m_pt;
        private string m_strText;
        private double m_dAngle;
        private int m_nAlign;
        private double m_dTextHt;
        private TextNoteType m_type;

        public Hi_TDwText(Document doc, View view, Mi_XYZ pt, string strText, double dAngle, int nAlign, double dTextHt)
        {
            m_doc = doc;
            m_view = view;
            m_pt = pt;
            m_strText = strText;
            m_dAngle = dAngle;
            m_nAlign = nAlign;
            m_dTextHt = dTextHt;
        }

        public void SetTextNoteType(TextNoteType type)
        {
            m_type = type;
        }

        public void CreateTextNote()
        {
            double dAngle = m_dAngle % (2 * Math.PI);
            if (dAngle < 0)
            {
                dAngle += 2 * Math.PI;
            }
            if (dAngle > Math.PI / 2 + 1e-9 && dAngle <= Math.PI * 1.5 + 1e-9)
            {
                dAngle -= Math.PI;
            }
            double dLift = m_dTextHt * m_view.Scale;
            Mi_XYZ pt = m_pt.Ecc(-dLift * Math.Sin(dAngle), dLift * Math.Cos(dAngle), 0);

            TextNoteOptions options = new TextNoteOptions(m_type.Id);
            options.HorizontalAlignment = (HorizontalTextAlignment)m_nAlign;
            options.Rotation = dAngle;
            TextNote.Create(m_doc, m_view.Id, pt.TransPt(), m_strText, options);
        }
    }
}
