/*
 * Places Revit columns for a floor, from either one column segment or a column span. Both paths
 * look up the family type in the project's column section table, convert the plan point and shift
 * it for one section kind. They create the column on the lower level and regenerate, then bind
 * base and top to the floor's lower and upper levels and apply offsets and rotation. The
 * operator's rotation is added on top of the column's own rotation when it is large enough.
 */
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;
using System.Diagnostics;

namespace RevitModel
{
    /// <summary>
    /// 单元层柱数据
    /// </summary>
    public class Hi_BdrTmColumn : Hi_BdrTmEntity
    {
        private Hi_RcColumn m_rcColumn;

        /// <summary>
        /// 柱属性值
        /// </summary>
        public Hi_RcColumn rcColumn { get { return m_rcColumn; } }

        public Hi_BdrTmColumn(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 由数据创建柱图元
        /// </summary>
        /// <param name="columnSeg"></param>
        /// <returns></returns>
        public bool bdrColumnSeg(Hi_ColumnSeg columnSeg)
        {
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();

                Int32 nSectionID = columnSeg.SectionID;
                Hi_BdrTmBarSection bdrTmBarSection = bdrTmProject.tmColumnSectionId(nSectionID);
                Hi_RcFamilySymbol rcColumnType = bdrTmBarSection.rcFamilySymbol;
                Mi_XYZ columnPos = columnSeg.Point.Copy();
                columnPos = bdrTmFloor.m_Bopera.CvY2R(columnPos);

                // For section kind 29 the insertion point moves by half of H minus F, truncated to
                // a whole number, against the local Y axis at the column's rotation. H 500 and F
                // 300 give a shift of -100.
                if (bdrTmBarSection.dtBarSection.SecKind == 29)
                {
                    double dfMoveY = (int)((bdrTmBarSection.dtBarSection.H - bdrTmBarSection.dtBarSection.F) * 0.5);
                    columnPos = columnPos.Ecc(0, dfMoveY * -1.0, columnSeg.Rotation);
                }
                double dfRotation = columnSeg.Rotation;
                // Section kinds 5 and 28 add the section's F1 value to the rotation, scaled by
                // Mi_Angle.ATR.
                if (bdrTmBarSection.dtBarSection.SecKind == 5 || bdrTmBarSection.dtBarSection.SecKind == 28)
                {
                    dfRotation += bdrTmBarSection.dtBarSection.F1 * Mi_Angle.ATR;
                }
                // The document is regenerated after creation and before the levels, offsets and
                // rotation are set.
                m_rcColumn = new Hi_RcColumn(m_Cmd.commandData, rcColumnType, columnPos, bdrTmFloor.DnLevel());
                m_Cmd.Doc.Regenerate();
               
                m_rcColumn.BaseLevel = bdrTmFloor.DnLevel();
                m_rcColumn.TopLevel = bdrTmFloor.UpLevel();
                // A zero Hiddf leaves that offset as it was when the column was created.
                if (Math.Abs(columnSeg.Hiddf1) > 0)
                {
                    m_rcColumn.BaseOffset = columnSeg.Hiddf1;
                }
                if (Math.Abs(columnSeg.Hiddf2) > 0)
                {
                    m_rcColumn.TopOffset = columnSeg.Hiddf2;
                }
                // The rotation is set only when its magnitude exceeds Mi_Angle.ATR; smaller values
                // keep the created orientation.
                if (Math.Abs(dfRotation)> Mi_Angle.ATR)
                {
                    m_rcColumn.Rotate = dfRotation;
                }

                // Here norratroRot is taken as radians: it is added if it exceeds one degree.
                if(Math.Abs(bdrTmFloor.m_Bopera.norratroRot*Mi_Angle.RTA)>1)
                {
                    m_rcColumn.Rotate += bdrTmFloor.m_Bopera.norratroRot;
                }
                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }

        public bool bdrColSpan(Hi_ColSpan colSpan)
        {
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();

                // The span uses the section of its first segment.
                Int32 nSectionID = colSpan.ColSeg()[0].SectionID;
                Hi_BdrTmBarSection bdrTmBarSection = bdrTmProject.tmColumnSectionId(nSectionID);
                Hi_RcFamilySymbol rcColumnType = bdrTmBarSection.rcFamilySymbol;
                Mi_XYZ columnPos = colSpan.BasePoint().Copy();

                // Unlike bdrColumnSeg, this path converts the point only when the operator asks
                // for a change.
                if (bdrTmFloor.m_Bopera.isNeedChange)
                {
                    columnPos = bdrTmFloor.m_Bopera.CvY2R(columnPos);
                }

                if (bdrTmBarSection.dtBarSection.SecKind == 29)
                {
                    double dfMoveY = (int)((bdrTmBarSection.dtBarSection.H - bdrTmBarSection.dtBarSection.F) * 0.5);
                    columnPos = columnPos.Ecc(0, dfMoveY * -1.0, colSpan.Rotation());
                }

                m_rcColumn = new Hi_RcColumn(m_Cmd.commandData, rcColumnType, columnPos, bdrTmFloor.DnLevel());
                m_Cmd.Doc.Regenerate();

                m_rcColumn.BaseLevel = bdrTmFloor.DnLevel();
                m_rcColumn.TopLevel = bdrTmFloor.UpLevel();
                // The offsets come from the span's bottom and top heights, moved by the operator's
                // Z offset and measured from each level. LevelB 0, a Z offset of 3000 and a lower
                // level at 2900 give a base offset of 100.
                double dLevelBase = colSpan.LevelB() + bdrTmFloor.m_Bopera.vecR2Y().Z - bdrTmFloor.DnLevel().Elevation;
                double dLevelTop= colSpan.LevelT() + bdrTmFloor.m_Bopera.vecR2Y().Z - bdrTmFloor.UpLevel().Elevation;

                if (Math.Abs(dLevelBase) >0)
                {
                    m_rcColumn.BaseOffset = dLevelBase;
                }
                if (Math.Abs(dLevelTop) >0)
                {
                    m_rcColumn.TopOffset = dLevelTop;
                }
                // The span's rotation is used as it is; no section-kind angle is added, unlike in
                // bdrColumnSeg.
                if (Math.Abs(colSpan.Rotation()) > Mi_Angle.ATR)
                {
                    m_rcColumn.Rotate = colSpan.Rotation();
                }
                // norratroRot is in radians, as in bdrColumnSeg: added if it exceeds one degree.
                if (Math.Abs(bdrTmFloor.m_Bopera.norratroRot * Mi_Angle.RTA) > 1)
                {
                    m_rcColumn.Rotate += bdrTmFloor.m_Bopera.norratroRot;
                }
                return  true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }
    }
}
