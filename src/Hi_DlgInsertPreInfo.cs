/*
 * Shows a grid dialog that pairs the definition names of one member kind, chosen by m_Type, with
 * Revit instance parameter names, and then writes the checked pairs into the model. The
 * constructor builds one Hi_BpOperation, reads its parameters from text, and hands it to both
 * Hi_OperaInsertPreInfo and Hi_OperaInsertRebarInfo, so both work from the same state. On Load,
 * the grid and the title are built from m_Type, which a caller has to set after construction and
 * before showing the form. The buttons edit the grid in place. OK turns the checked rows into
 * parallel name lists, binds any new shared parameters, and then assigns the values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using Autodesk.Revit.DB;

using RevitTool;

namespace RevitModel
{
    public partial class Hi_DlgInsertPreInfo : System.Windows.Forms.Form
    {
        private Hi_TCommandData m_Cmd;
        public Hi_OperaInsertPreInfo m_Opp;
        public Hi_OperaInsertRebarInfo m_Opr;
        public Hi_BpOperation m_Bopera;
        /// <summary>
        /// Types 0 to 5 are member information and types 6 to 12 are rebar information, matching
        /// the branches in IntiGridView, IntiFormName and btn_OK_Click. The value is read when the
        /// grid is built and again on OK. Any other value leaves the grid empty and the title
        /// blank.
        /// </summary>
        public int m_Type;                  //0梁 1柱 2支撑 3墙梁 4墙身
        public Hi_DlgInsertPreInfo(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
            m_Bopera = new Hi_BpOperation(m_Cmd);
            // Parameters are read before the two operation objects are created, because both
            // receive this same Hi_BpOperation instance.
            m_Bopera.ReadParaFromTxt();
            m_Opp = new Hi_OperaInsertPreInfo(m_Cmd,m_Bopera);
            m_Opr = new Hi_OperaInsertRebarInfo(m_Cmd,m_Bopera);
            InitializeComponent();
        }
        private void Hi_DlgInsertPreInfo_Load(object sender, EventArgs e)
        {
            IntiGridView();
            IntiFormName();
        }
        #region 初初始化
        private void IntiGridView()
        {
            // Clearing first keeps each new row's index equal to i in the loop below, so a rebuild
            // does not append duplicate rows. It also drops any checks or choices the user has
            // already made.
            dgv_InsertInfo.Rows.Clear();
            List<string> def  = new List<string>();
            // The first entry, 新建参数, is a sentinel meaning that no existing Revit parameter is
            // used and one named after the definition is created on OK. The Revit names are
            // appended after it.
            List<string> revit = new List<string>{ "新建参数" };
            // Types 0 to 5 take both lists from m_Opp. Types 6 to 12 take their definition names
            // from m_Opr but still reuse m_Opp's Revit-side lists for the matching host. For
            // example, type 10 offers column parameters and type 12 offers slab parameters.
            if (m_Type == 0)
            {
                def = m_Opp.ReturnBeamParaName();
                revit.AddRange(m_Opp.ReturnBeamFamilyInstancePara());
            }
            else if (m_Type == 1)
            {
                def = m_Opp.ReturnColumnParaName();
                revit.AddRange(m_Opp.ReturnColumnFamilyInstancePara());
            }
            else if (m_Type == 2)
            {
                def = m_Opp.ReturnBraceParaName();
                revit.AddRange(m_Opp.ReturnColumnFamilyInstancePara());
            }
            else if (m_Type == 3)
            {
                def = m_Opp.ReturnWallBeamParaName();
                revit.AddRange(m_Opp.ReturnWallInstancePara());
            }
            else if (m_Type == 4)
            {
                def = m_Opp.ReturnWallColumnParaName();
                revit.AddRange(m_Opp.ReturnWallInstancePara());
            }
            else if(m_Type == 5)
            {
                def = m_Opp.ReturnSlabParaName();
                revit.AddRange(m_Opp.ReturnSlabInstance());
            }
            else if (m_Type == 6)
            {
                def = m_Opr.ReturnColumnParaName();
                revit.AddRange(m_Opp.ReturnColumnFamilyInstancePara());
            }
            else if (m_Type == 7)
            {
                def = m_Opr.ReturnBeamParaName();
                revit.AddRange(m_Opp.ReturnBeamFamilyInstancePara());
            }
            else if (m_Type == 8)
            {
                def = m_Opr.ReturnWallBodyParaName();
                revit.AddRange(m_Opp.ReturnWallInstancePara());
            }
            else if (m_Type == 9)
            {
                def = m_Opr.ReturnWallBeamParaName();
                // Wall beams are written to walls, so the walls' parameters are offered.
                revit.AddRange(m_Opp.ReturnWallInstancePara());
            }
            else if (m_Type == 10)
            {
                def = m_Opr.ReturnEdgeMemberParaName();
                revit.AddRange(m_Opp.ReturnColumnFamilyInstancePara());
            }
            else if (m_Type == 11)
            {
                def = m_Opr.ReturnColumnParaName();
                revit.AddRange(m_Opp.ReturnColumnFamilyInstancePara());
            }
            else if (m_Type == 12)
            {
                def = m_Opr.ReturnSlabParaName();
                revit.AddRange(m_Opp.ReturnSlabInstance());
            }
            // Columns are addressed by position, following the designer's column order: 0 is the
            // Col_Select check box, 1 is the Col_Def text and 2 is the Col_Revit combo box. User
            // row adding is off, so the row just added is always row i.
            for (int i = 0;i<def.Count;i++)
            {
                dgv_InsertInfo.Rows.Add();
                dgv_InsertInfo.Rows[i].Cells[1].Value = def[i];
                DataGridViewComboBoxCell cb = dgv_InsertInfo.Rows[i].Cells[2] as DataGridViewComboBoxCell;
                // Every combo cell gets the full list. Setting the value to the sentinel is
                // accepted because the sentinel is item 0 of that list.
                cb.Items.AddRange(revit.ToArray());
                cb.Value = "新建参数";
            }
        }
        private void IntiFormName()
        {
            string name="";
            switch (m_Type)
            {
                case 0:
                    name = "导入梁信息";
                    break;
                case 1:
                    name = "导入柱信息";
                    break;
                case 2:
                    name = "导入支撑信息";
                    break;
                case 3:
                    name = "导入墙梁信息";
                    break;
                case 4:
                    name = "导入墙身信息";
                    break;
                case 5:
                    name = "导入楼板信息";
                    break;
                case 6:
                    name = "导入柱钢筋信息";
                    break;
                case 7:
                    name = "导入梁钢筋信息";
                    break;
                case 8:
                    name = "导入墙身钢筋信息";
                    break;
                case 9:
                    name = "导入墙梁钢筋信息";
                    break;
                case 10:
                    name = "导入边缘构件钢筋信息";
                    break;
                case 11:
                    name = "导入边框柱钢筋信息";
                    break;
                case 12:
                    name = "导入楼板钢筋信息";
                    break;
                default:
                    break;
            }
            // An unmatched type leaves name empty, which replaces the designer's title with a
            // blank one.
            this.Text = name;
        }
        #endregion
        #region 事件动作
        /// <summary>
        /// Rebuilding the grid resets every row to unchecked with the sentinel selected.
        /// </summary>
        private void RefrshFromValue(object sender, EventArgs e)
        {
            IntiGridView();
        }
        private void btn_SelAll_Click(object sender, EventArgs e)
        {

            int count = dgv_InsertInfo.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dgv_InsertInfo.Rows[i].Cells[0].Value = true;
            }
        }

        private void btn_UnSelAll_Click(object sender, EventArgs e)
        {
            int count = dgv_InsertInfo.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                dgv_InsertInfo.Rows[i].Cells[0].Value = false;
            }
        }
        private void btn_RestoreDefault_Click(object sender, EventArgs e)
        {
            int count = dgv_InsertInfo.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // Only the Revit choice is reset; the check boxes keep their current state.
                dgv_InsertInfo.Rows[i].Cells[2].Value = "新建参数";
            }
        }
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.Dispose();
            this.Close();
        }
        private void btn_OK_Click(object sender, EventArgs e)
        {
            List<string> newpara = new List<string>();
            List<string> beampara = new List<string>();
            List<string> revitpara = new List<string>();
            int count = dgv_InsertInfo.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // A check box the user never touched holds null, which Convert.ToBoolean turns
                // into false, so such rows are skipped like unchecked ones.
                bool val = Convert.ToBoolean(dgv_InsertInfo.Rows[i].Cells[0].Value);
                if (val)
                {
                    string bp = dgv_InsertInfo.Rows[i].Cells[1].Value.ToString();
                    string rp = dgv_InsertInfo.Rows[i].Cells[2].Value.ToString();
                    // Example: checked rows (A, 新建参数) and (B, X) give newpara [A], beampara [A, B]
                    // and revitpara [A, X]. The last two lists stay index-aligned, with one entry
                    // per checked row.
                    if (rp.Equals("新建参数"))
                    {
                        newpara.Add(bp);
                        rp = bp;    //   新建参数时rp/bp保持相等
                    }
                    beampara.Add(bp);
                    revitpara.Add(rp);
                }
            }
            // Binding is skipped when no checked row chose the sentinel. The insert call still
            // runs even when nothing is checked, in which case it receives two empty lists. The OK
            // button carries DialogResult.OK from the designer, so a modal dialog closes after
            // this handler returns.
            if (m_Type == 0)
            {
                if (newpara.Count != 0)
                {
                    m_Opp.BindBeamPreShareParamter(newpara); //先绑定特殊构件定义项的实例参数
                }
                m_Opp.InsertInfoToBeam(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 1)
            {
                if (newpara.Count != 0)
                {
                    m_Opp.BindColumnPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opp.InsertInfoToColumn(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 2)
            {
                if (newpara.Count != 0)
                {
                    m_Opp.BindColumnPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opp.InsertInfoToBrace(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 3)
            {
                if (newpara.Count != 0)
                {
                    m_Opp.BindWallPreShareParamter(newpara); //先绑定项的实例参数
                }
                // Types 3 and 4 share InsertInfoToWall and differ only in the final flag: true
                // here for type 3, false for type 4.
                m_Opp.InsertInfoToWall(beampara, revitpara,true);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 4)
            {
                if (newpara.Count != 0)
                {
                    m_Opp.BindWallPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opp.InsertInfoToWall(beampara, revitpara, false);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 5)
            {
                if (newpara.Count != 0)
                {
                    m_Opp.BindSlabPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opp.InsertInfoToSlab(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 6)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindColumnPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToColumn(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 7)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindBeamPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToBeam(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 8)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindWallPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToWallBody(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 9)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindWallPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToWallBeam(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 10)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindColumnPreShareParamter(newpara); //先绑定项的实例参数
                    // Type 10 is the only branch that binds the new names through two calls, first
                    // as column parameters and then as general ones.
                    m_Opr.BindGeneralPreShareParamter(newpara);//先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToEdgeMember(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 11)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindColumnPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToBKZ(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
            else if (m_Type == 12)
            {
                if (newpara.Count != 0)
                {
                    m_Opr.BindSlabPreShareParamter(newpara); //先绑定项的实例参数
                }
                m_Opr.InsertRebarInfoToSlab(beampara, revitpara);    //然后按参数名绑定的实例参数赋值
            }
        }
        #endregion
        #region 下拉列表可编辑相关
        private void dgv_InsertInfo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only a Col_Revit cell gets the editable drop-down with suggest-append settings. The
            // as-cast and null check let other editing controls, such as the text box shown for
            // Col_Def, pass through unchanged.
            if (this.dgv_InsertInfo.CurrentCellAddress.X == this.dgv_InsertInfo.Columns["Col_Revit"].Index)
            {
                ComboBox combox = e.Control as ComboBox;
                if (combox != null)
                {
                    combox.DropDownStyle = ComboBoxStyle.DropDown;
                    combox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                }
            }
        }
        #endregion
    }

}
