using System;
using System.Windows.Forms;

namespace RevitTool
{
    /// <summary>A small modeless window that shows how far a long operation has come.</summary>
    public class Hi_TDlgProgressBar : Form
    {
        private ProgressBar m_bar = new ProgressBar();
        private Label m_label = new Label();

        public Hi_TDlgProgressBar()
        {
            Text = "进度";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new System.Drawing.Size(360, 64);
            m_label.SetBounds(10, 8, 340, 20);
            m_bar.SetBounds(10, 32, 340, 20);
            Controls.Add(m_label);
            Controls.Add(m_bar);
        }

        public void SetTotal(int nTotal)
        {
            m_bar.Maximum = Math.Max(1, nTotal);
        }

        /// <summary>Moves the bar to nValue (kept within the total) and shows what is being done.</summary>
        public void SetValue(int nValue, string strText)
        {
            m_bar.Value = Math.Max(m_bar.Minimum, Math.Min(m_bar.Maximum, nValue));
            m_label.Text = strText;
            Refresh();
        }
    }
}
