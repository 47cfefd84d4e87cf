using System.Windows.Forms;

namespace RevitTool
{
    public class Hi_DlgControl
    {
        /// <summary>
        /// Puts a modeless dialog at the top left of the working area, clear of the model view.
        /// </summary>
        public static void MoveDlgPosLT(Form dlg)
        {
            dlg.StartPosition = FormStartPosition.Manual;
            dlg.Location = Screen.PrimaryScreen.WorkingArea.Location;
        }
    }
}
