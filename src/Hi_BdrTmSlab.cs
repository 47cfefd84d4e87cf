/*
 * Builds Revit floors for slabs on a floor's upper level. The main builder takes a slab segment,
 * picks its outer or inner outline by SlabEdge and converts it through the floor's operator. It
 * then creates either a flat floor or a sloped one whose slope and arrow come from CalcSlope, and
 * cuts the segment's holes. A second overload builds a flat floor straight from an outline, and
 * bdrHoleSeg cuts more openings into the floor made last.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;

namespace RevitModel
{
    public class Hi_BdrTmSlab : Hi_BdrTmEntity
    {
        /// <summary>
        /// 板数据
        /// </summary>
        private Hi_RcFloor m_rcFloor;

        /// <summary>
        /// 单元楼板生成楼板边界选择(0,外侧;1,内侧;2,中心)
        /// </summary>
        private int m_nEdge;
        /// <summary>
        /// 1 takes the inner boundary; 0 (outer) and 2 (centre) the outline on the grids, the
        /// centre lines of the supports.
        /// </summary>
        public int SlabEdge
        {
            get { return m_nEdge; }
            set { m_nEdge = value; }
        }

        /// <summary>
        /// 板属性值
        /// </summary>
        public Hi_RcFloor rcFloor { get { return m_rcFloor; } }

        public Hi_BdrTmSlab(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 由数据创建板图元
        /// </summary>
        /// <param name="slabSeg"></param>
        /// <returns></returns>
        public bool bdrSlabSeg(Hi_SlabSeg slabSeg)
        {
            try
            {
                // Thicknesses below 1 are rejected before any type lookup.
                if (slabSeg.Thickness < 1)
                {
                    return false;
                }
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();
                Hi_RcFloorType ftType = bdrTmProject.tmFloorTypeThick(slabSeg.Thickness).rcFloorType;

                // A room hole builds no floor and reports false; the type lookup above has already
                // run by then.
                if(slabSeg.IsRoomHole)
                {
                    return false;
                }

                double dtSlabEccZ = slabSeg.EccZ;
                // Both outlines are copied and converted up front, whichever one SlabEdge selects.
                Mi_PolyCurve pcSpan = slabSeg.BoundaryPlan.Copy() as Mi_PolyCurve;
                if (bdrTmFloor.m_Bopera.isNeedChange)
                {
                    pcSpan = bdrTmFloor.m_Bopera.CvY2R(pcSpan);
                }
                Mi_PolyCurve pcIndentSpan = slabSeg.BoundaryPlanIn.Copy() as Mi_PolyCurve;
                if (bdrTmFloor.m_Bopera.isNeedChange)
                {
                    pcIndentSpan = bdrTmFloor.m_Bopera.CvY2R(pcIndentSpan);
                }
                

                if (slabSeg.IsSloped)
                {
                    Mi_PolyCurve pcBdrPoly = null;
                    // Any SlabEdge other than 1 uses the outer outline.
                    if (m_nEdge != 1)
                    {
                        pcBdrPoly = pcSpan;
                    }
                    else if (m_nEdge == 1)
                    {
                        pcBdrPoly = pcIndentSpan;
                    }
                    pcBdrPoly.Purge3D(Mi_Devi.Default());
                    double slop = 0;
                    Mi_Line sLn = new Mi_Line();
                    CalcSlope(ref pcBdrPoly, slabSeg.VectorNormal, ref slop, ref sLn);
                    m_rcFloor = new Hi_RcFloor(m_Cmd.commandData, ftType, pcBdrPoly, sLn, slop, bdrTmFloor.UpLevel());
                    // After CalcSlope every vertex sits at the lowest Z, so the first curve's
                    // start height is added to the eccentricity. An EccZ of 0 and a lowest corner
                    // at 3000 give 3000.
                    dtSlabEccZ += pcBdrPoly.Curves[0].EndPoint1.Z;
                }
                else
                {
                    if (m_nEdge != 1)
                    {
                        Mi_Area purgePcBdrPoly = slabSeg.BoundaryPlan;
                        ((Mi_PolyCurve)purgePcBdrPoly).Purge();
                        m_rcFloor = new Hi_RcFloor(m_Cmd.commandData, ftType, pcSpan, bdrTmFloor.UpLevel());
                    }
                    else if (m_nEdge == 1)
                    {
                        Mi_Area purgePcBdrPoly = slabSeg.BoundaryPlanIn;
                        ((Mi_PolyCurve)purgePcBdrPoly).Purge();
                        m_rcFloor = new Hi_RcFloor(m_Cmd.commandData, ftType, pcIndentSpan, bdrTmFloor.UpLevel());
                    }
                }
                // The document is regenerated before the eccentricity and the openings are applied
                // to the new floor.
                m_Cmd.Doc.Regenerate();
                m_rcFloor.EccZ = dtSlabEccZ;

                foreach (Mi_PolyCurve pcOpenBdrPoly in slabSeg.SlabHoleBoundary)
                {
                    // Each hole outline is copied and converted like the boundary before it is
                    // cut.
                    var pcOpening = pcOpenBdrPoly.Copy() as Mi_PolyCurve;
                    if (bdrTmFloor.m_Bopera.isNeedChange)
                    {
                        pcOpening = bdrTmFloor.m_Bopera.CvY2R(pcOpening);
                    }
                    m_rcFloor.Opening(pcOpening);
                }
                
                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }

        /// <summary>
        /// 由板边界创建图元
        /// </summary>
        /// <param name="pcSlab"></param>
        /// <param name="nThick"></param>
        /// <param name="dEccZ"></param>
        /// <returns></returns>
        public bool bdrSlabSeg(Int32 nThick, Double dEccZ, Mi_PolyCurve pcSlab)
        {
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                // This overload shifts the outline by the plan part of the operator's offset
                // instead of calling CvY2R. It does not check the thickness.
                Mi_XYZ vec = bdrTmFloor.m_Bopera.vecR2Y();
                vec.SetZ(0);
                Mi_PolyCurve _pcSlab = pcSlab.Copy();
                _pcSlab.TranslateBy(vec);

                Hi_BdrTmProject bdrTmProject = bdrTmFloor.Owner<Hi_BdrTmProject>();
                Hi_RcFloorType ftType = bdrTmProject.tmFloorTypeThick(nThick).rcFloorType;

                m_rcFloor = new Hi_RcFloor(m_Cmd.commandData, ftType, _pcSlab, bdrTmFloor.UpLevel());
                m_Cmd.Doc.Regenerate();
                m_rcFloor.EccZ = dEccZ;

                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }

        /// <summary>
        /// 添加洞口
        /// </summary>
        /// <param name="pcHoles"></param>
        /// <returns></returns>
        public bool bdrHoleSeg(List<Mi_Area> pcHoles)
        {
            var retVal = true;
            try
            {
                Hi_BdrTmFloor bdrTmFloor = Owner<Hi_BdrTmFloor>();
                Mi_XYZ vec = bdrTmFloor.m_Bopera.vecR2Y();
                vec.SetZ(0);

                // This needs a floor from an earlier bdrSlabSeg call. Each item must be an
                // Mi_PolyCurve for the foreach cast, and holes cut before a failure stay in place.
                foreach (Mi_PolyCurve pcHole in pcHoles)
                {
                    Mi_PolyCurve _pcHole = pcHole.Copy();
                    _pcHole.TranslateBy(vec);
                    m_rcFloor.Opening(_pcHole);
                }

            }
            catch
            {
                Debug.Assert(false);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// 坡板属性值坡板
        /// </summary>
        /// <param name="slabPc">板边界</param>
        /// <param name="sbVec"></param>
        /// <param name="slop"></param>
        /// <param name="sLn"></param>
        public void CalcSlope(ref Mi_PolyCurve slabPc, Mi_XYZ sbVec, ref double slop, ref Mi_Line sLn)
        {
            int segSum = 0;
            // The start point of every segment is collected as the outline's vertices.
            List<Mi_XYZ> polyPoints = new List<Mi_XYZ>();
            segSum = slabPc.SegNum;
            for (int iSeg = 0; iSeg < segSum; iSeg++)
            {
                polyPoints.Add(slabPc.GetSegCurve(iSeg).EndPoint1);
            }
            IOrderedEnumerable<Mi_XYZ> sortPoints = polyPoints.OrderBy(pt => pt.Z);
            // The lowest vertex becomes the start of the slope arrow.
            Mi_XYZ start = sortPoints.ToList()[0];
            Mi_XYZ end = sortPoints.ToList()[sortPoints.Count() - 1];
            // Every segment end is flattened to that lowest height, and the caller then passes the
            // flat outline to the floor.
            for (int i = 0; i < segSum; i++)
            {
                slabPc.GetSegCurve(i).EndPoint1.SetZ(start.Z);
                slabPc.GetSegCurve(i).EndPoint2.SetZ(start.Z);
            }
            Mi_XYZ vectorNormalNew = sbVec.Copy();
            vectorNormalNew.Normalize();
            // The slope is the tangent of the negated angle between the unit normal and the Z
            // axis. A normal of (0.6, 0, 0.8) gives acos 0.8 ≈ 0.644 and a slope of about -0.75;
            // an upright normal gives 0.
            double radian = Math.Acos(vectorNormalNew.Z) * -1;
            slop = Math.Tan(radian);

            // The arrow points along the normal's plan direction, scaled by 1000. When that length
            // is under 50, as for (0.03, 0, 0.9995) giving 30, it is stretched ten times to 300.
            double radXP = (vectorNormalNew.X) * 1000;
            double radYP = (vectorNormalNew.Y) * 1000;
            if (Math.Sqrt(radXP * radXP + radYP * radYP) < 50)
            {
                radXP = radXP * 10.0;
                radYP = radYP * 10.0;
            }

            Mi_XYZ ptR = start + new Mi_XYZ(radXP, radYP, 0);
            sLn = new Mi_Line(start, ptR);
        }
    }
}
