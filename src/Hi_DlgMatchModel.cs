/*
 * A configuration dialog for a model-matching check that reads its options from a Hi_MmModelInfo
 * object and writes the user's choices back into it. On load it takes the window title, the floor
 * label, the content control and the floor lists from that object. The radio buttons and the range
 * checkbox switch the floor and box controls on and off. Confirming copies and validates the
 * inputs, hands them to the object, closes the dialog and then runs the match, export and result
 * summary through the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using RevitTool;

namespace RevitModel
{
    public partial class Hi_DlgMatchModel : Form
    {
        /// <summary>
        /// Shared source and target of every setting; all dialog logic reads from or writes into
        /// it.
        /// </summary>
        private Hi_MmModelInfo m_mi;
        public Hi_DlgMatchModel(Hi_MmModelInfo mi)
        {
            InitializeComponent();
            m_mi = mi;
        }

        private void Hi_DlgMatchModel_Load(object sender, EventArgs e)
        {
            Hi_DlgControl.MoveDlgPosLT(this);
            this.Text = m_mi.GetTipString();
            lab_Flr.Text = m_mi.GetFlrLabelString();
            //加载用户控件
            Control cl_ctrl = m_mi.GetUserControl();
            pnl_Control.Controls.Add(cl_ctrl);
            cl_ctrl.Dock = DockStyle.Fill;
            cl_ctrl.BringToFront();
            cl_ctrl.Show();
            //墙洞和楼板没有过滤构件条件
            if(m_mi.GetElementType() == "WallHole" || m_mi.GetElementType() == "Slab")
            {
                lab_filter.Visible = false;
                tbx_filterRange.Visible = false;
            }
            // Runs last, after the title and panels are set, so the floor combos are filled before
            // the user can interact.
            SetFlrRange();
        }
        private void ControlEnable(bool bEnable)
        {
            cbx_FlrInfo.Enabled = bEnable;
            cbx_NtrlFlr.Enabled = bEnable;
            chk_ChkRange.Enabled = bEnable;
            // Box coordinate controls change only when the range box is ticked; otherwise they
            // keep the disabled state set by chk_ChkRange_Click.
            if (chk_ChkRange.Checked)
            {
                btn_FrameRange.Enabled = bEnable;
                tbx_LeftTX.Enabled = bEnable;
                tbx_LeftTY.Enabled = bEnable;
                tbx_RightBX.Enabled = bEnable;
                tbx_RightBY.Enabled = bEnable;
            }
        }

        private void SetFlrRange()
        {
            List<string> lst_FlrInfo = m_mi.GetFlrList();
            if(lst_FlrInfo.Count>0)
            {
                cbx_FlrInfo.Items.AddRange(lst_FlrInfo.ToArray());
                string sCurFlr = m_mi.GetCurFlrInfo();
                // "NULL" means there is no current floor, so the first entry is selected instead.
                if (sCurFlr == "NULL")
                {
                    cbx_FlrInfo.SelectedIndex = 0;
                }
                else
                {
                    cbx_FlrInfo.SelectedItem = sCurFlr;
                }
            }
            int nNumber = m_mi.GetNtrlFlrNum();
            // Natural floors are numbered from 1, e.g. a count of 3 gives items 1, 2 and 3.
            for(int i = 1;i< nNumber+1;i++)
            {
                cbx_NtrlFlr.Items.Add(i);
            }
            cbx_NtrlFlr.SelectedIndex = 0;
        }

        private bool UpDataTrue()
        {
            // Fields are written before validation, so a failed check still leaves these four
            // values updated in m_mi.
            m_mi.m_pChkRange = rad_ChkAllFlr.Checked;
            m_mi.m_prFlr = cbx_FlrInfo.Text;
            m_mi.m_pyFlr = cbx_NtrlFlr.Text;
            m_mi.m_pRangeBox = chk_ChkRange.Checked;
            try
            {
                if (m_mi.m_pRangeBox)
                {
                    // Coordinates are required only when the range box is ticked; e.g. a blank
                    // right-bottom Y stops confirmation here.
                    if(tbx_LeftTX.Text==""|| tbx_LeftTY.Text == "" || tbx_RightBX.Text == "" || tbx_RightBY.Text == "")
                    {
                        MessageBox.Show("范围框的坐标值不能为空！");
                        return false;
                    }
                    m_mi.m_pPtLT.SetX(Convert.ToDouble(tbx_LeftTX.Text));
                    m_mi.m_pPtLT.SetY(Convert.ToDouble(tbx_LeftTY.Text));
                    m_mi.m_pPtRB.SetX(Convert.ToDouble(tbx_RightBX.Text));
                    m_mi.m_pPtRB.SetY(Convert.ToDouble(tbx_RightBY.Text));
                }
                m_mi.m_pTol = Convert.ToDouble(tbx_tolRange.Text);
                // The filter value is parsed even when its textbox is hidden for wall holes and
                // slabs, so its default text is used then.
                m_mi.m_eTol = Convert.ToDouble(tbx_filterRange.Text);
            }
            catch (FormatException)
            {
                MessageBox.Show("输入的数值格式不正确！");
                return false;
            }
            return true;
        }
        #region//控件点击事件
        private void rad_ChkPartFlr_Click(object sender, EventArgs e)
        {
            ControlEnable(true);
        }

        private void rad_ChkAllFlr_Click(object sender, EventArgs e)
        {
            ControlEnable(false);
        }

        private void chk_ChkRange_Click(object sender, EventArgs e)
        {
            btn_FrameRange.Enabled = chk_ChkRange.Checked;
            tbx_LeftTX.Enabled = chk_ChkRange.Checked;
            tbx_LeftTY.Enabled = chk_ChkRange.Checked;
            tbx_RightBX.Enabled = chk_ChkRange.Checked;
            tbx_RightBY.Enabled = chk_ChkRange.Checked;
        }

        private void btn_FrameRange_Click(object sender, EventArgs e)
        {
            //按照定义好的视图二维框选
            RevitGeo.Mi_XYZ pPtZero = new RevitGeo.Mi_XYZ();
            RevitGeo.Mi_XYZ pPtNegative = new RevitGeo.Mi_XYZ();
            // The dialog is hidden while the user picks a box in the model and is shown again on
            // every exit path.
            this.Hide();
            try
            {
                if (m_mi.PickBoxRange(ref pPtZero, ref pPtNegative) == false)
                {
                    Show();
                    return;
                }
                // Picked points are rounded to whole numbers, e.g. 1234.6 becomes 1235.
                tbx_LeftTX.Text = ((int)Math.Round(pPtZero.X)).ToString();
                tbx_LeftTY.Text = ((int)Math.Round(pPtZero.Y)).ToString();
                tbx_RightBX.Text = ((int)Math.Round(pPtNegative.X)).ToString();
                tbx_RightBY.Text = ((int)Math.Round(pPtNegative.Y)).ToString();
            }
            catch
            {
                Show();
                return;
            }
            Show();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Invalid input keeps the dialog open so the user can correct it.
            if (UpDataTrue() == false)
                return;
            //确定后，更新界面控件下关联类中的信息，用于匹配运行
            m_mi.SetParaValue();
            // The form is closed and disposed before matching, so the code below uses only m_mi
            // and must not touch any control.
            Close();
            this.Dispose();
            //执行匹配函数，将返回的sTipString进行输出显示
            m_mi.MathModel();
            m_mi.ExportFile();
            string sTipString = "检查完成,";
            bool bFlag = false; //反映是否找到不同信息的标记
            #region //获得截面数据没有的对比名称信息
            if (m_mi.m_UnSection.Count > 0)
            {
                sTipString += "\r\n有" + m_mi.m_UnSection.Count.ToString() + "个族类型未找到截面匹配信息，不参与匹配。";
                bFlag = true;
            }
            #endregion
            #region //获得模型对比结果数据
            // Types with zero differences are skipped; each other type adds a line with its name
            // and difference count, and bFlag records that at least one line was added.
            for (int i = 0; i < m_mi.ReturnTypeNum(); i++)
            {
                int nNum = m_mi.ReturnDifferentInfo(i);
                if (nNum == 0)
                    continue;
                string sTypeName= m_mi.ReturnTypeName(i);
                sTipString += "\r\n" + sTypeName + ":" + nNum.ToString()+"个区别";
                bFlag = true;
            }
            if (!bFlag)
            {
                sTipString+="未发现模型区别。";
            }
            #endregion
            MessageBox.Show(sTipString);
            Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
