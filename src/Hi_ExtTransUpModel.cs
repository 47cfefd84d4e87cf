/*
 * Revit command that opens a modal dialog over a Hi_RvtTransUpModel and a Hi_PvTransUpModel built
 * from the same command data. Only when the dialog closes with OK does it build Hi_BdrTmProject
 * from the command data and that same Hi_PvTransUpModel and run bdrProjectInfo.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using System.Windows.Forms;
using Autodesk.Revit.Attributes;

//数据库处理命名空间
using System.Data.SQLite;

//文档结构命名空间
using RevitTool;
using RevitTool.Data;
using RevitTool.Element;
using RevitTool.Geo;


namespace RevitModel
{
    [Autodesk.Revit.Attributes.Transaction(TransactionMode.Manual)]
    public class Hi_ExtTransUpModel : Hi_ExtApplication
    {
        public override void PlugIn()
        {
            Hi_TCommandData tAppParameter = new Hi_TCommandData(m_commandData);
            Hi_RvtTransUpModel mf = new Hi_RvtTransUpModel(tAppParameter);
            Hi_PvTransUpModel pf = new Hi_PvTransUpModel(tAppParameter);

            Hi_DlgLevTranUpModel dlg = new Hi_DlgLevTranUpModel(mf,pf);
            DialogResult result = dlg.ShowDialog();
            // Cancel or closing the window gives another result, so nothing after the dialog runs.
            if (result == DialogResult.OK)
            {
                Hi_BdrTmProject bdr = new Hi_BdrTmProject(tAppParameter, pf);
                bdr.bdrProjectInfo();
            }
        }
    }
}
