/*
 * Holds three checkboxes, checked by default, and on SetParaValue copies their states into the
 * parameter array of the Hi_MmWallHoleInfo object passed to the constructor.
 */
using System.Windows.Forms;

namespace RevitModel
{
    public partial class Hi_UcMatchWallHole : UserControl
    {
        Hi_MmWallHoleInfo m_whInfo;

        public Hi_UcMatchWallHole(Hi_MmWallHoleInfo whi)
        {
            InitializeComponent();
            m_whInfo = whi;
        }
        public void SetParaValue()
        {
            // Slots 0, 1 and 2 take the positioning, section and bottom-elevation boxes, so
            // m_pUcPara needs at least three entries.
            m_whInfo.m_pUcPara[0] = chk_GeoDir.Checked;
            m_whInfo.m_pUcPara[1] = chk_Section.Checked;
            m_whInfo.m_pUcPara[2] = chk_HiddfB.Checked;
        }
    }
}
