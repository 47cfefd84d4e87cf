/*
 * Builds a brace from one brace segment, either as structural framing on the floor's upper level
 * or as a sloped column from the lower level. Both cases copy, round and convert the segment's
 * curve. They then lift each end by the floor's bottom level plus that end's Hiddf value. bIsH
 * records which of rcHBrace or rcVBrace the call filled.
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
    /// 单元层斜撑数据
    /// </summary>
    public class Hi_BdrTmBrace : Hi_BdrTmEntity
    {
        private Hi_RcFraming m_rcHBrace;
        private Hi_RcColumn m_rcVBrace;
        /// <summary>
        /// True为斜支撑，False为竖向斜支撑
        /// </summary>
        private bool m_bIsH;

        /// <summary>
        /// 水平斜撑属性值
        /// </summary>
        public Hi_RcFraming rcHBrace { get { return m_rcHBrace; } }

        /// <summary>
        /// 垂直斜撑属性值
        /// </summary>
        public Hi_RcColumn rcVBrace { get { return m_rcVBrace; } }

        public bool bIsH { get { return m_bIsH; } }

        public Hi_BdrTmBrace(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 由数据创建斜撑图元
        /// </summary>
        /// <param name="braceSeg"></param>
        /// <param name="bCol"></param>
        /// <returns></returns>
        public bool bdrBraceSeg(Hi_BraceSeg braceSeg, Boolean bCol = true)
        {
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();

                // Both heights start from the data floor's LevelBottom. For example, 0 with Hiddf1
                // 300 and Hiddf2 3300 lifts the ends to 300 and 3300.
                double dtLevelDnBtm = bdrTmFloor.bdrFloor.FloorInfo().LevelBottom + braceSeg.Hiddf1;
                double dtLevelUpBtm = bdrTmFloor.bdrFloor.FloorInfo().LevelBottom + braceSeg.Hiddf2;
                Mi_Curve cuSeg = braceSeg.Curve.Copy();
                cuSeg.Round();
                cuSeg = bdrTmFloor.m_Bopera.CvY2R(cuSeg);
                if (bCol) // bCol控制是柱还是斜梁
                {
                    // The framing case takes its type from the frame section table; the column
                    // case below takes its type from the column section table.
                    Hi_RcFamilySymbol rcBraceType = bdrTmProject.tmFrameSectionId(braceSeg.SectionID).rcFamilySymbol;

                    m_bIsH = true;
                    cuSeg.EndPoint1 += new Mi_XYZ(0, 0, dtLevelDnBtm);
                    cuSeg.EndPoint2 += new Mi_XYZ(0, 0, dtLevelUpBtm);
                    m_rcHBrace = new Hi_RcFraming(m_Cmd.commandData, rcBraceType, cuSeg, bdrTmFloor.UpLevel());
                    m_Cmd.Doc.Regenerate();
                }
                else
                {
                    Hi_RcFamilySymbol rcBraceType = bdrTmProject.tmColumnSectionId(braceSeg.SectionID).rcFamilySymbol;

                    m_bIsH = false;
                    cuSeg.EndPoint1 += new Mi_XYZ(0, 0, dtLevelDnBtm);
                    cuSeg.EndPoint2 += new Mi_XYZ(0, 0, dtLevelUpBtm);

                    // The ends are swapped when the second one is lower, so the column runs from
                    // its lower end upward.
                    if (dtLevelUpBtm < dtLevelDnBtm)
                    {
                        Mi_XYZ ptTemp = cuSeg.EndPoint1.Copy();
                        cuSeg.EndPoint1 = cuSeg.EndPoint2;
                        cuSeg.EndPoint2 = ptTemp;
                    }
                    // The column is hosted on the lower level, while the framing case uses the
                    // upper one.
                    m_rcVBrace = new Hi_RcColumn(m_Cmd.commandData, rcBraceType, cuSeg, bdrTmFloor.DnLevel());
                    m_Cmd.Doc.Regenerate();
                }

                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }
    }
}
