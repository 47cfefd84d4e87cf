/*
 * Shows one grid row per floor of the building project, lets the user tick floors and pick a start
 * and end level for each, and writes those choices into the shared parameter object when OK is
 * clicked. On load, the project path and existing level names come from m_rvtTum. Every combo cell
 * gets "新建标高" followed by those names, with "新建标高" preselected. The select-all and invert buttons
 * change only the tick column. The OK handler rebuilds btnLev and topLev from the ticked rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using RevitData;
using Autodesk.Revit.DB.Structure;
using System.Linq;
using System.Reflection.Emit;
using Autodesk.Revit.DB.Analysis;
using System.ComponentModel.Design;


namespace RevitModel
{
    public partial class Hi_DlgLevTranUpModel : Form
    {
        /// <summary>
        /// Supplies the project path and the existing level names used to fill the grid on load.
        /// </summary>
        private Hi_RvtTransUpModel m_rvtTum;

        /// <summary>
        /// Caller-owned parameter object; the OK handler fills it, so the caller reads the choices
        /// after the dialog closes.
        /// </summary>
        private Hi_PvTransUpModel m_Para;

        public static bool m_beamdrawTip;
        public static bool m_coldrawTip;
        public static bool m_walldrawTip;
        public Hi_DlgLevTranUpModel(Hi_RvtTransUpModel rvtTum,Hi_PvTransUpModel para)
        {
            this.m_rvtTum = rvtTum;
           
            m_Para = para;

            this.InitializeComponent();
            // These static flags are shared by all instances and are reset to false each time a
            // dialog is built.
            m_beamdrawTip=m_coldrawTip=m_walldrawTip = false;
        }

        void Hi_DlgTranModelPara_Load(object sender, EventArgs e)
        {
            string yjkname = m_rvtTum.ReturnNorratroPath();
            Hi_BuildProject prj = Hi_BuildProject.BdrProjectInfo(yjkname,false);
            List<string> levNameLst = m_rvtTum.ReturnLevList();
            int num = prj.FloorNum();
            
            Dgv_FlrInfo.Rows.Clear();
            // Adds all rows at once, so row i is filled from the floor at index i.
            Dgv_FlrInfo.Rows.Add(num);
            for (int i = 0; i < num; i++)
            {
                Hi_BuildFloor bldflr = prj.FindBuildFloorByIdx(i);
                Hi_Floor flr = bldflr.FloorInfo();               
                                  
                Dgv_FlrInfo.Rows[i].Cells["LevelSelect"].Value = true;
                // Indices are shown 1-based, e.g. Idx 0 shows as 1; the OK handler reads this
                // number back as the floor key.
                Dgv_FlrInfo.Rows[i].Cells["LevelNo"].Value = flr.Idx + 1;
                Dgv_FlrInfo.Rows[i].Cells["LevelName"].Value = flr.Name;
                Dgv_FlrInfo.Rows[i].Cells["StdLevel"].Value = flr.StdFlrIndex + 1;
                Dgv_FlrInfo.Rows[i].Cells["LevelHgh"].Value = flr.Height;
                Dgv_FlrInfo.Rows[i].Cells["LevelBtn"].Value = flr.LevelBottom;

                DataGridViewComboBoxCell cbCellStart = Dgv_FlrInfo.Rows[i].Cells["LevelStart"] as DataGridViewComboBoxCell;
                // Each cell gets its own item list, and the default value is one of its items.
                cbCellStart.Items.Add("新建标高");
                cbCellStart.Items.AddRange(levNameLst.ToArray());
                cbCellStart.Value = "新建标高";

                DataGridViewComboBoxCell cbCellEnd = Dgv_FlrInfo.Rows[i].Cells["LevelEnd"] as DataGridViewComboBoxCell;
                cbCellEnd.Items.Add("新建标高");
                cbCellEnd.Items.AddRange(levNameLst.ToArray());
                cbCellEnd.Value = "新建标高";

            }
            this.Dgv_FlrInfo.Refresh();
          
        }

        private void btn_SelAllItems_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.Dgv_FlrInfo.Rows.Count; i++)
            {
                this.Dgv_FlrInfo.Rows[i].Cells["LevelSelect"].Value = true;
            }
        }

        private void btn_ReSelItems_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < this.Dgv_FlrInfo.Rows.Count; i++)
            {
                // Convert.ToBoolean reads both a bool and the column's "true"/"false" strings, and
                // an empty cell (null) counts as false.
                bool isSelect = Convert.ToBoolean(this.Dgv_FlrInfo.Rows[i].Cells["LevelSelect"].Value);
                this.Dgv_FlrInfo.Rows[i].Cells["LevelSelect"].Value = !isSelect;
            }
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Both collections are emptied first, so only floors ticked in this click remain.
            m_Para.btnLev.Clear();
            m_Para.topLev.Clear();
           
            
            int num = this.Dgv_FlrInfo.Rows.Count;       
            for (int i=0;i< num;i++)
            {
                bool isSelect = Convert.ToBoolean(this.Dgv_FlrInfo.Rows[i].Cells["LevelSelect"].Value);
                if (isSelect)
                {                   
                    int No = Convert.ToInt32(this.Dgv_FlrInfo.Rows[i].Cells["LevelNo"].Value);
                    string levStart = Convert.ToString(this.Dgv_FlrInfo.Rows[i].Cells["LevelStart"].Value);
                    string levEnd= Convert.ToString(this.Dgv_FlrInfo.Rows[i].Cells["LevelEnd"].Value);

                    m_Para.btnLev.Add(No,levStart);
                    m_Para.topLev.Add(No,levEnd);

                }
            }

            // Only sets the flag to true; leaving the box unticked keeps whatever value the
            // parameter object already held.
            if (this.chk_pcElement.Checked)
            {
                this.m_Para.isPcElement = true;
            }
        }
    }
}
