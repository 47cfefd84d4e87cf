/*
 * Applies a list of NORRATRO result records to the structural columns of a Revit document as an
 * external event handler. SetVar must run before the event is raised, since it stores the document
 * wrapper, the mode index and the records, and builds the parameter and model-info helpers that
 * Execute uses. Execute reads settings from text into a fresh operation object and opens one
 * transaction. For each record it creates a column or, for an existing structural-column family
 * instance, changes its type, base offset, top offset or rotation, or deletes it. New columns get
 * their final type through the same routine that changes types, and the transaction ends with one
 * message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using RevitTool;
using RevitGeo;

namespace RevitModel
{
    public class ModifyColumnEvent : IExternalEventHandler
    {
        private RevitTool.Hi_TCommandData m_tDoc;
        /// <summary>
        /// Mode index: 0 creates, 1 deletes, 2 changes type, 3 sets base offset, 4 sets top offset
        /// and 5 sets rotation. Any other value passes the element checks and builds the column
        /// wrapper but changes nothing.
        /// </summary>
        private int m_tIdx;
        private List<Hi_MmRst> m_mRst = null;

        private Hi_PiParameter m_piPara = null;
        private Hi_MmModelInfo m_mmInfo = null;
        /// <summary>
        /// Built in Execute rather than SetVar, so CreateNewColumn may only run from inside
        /// Execute.
        /// </summary>
        private Hi_BpOperation m_bpOpera = null;
        public void SetVar(RevitTool.Hi_TCommandData tDoc, int nTypeIdx, List<Hi_MmRst> mr)
        {
            m_tDoc = tDoc;
            m_tIdx = nTypeIdx;
            m_mRst = mr;
            m_piPara = new Hi_PiParameter(m_tDoc);
            m_mmInfo = new Hi_MmModelInfo(m_tDoc);
        }
        public void Execute(UIApplication app)
        {
            m_bpOpera = new Hi_BpOperation(m_tDoc);
            // Read once per Execute, before the loop, so every record in one run sees the same
            // values.
            m_bpOpera.ReadParaFromTxt();

            // Every record's change goes into this one transaction, which is closed after the
            // loop; a skipped or failed record does not undo the others.
            Transaction trans = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");
            if (m_tIdx < 3)
            {
                // Modes 0 and 2 look families up through ReturnMatchPara, so the match parameters
                // are loaded for every mode below 3.
                m_piPara.ReadMatchPara();
            }
            //遍历修正的构建
            bool bComplete;
            foreach (Hi_MmRst out_mr in m_mRst)
            {
                //新建
                if (m_tIdx == 0)
                {
                    // A column that cannot be made is skipped, and the others are still made.
                    bComplete = this.CreateNewColumn(out_mr);
                    continue;
                }
                // Every mode except create needs the stored element to still exist, to be a
                // structural column and to be a family instance; one that is not is skipped.
                Element tElem = m_tDoc.Doc.GetElement(new ElementId(out_mr.nRvtID));
                if (tElem == null)
                {
                    continue;
                }
                Category tCat = m_tDoc.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns);
                if (tCat.Id != tElem.Category.Id)
                {
                    continue;
                }
                FamilyInstance fInstance = tElem as FamilyInstance; 
                if (fInstance == null)
                {
                    continue;
                }
                // The wrapper is built for every element that passes the checks, even in delete
                // mode where it is not used.
                RevitElment.Hi_RcColumn rcCol = new RevitElment.Hi_RcColumn(m_tDoc.commandData,fInstance);
                //修改类型
                if (m_tIdx == 2)
                {
                    this.ModifyColumnType(out_mr, rcCol);
                }
                else if (m_tIdx == 3)
                {
                    //// 以mm为输入和输出
                    rcCol.BaseOffset = out_mr.yHiddfB;
                }
                else if(m_tIdx == 4)
                {
                    rcCol.TopOffset = out_mr.yHiddfT;
                }
                else if (m_tIdx == 5)
                {                                      
                    rcCol.Rotate = out_mr.yRotation * Mi_Angle.ATR;
                }
                else if (m_tIdx == 1)
                {
                    ElementId tId = new ElementId(out_mr.nRvtID);
                    // Deleting takes effect when the shared transaction ends.
                    m_tDoc.Doc.Delete(tId);
                }
                
            }
            Hi_TSystem.TransEnd(trans);
            MessageBox.Show("修正完毕");
        }
        /// <summary>
        /// Needs a hyphen in ySec. The first existing column family whose matched section type
        /// equals the key before the hyphen is chosen. Then the family symbol whose section string
        /// equals the whole ySec is chosen, or else a new symbol named ySec is made and its length
        /// parameters are filled. It returns false on any failure without changing the column.
        /// Execute ignores the result, while CreateNewColumn deletes its new column on false.
        /// </summary>
        private bool ModifyColumnType(Hi_MmRst mr, RevitElment.Hi_RcColumn rcCol)
        {
            //找到对应的族
            if (!mr.ySec.Contains("-"))
            {
                MessageBox.Show("YJK截面数据组合信息读取失败，修正失败");
                return false;
            }
            // Spaces are removed and only the part before the first hyphen is kept, so " A -1-2"
            // gives the key "A".
            string ySec = mr.ySec.Replace(" ", "").Split('-')[0];
            RevitElment.Hi_RcFamily fj = null;
            RevitElment.Hi_RcTravelElement rcTE = new RevitElment.Hi_RcTravelElement(m_tDoc.commandData);
            List<RevitElment.Hi_RcFamily> fjList = rcTE.ReturnExistStructColumnFamily();
            PiSection fjPs = null;
            foreach (RevitElment.Hi_RcFamily out_fj in fjList)
            {
                fjPs = m_piPara.ReturnMatchPara(out_fj.family.Id.IntegerValue);
                if (fjPs != null)
                {
                    string fjPsName = fjPs.GetParaName("截面类型");
                    if (fjPsName == ySec)
                    {
                        fj = out_fj;
                        break;
                    }
                }
            }
            if(fj == null)
            {
                MessageBox.Show("未找到YJK截面对应的Revit族类型，修正失败");
                return false;
            }

            //找到对应的族类型
            if (fjPs == null)
            {
                return false;
            }
            RevitElment.Hi_RcFamilySymbol fInstance = null;

            string str;
            foreach (RevitElment.Hi_RcFamilySymbol out_f in fj.FamilySymbols)
            {
                // This compares against the full ySec with its spaces, unlike the shortened key
                // used for the family.
                str = this.m_mmInfo.PiSectionString(fjPs, out_f);
                if (mr.ySec == str)
                {
                    fInstance = out_f;
                    break;
                }
            }
            if(fInstance == null)
            {
                RevitElment.Hi_RcFamilySymbol newSym = new RevitElment.Hi_RcFamilySymbol(m_tDoc.commandData,fj,mr.ySec);
                List<string> lenNames = fjPs.GetLenParaName();
                List<int> lenValue = mr.ReturnNorratroSec();
                // Each length parameter is paired by position with one NORRATRO section value, so the
                // counts must agree.
                if (lenNames.Count != lenValue.Count)
                {
                    return false;
                }
                //改为英尺
                for (int i = 0; i < lenNames.Count; i++)
                {
                    // NORRATRO lengths are in millimetres and are converted to feet for the family
                    // parameter.
                    newSym.SetParaValue<double>(lenNames[i], lenValue[i] * Hi_TSystem.miToMMFt);
                }
                fInstance = newSym;
            }         
            
            if (fInstance == null)
            {
                return false;
            }
            // A found symbol and a newly made symbol are both assigned here.
            rcCol.Symbol = fInstance;            
            return true;
        }
        /// <summary>
        /// Finds the pair of consecutive structural levels around the record's mid-height. Both
        /// level elevations go from feet to millimetres and then through EccZR2Y. For end heights 0
        /// and 3000 the centre is 1500, and levels converting to 0 and 3000 become base and top. A
        /// centre equal to a lower level falls into the pair below, and fewer than two levels means
        /// no pair is found.
        /// </summary>
        private bool CreateNewColumn(Hi_MmRst mr)
        {
            double yCenter = (mr.yPt1.Z + mr.yPt2.Z) * 0.5;
            List<Autodesk.Revit.DB.Level> levels = Hi_TLevel.FindStructLevel(m_tDoc.Doc);

            Level tLevTop = null;
            Level tLevBase = null;
            for (int i = 0; i < levels.Count - 1; i++)
            {
                Level lev = levels[i];
                Level levUp = levels[i + 1];
                double levZ = lev.Elevation * RevitGeo.Mi_Unit.FtToMM;
                double levUpZ = levUp.Elevation * RevitGeo.Mi_Unit.FtToMM;
                levZ = m_bpOpera.EccZR2Y(levZ);
                levUpZ = m_bpOpera.EccZR2Y(levUpZ);
                if (levZ < yCenter && levUpZ >= yCenter)
                {
                    tLevTop = levUp;
                    tLevBase = lev;
                    break;
                }
            }
            if(tLevTop == null || tLevBase == null)
            {
                MessageBox.Show("未找柱子的参照标高，修正失败");
                return false;
            }
            RevitElment.Hi_RcTravelElement rcTE = new RevitElment.Hi_RcTravelElement(m_tDoc.commandData);
            List<RevitElment.Hi_RcFamily> fjList = rcTE.ReturnExistStructColumnFamily();
            RevitElment.Hi_RcFamilySymbol fjST = null;
            PiSection fjPs = null;
            // The loop does not break, so the first symbol of the last qualifying family is used.
            // It only places the column, because ModifyColumnType sets the real type afterwards.
            foreach (RevitElment.Hi_RcFamily out_fj in fjList)
            {
                fjPs = m_piPara.ReturnMatchPara(out_fj.family.Id.IntegerValue);
                if (fjPs != null && out_fj.FamilySymbols.Count != 0)
                {
                    fjST = out_fj.FamilySymbols[0];
                }
            }
            if (fjST == null)
            {
                MessageBox.Show("未找到YJK截面对应的Revit族类型，修正失败");
                return false;
            }
            RevitElment.Hi_RcLevel rBase = new RevitElment.Hi_RcLevel(m_tDoc.commandData, tLevBase);
            RevitElment.Hi_RcLevel rTop = new RevitElment.Hi_RcLevel(m_tDoc.commandData, tLevTop);
            // Only yPt1 is converted and used as the placement point; the height comes from the
            // levels and offsets below.
            Mi_XYZ ptStr = m_bpOpera.CvY2R(mr.yPt1);
            RevitElment.Hi_RcColumn rNewCol = new RevitElment.Hi_RcColumn(m_tDoc.commandData, fjST, ptStr, rBase);
            if (!ModifyColumnType(mr, rNewCol))
            {
                // The column placed just above is removed, so a failed type change leaves no
                // column behind.
                m_tDoc.Doc.Delete(rNewCol.Instance.Id);
                return false;
            }
            rNewCol.TopLevel = rTop;
            rNewCol.BaseLevel = rBase;
            // For a yPt2.Z of 3050 against a converted top level of 3000, the offset of 50 is
            // written; 3005 gives 5, which is left unset.
            double yTopOff = mr.yPt2.Z - m_bpOpera.EccZR2Y(rTop.Elevation);
            // Offsets of 10 or less, in NORRATRO units, are left at zero so that rounding noise is not
            // written.
            if (Math.Abs(yTopOff) > 10)
            {
                rNewCol.TopOffset = yTopOff;
            }
            double yBaseOff = mr.yPt1.Z - m_bpOpera.EccZR2Y(rBase.Elevation);
            if (Math.Abs(yBaseOff) > 10)
            {
                rNewCol.BaseOffset = yBaseOff;
            }
            //设置为打断
            Hi_TPara.SetParaValue<int>(rNewCol.Instance, BuiltInParameter.INSTANCE_MOVES_WITH_GRID_PARAM, 0);

            //yjk旋转
            if (Math.Abs(m_bpOpera.norratroRot * Mi_Angle.RTA) > 1)
            {
                rNewCol.Rotate += m_bpOpera.norratroRot;
                return true;
            }           
            return true;
        } 
        /// <summary>
        /// Revit uses this fixed name to identify the handler.
        /// </summary>
        public string GetName()
        {
            return "ModifyColumnEvent";
        }
    }
}
