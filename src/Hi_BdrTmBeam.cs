/*
 * Creates Revit beams on a floor's upper level, from either a single beam segment or a span of
 * segments. Both paths reach the floor and the project through Owner and take the family type from
 * the project's frame section table by section ID. They place the framing on the upper level and
 * set both end offsets relative to it. bdrBeamSpan reads the indent flag, so SetIndent must be
 * called before it.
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
    /// 单元层梁数据
    /// </summary>
    public class Hi_BdrTmBeam : Hi_BdrTmEntity
    {
        private Hi_RcFraming m_rcBeam;
        private bool m_bIsIndent;

        /// <summary>
        /// 梁属性值
        /// </summary>
        public Hi_RcFraming rcBeam { get { return m_rcBeam; } }

        public Hi_BdrTmBeam(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 由数据创建梁图元
        /// </summary>
        /// <param name="beamSeg"></param>
        /// <returns></returns>
        public bool bdrBeamSeg(Hi_BeamSeg beamSeg)
        {
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();

                Hi_RcFamilySymbol rcBeamType = bdrTmProject.tmFrameSectionId(beamSeg.SectionID).rcFamilySymbol;
                // The upper level's elevation is rounded before each end offset is added. For
                // example, an elevation of 3000.4 and a Hiddf1 of -50 give 2950.
                double dtBeamLevelDn = Math.Round(bdrTmFloor.UpLevel().Elevation) + beamSeg.Hiddf1;
                double dtBeamLevelUp = Math.Round(bdrTmFloor.UpLevel().Elevation) + beamSeg.Hiddf2;

                // The offsets are written onto beamSeg.Curve itself; a copy is then rounded and
                // converted.
                beamSeg.Curve.EndPoint1 = beamSeg.Curve.EndPoint1 + new Mi_XYZ(0, 0, dtBeamLevelDn);
                beamSeg.Curve.EndPoint2 = beamSeg.Curve.EndPoint2 + new Mi_XYZ(0, 0, dtBeamLevelUp);

                Mi_Curve cuSeg = beamSeg.Curve.Copy();
                cuSeg.Round();
                if (bdrTmFloor.m_Bopera.isNeedChange)
                {
                    cuSeg = bdrTmFloor.m_Bopera.CvY2R(cuSeg);
                }
                m_rcBeam = new Hi_RcFraming(m_Cmd.commandData, rcBeamType, cuSeg, bdrTmFloor.UpLevel());

                m_rcBeam.ElevEnd0 = beamSeg.Hiddf2 + 1;
                m_rcBeam.RefLevel = bdrTmFloor.UpLevel();
                // The end offsets are the raw Hiddf values, measured from the upper level that is
                // set as the reference level.
                m_rcBeam.ElevEnd0 = beamSeg.Hiddf1;
                m_rcBeam.ElevEnd1 = beamSeg.Hiddf2;

                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }

        /// <summary>
        /// 由数据创建梁图元
        /// </summary>
        /// <param name="beamSpan"></param>
        /// <returns></returns>
        public bool bdrBeamSpan(Hi_BeamSpan beamSpan)
        {
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();
                var beamSegIDs = beamSpan.BeamSegIDs();

                // A span with no segments builds nothing and reports failure.
                if (beamSegIDs.Count == 0)
                {
                    return false;
                }

                // The whole span uses the section of its first segment.
                int nSecID = bdrTmFloor.bdrFloor.FindBeamSegByID(beamSegIDs[0]).SectionID;
                Hi_RcFamilySymbol rcBeamType = bdrTmProject.tmFrameSectionId(nSecID).rcFamilySymbol;
                var cuSeg = beamSpan.Curve(m_bIsIndent).Copy();

                cuSeg.Round();

                // Only the plan part of the operator's offset is applied. Its Z part is zeroed,
                // because heights are re-based onto the level below.
                Mi_XYZ ptMov = bdrTmFloor.m_Bopera.vecR2Y();
                ptMov.SetZ(0);
                cuSeg = cuSeg.TranslateBy(ptMov);
                // Each end's offset is its height above the data floor's top level, moved onto the
                // Revit upper level. A Z of 2900 with LevelTop 3000 gives -100, which puts that
                // end at 3500 on a level at 3600.
                var OffsetStart = cuSeg.EndPoint1.Z - bdrTmFloor.bdrFloor.FloorInfo().LevelTop;
                var OffsetEnd = cuSeg.EndPoint2.Z - bdrTmFloor.bdrFloor.FloorInfo().LevelTop;
                cuSeg.EndPoint1.SetZ(bdrTmFloor.UpLevel().Elevation + OffsetStart);
                cuSeg.EndPoint2.SetZ(bdrTmFloor.UpLevel().Elevation + OffsetEnd);
                m_rcBeam = new Hi_RcFraming(m_Cmd.commandData, rcBeamType, cuSeg, bdrTmFloor.UpLevel());

                m_rcBeam.ElevEnd0 = OffsetEnd + 1;
                m_rcBeam.RefLevel = bdrTmFloor.UpLevel();
                m_rcBeam.ElevEnd0 = OffsetStart;
                m_rcBeam.ElevEnd1 = OffsetEnd;
                m_Cmd.Doc.Regenerate();

                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }

        /// <summary>
        /// Selects whether bdrBeamSpan asks the span for its indented curve.
        /// </summary>
        public void SetIndent(bool bIsIndent)
        {
            m_bIsIndent = bIsIndent;
        }
    }
}
