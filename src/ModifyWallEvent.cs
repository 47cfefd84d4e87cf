using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

#region 模型更新相关方法
namespace RevitModel
{
    /// <summary>
    /// 修改墙相关
    /// </summary>
    /// <seealso cref="Autodesk.Revit.UI.IExternalEventHandler"/>
    public class ModifyWallEvent : IExternalEventHandler
    {
        private Hi_TCommandData m_tDoc;
        private int m_tIdx;
        private List<Hi_MmRst> m_mRst;
        private Hi_MmModelInfo m_mmInfo;
        private Hi_PiParameter m_piPara;
        private Hi_BpOperation m_bpOpera;
        public void SetVar(Hi_TCommandData tDoc, int nTypeIdx, List<Hi_MmRst> mr)
        {
            this.m_tDoc = tDoc;
            this.m_tIdx = nTypeIdx;
            this.m_mRst = mr;
        }

        public void Execute(UIApplication app)
        {
            this.m_bpOpera = new Hi_BpOperation(this.m_tDoc);
            this.m_bpOpera.ReadParaFromTxt();
            // Every fix for this batch runs in one transaction, so it is committed or rolled back
            // as a whole.
            Transaction transaction = Hi_TSystem.TransStart(this.m_tDoc.Doc, "NORRATROTrans");
            this.m_piPara = new Hi_PiParameter(this.m_tDoc);
            // Only create, delete and type change read the section match file; the offset fixes (3
            // and 4) never use it.
            if (this.m_tIdx < 3)
                this.m_piPara.ReadMatchPara();
            this.m_mmInfo = new Hi_MmModelInfo(this.m_tDoc);
            this.m_mmInfo.LoadNorratroProjectInfo();
            foreach (Hi_MmRst Rst in this.m_mRst)
            {
                if (this.m_tIdx == 0)
                    CreateNewWall(Rst);
                else
                {
                    Element rvtElement = m_tDoc.Doc.GetElement(new ElementId(Rst.nRvtID));
                    // An id missing from the document, or one that is not a wall, is skipped, and
                    // the others are still fixed.
                    if (rvtElement == null)
                        continue;
                    var wall = rvtElement as Wall;
                    if (wall == null)
                        continue;
                    var rcWall = new Hi_RcWall(m_tDoc.commandData, wall);
                    if (this.m_tIdx == 2)
                        this.ModifyWallType(Rst, rcWall);
                    else if (m_tIdx == 3)
                        rcWall.BaseOffset = (double)Rst.yHiddfB;
                    else if (m_tIdx == 4)
                        rcWall.TopOffset = (double)Rst.yHiddfT;
                    else if (m_tIdx == 1)
                    {
                        // Deleting by id leaves the Hi_RcWall built above pointing at a removed
                        // element, so nothing after this touches it.
                        var ei = new ElementId(Rst.nRvtID);
                        this.m_tDoc.Doc.Delete(ei);
                    }
                }
            }
            Hi_TSystem.TransEnd(transaction);
            MessageBox.Show("修正完毕");
        }

        private void ModifyWallType(Hi_MmRst mr, Hi_RcWall wa)
        {
            Hi_RcTravelElement te = new Hi_RcTravelElement(this.m_tDoc.commandData);
            List<Hi_RcWallType> listWt = te.ReturnWallType();
            // ySec is rounded to whole millimetres before the lookup, so "199.6" finds a 200 mm
            // type. Only an exact Thick match is taken here.
            int yThick = (int)Math.Round(Convert.ToDouble(mr.ySec));
            Hi_RcWallType wType = listWt.FirstOrDefault(e => e.Thick == yThick);
            if (wType == null)
            {
                // If no type has the thickness, a new type is built from the wall's current type
                // with the thickness and name changed, e.g. "结构墙250mm".
                Hi_RcWallType tempWt = wa.Type;
                string wName = new System.Text.StringBuilder("结构墙").Append(yThick).Append("mm").ToString();
                wType = new Hi_RcWallType(this.m_tDoc.commandData, tempWt, wName, yThick);
            }
            wa.Type = wType;
        }

        private bool CreateNewWall(Hi_MmRst mr)
        {
            // yFlrNo is 1-based (Idx + 1 when results are built), so subtracting 1 gives the index
            // that FindBuildFloorByIdx expects.
            Hi_Floor flInfo = this.m_mmInfo.m_pInfo.FindBuildFloorByIdx((int)(mr.yFlrNo - 1)).FloorInfo();
            double centerZ = flInfo.LevelTop;
            //先找到墙对应的标高
            List<Level> listLv = Hi_TLevel.FindStructLevel(this.m_tDoc.Doc);
            Level level_Top = null;
            Level levelBottom = null;
            for (int i = 0; i < listLv.Count; i++)
            {
                Level tLv = listLv[i];
                // Level elevations are in feet. Multiplying by 304.8 gives millimetres, and
                // EccZR2Y then moves them into the NORRATRO elevation frame.
                double dNorratroZ = tLv.Elevation * 304.8;
                dNorratroZ = this.m_bpOpera.EccZR2Y(dNorratroZ);
                double dRange = 1000;
                double dFround = dNorratroZ + dRange;
                double dTop = dNorratroZ - dRange;
                // A level is taken as the top if the floor's top elevation lies within 1000 mm of
                // it, e.g. a level at 3000 matches tops from 2000 up to but not including 4000.
                if (centerZ < dFround && centerZ >= dTop)
                {
                    level_Top = tLv;
                    // The base is the level just before the matched one, so the list is expected
                    // in ascending elevation order. A match at i = 0 has none.
                    levelBottom = i > 0 ? listLv[i - 1] : null;
                    break;
                }
            }
            if (level_Top == null || levelBottom == null)
            {
                MessageBox.Show("未找墙的参照标高，修正失败");
                return false;
            }
            Hi_RcTravelElement te = new Hi_RcTravelElement(this.m_tDoc.commandData);
            List<Hi_RcWallType> listWt = te.ReturnWallType();
            Hi_RcWallType objWt = null;
            Hi_RcWallType retWt = null;
            int yThick = Convert.ToInt32(mr.ySec);
            foreach (Hi_RcWallType wType in listWt)
            {
                objWt = wType;
                double wThick = objWt.Thick;
                // Any type within 1 mm of the NORRATRO thickness is accepted, e.g. 199.5 mm for a NORRATRO
                // wall of 200.
                if (Math.Abs(wThick - yThick) < 1)
                {
                    retWt = wType;
                    break;
                }
            }
            if (retWt == null)
            {
                string wName = new System.Text.StringBuilder("剪力墙_").Append(yThick).Append("mm").Append("_C30").ToString();
                // objWt is the last type the loop visited, used as the template for the new type.
                // An empty type list leaves it null.
                retWt = new Hi_RcWallType(this.m_tDoc.commandData, objWt, wName, yThick);
            }
            Mi_Line line = new Mi_Line(mr.yPt1, mr.yPt2);
            // The wall line is built from the NORRATRO end points and converted into Revit coordinates
            // before the wall is created.
            Mi_Curve curve = m_bpOpera.CvY2R(line);
            var topLv = new Hi_RcLevel(m_tDoc.commandData, level_Top);
            var baseLv = new Hi_RcLevel(m_tDoc.commandData, levelBottom);
            var tWall = new Hi_RcWall(m_tDoc.commandData, retWt, curve, topLv) { HightType = topLv, BaseConstraint = baseLv };
            // Sets the wall's location line to 0, the wall centerline in Revit's enumeration, so
            // the NORRATRO axis becomes the wall centre.
            Hi_TPara.SetParaValue(tWall.wall, BuiltInParameter.WALL_KEY_REF_PARAM, 0);
            return true;
        }

        /// <summary>
        /// Get name of this event
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return "ModifyWall";
        }
    }
}
#endregion
