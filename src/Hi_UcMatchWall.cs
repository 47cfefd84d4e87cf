/*
 * Copies the four checkboxes, which all start checked, into slots 0 to 3 of the shared wall-info
 * object's m_pUcPara whenever SetParaValue is called.
 */
using System.Windows.Forms;

namespace RevitModel
{
    public partial class Hi_UcMatchWall : UserControl
    {
        private Hi_MmWallInfo m_waInfo;
        public Hi_UcMatchWall(Hi_MmWallInfo wi)
        {
            InitializeComponent();
            this.m_waInfo = wi;
        }
        public void SetParaValue()
        {
            // Slot indices follow the checkboxes' tab order, 0 to 3.
            m_waInfo.m_pUcPara[0] = chk_GeoDir.Checked;
            m_waInfo.m_pUcPara[1] = chk_Thick.Checked;
            m_waInfo.m_pUcPara[2] = chk_HiddfB.Checked;
            m_waInfo.m_pUcPara[3] = chk_HiddfT.Checked;
        }
    }
}
