/*
 * Copies the five checkbox states, all checked by default, into the column info's flag array only
 * when SetParaValue is called; toggling a box alone changes nothing.
 */
using System.Windows.Forms;

namespace RevitModel
{
    public partial class Hi_UcMatchColumn : UserControl
    {
        Hi_MmColumnInfo m_colInfo ;

        public Hi_UcMatchColumn(Hi_MmColumnInfo colInfo)
        {
            InitializeComponent();
            m_colInfo = colInfo;
        }

        /// <summary>
        /// The flag array must hold at least five entries.
        /// </summary>
        public void SetParaValue()
        {
            m_colInfo.m_pUcPara[0] = chk_GeoDir.Checked;
            m_colInfo.m_pUcPara[1] = chk_Section.Checked;
            m_colInfo.m_pUcPara[2] = chk_HiddfB.Checked;
            m_colInfo.m_pUcPara[3] = chk_HiddfT.Checked;
            m_colInfo.m_pUcPara[4] = chk_Rotation.Checked;
        }
    }
}
