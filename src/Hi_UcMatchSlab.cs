/*
 * Copies the three checkbox states, each checked by default, into slots 0 to 2 of m_pUcPara on the
 * Hi_MmSlabInfo given to the constructor whenever SetParaValue runs.
 */
using System.Windows.Forms;

namespace RevitModel
{
    public partial class Hi_UcMatchSlab : UserControl
    {
        Hi_MmSlabInfo m_waInfo;
        public Hi_UcMatchSlab(Hi_MmSlabInfo  sbInfo)
        {
            InitializeComponent();
            this.m_waInfo = sbInfo;
        }

        /// <summary>
        /// The slot order is fixed as chk_GeoDir, chk_Thick, chk_HiddfB, and m_pUcPara needs at
        /// least three entries or these writes throw.
        /// </summary>
        public void SetParaValue()
        {
            this.m_waInfo.m_pUcPara[0] = this.chk_GeoDir.Checked;
            this.m_waInfo.m_pUcPara[1] = this.chk_Thick.Checked;
            this.m_waInfo.m_pUcPara[2] = this.chk_HiddfB.Checked;
        }
    }
}
