/*
 * Turns one storey's structural records into Revit elements placed between the owning floor's
 * lower and upper levels: wall segments, wall bodies, coupling-beam walls, edge members and
 * columns. Each builder climbs from this entity to its owning floor and then to the project. It
 * picks a Revit type from the project's tables, converts coordinates with the floor's m_Bopera,
 * creates the element and regenerates the document, then sets levels and offsets. Results land in
 * three fields, each overwritten by the next call of its builder. Any exception is caught,
 * asserted in debug builds and reported as false, so an element may already exist when false comes
 * back.
 */
using RevitData;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace RevitModel
{
    /// <summary>
    /// 导入墙类
    /// </summary>
    public class Hi_BdrTmWall : Hi_BdrTmEntity
    {
        /// <summary>
        /// 墙实例
        /// </summary>
        RevitElment.Hi_RcWall m_rcWall;
        /// <summary>
        /// Set by bdrWallSeg, bdrWallBody and bdrWallBeam; each call replaces it, so it holds only
        /// the latest wall and stays null until one of them creates a wall.
        /// </summary>
        public RevitElment.Hi_RcWall rcWall { get { return m_rcWall; } }
        /// <summary>
        /// 边缘构件实例
        /// </summary>
        RevitElment.Hi_RcDirectShape m_rcEdgeMember;
        /// <summary>
        /// Set only by bdrEdgeMember.
        /// </summary>
        public RevitElment.Hi_RcDirectShape rcEdgeMember { get { return m_rcEdgeMember; } }
        /// <summary>
        /// 落地柱实例
        /// </summary>
        RevitElment.Hi_RcColumn m_rcBKZ;
        /// <summary>
        /// Set only by bdrBKZ.
        /// </summary>
        public RevitElment.Hi_RcColumn rcBKZ { get { return m_rcBKZ; } }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="cmd"></param>
        public Hi_BdrTmWall(Hi_TCommandData cmd)
        {
            // The command data kept here supplies the commandData passed to every element
            // constructor and the Doc regenerated after each creation.
            m_Cmd = cmd;
        }
        /// <summary>
        /// 构造墙段解析，数据生成Revit Element
        /// </summary>
        /// <param name="wallSeg"></param>
        /// <returns></returns>
        public bool bdrWallSeg(Hi_WallSeg wallSeg)
        {
            try
            {
                // Requires this entity to be owned by a floor that is in turn owned by a project;
                // the floor supplies levels, floor info and the coordinate converter, and the
                // project supplies the type tables.
                Hi_BdrTmFloor bdrFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrProject = bdrFloor.Owner<Hi_BdrTmProject>();
                // 墙类型
                RevitElment.Hi_RcWallType wallType = bdrProject.tmWallTypeId(wallSeg.SectionID).rcWallType;
                // A section with no matching Revit wall type yields false before any element is
                // created.
                if (wallType == null) return false;
                // 构造墙线
                Mi_Curve wallLine = null;
                if (!wallSeg.IsArcWall)
                {
                    wallLine = new Mi_Line(wallSeg.PointJT1, wallSeg.PointJT2);
                }
                else
                {
                    wallLine = new Mi_Arc(wallSeg.PointJT1, wallSeg.PointJT2, wallSeg.PointC);
                }
                // 是否有高差
                double diff = Math.Abs(wallSeg.HDiffT1 - wallSeg.HDiffT2);
                // wallLine itself, not a copy, is rounded and converted, so the hole code below
                // measures along the converted base line.
                wallLine.Round();
                wallLine = bdrFloor.m_Bopera.CvY2R(wallLine);
                // Ends whose top height differences differ by less than 10 get an ordinary wall on
                // the base line; HDiffT1 = 0 and HDiffT2 = 5 gives diff 5 and a plain wall, while
                // 0 and 300 gives 300 and the sloped profile branch.
                if (diff < 10)
                {
                    // A copy is passed, keeping wallLine itself for the hole calculation.
                    m_rcWall = new RevitElment.Hi_RcWall(
                       m_Cmd.commandData,
                       wallType,
                       wallLine.Copy(),
                       bdrFloor.DnLevel());
                }
                else
                {
                    List<Mi_Curve> polyCurve = new List<Mi_Curve>();
                    // The base line's ends, converted, at the storey's bottom, where the plain
                    // wall's base line is put.
                    Mi_XYZ ptT1 = wallLine.EndPoint1;
                    Mi_XYZ ptT2 = wallLine.EndPoint2;
                    ptT1.SetZ(bdrFloor.DnLevel().Elevation);
                    ptT2.SetZ(bdrFloor.DnLevel().Elevation);
                    // The end heights add each end's top height difference to the floor's top
                    // level, converted as the levels are, so the sloped edge is built from
                    // absolute values rather than offsets from the lower level.
                    Mi_XYZ ptT2New = new Mi_XYZ(ptT2.X, ptT2.Y, bdrFloor.m_Bopera.EccZY2R(wallSeg.HDiffT2 + wallSeg.bdrFloor.FloorInfo().LevelTop));
                    Mi_XYZ ptT1New = new Mi_XYZ(ptT1.X, ptT1.Y, bdrFloor.m_Bopera.EccZY2R(wallSeg.HDiffT1 + wallSeg.bdrFloor.FloorInfo().LevelTop));
                    // The profile runs base line, up at JT2, across the top back to JT1, then
                    // down, so consecutive curves share end points and the loop closes at JT1.
                    // The base line stays in wallLine, along which the hole is measured.
                    polyCurve.Add(wallLine);
                    polyCurve.Add(new Mi_Line(ptT2, ptT2New));
                    if (wallSeg.IsArcWall)
                    {
                        polyCurve.Add(new Mi_Arc(ptT2New, ptT1New, wallSeg.PointC));
                    }
                    else
                    { 
                        polyCurve.Add(new Mi_Line(ptT2New, ptT1New));
                    }
                    polyCurve.Add(new Mi_Line(ptT1New, ptT1));
                    var polyCur = new Mi_PolyCurve(polyCurve);
                    m_rcWall = new RevitElment.Hi_RcWall(
                    m_Cmd.commandData,
                    wallType,
                    polyCur,
                    bdrFloor.DnLevel());

                }
                // In every builder the document is regenerated after creation and before the level
                // constraints and offsets are assigned.
                m_Cmd.Doc.Regenerate();
                m_rcWall.BaseConstraint = bdrFloor.DnLevel();
                m_rcWall.HightType = bdrFloor.UpLevel();
                m_rcWall.BaseOffset = wallSeg.HDiffB;
                // The top offset takes the larger of the two end differences, so 0 and 300 gives
                // 300 and the upper level plus offset reaches the higher end of a sloped wall.
                m_rcWall.TopOffset = wallSeg.HDiffT1 > wallSeg.HDiffT2 ? wallSeg.HDiffT1 : wallSeg.HDiffT2;
                if (wallSeg.HasHole)
                {
                    var Z = bdrFloor.m_Bopera.vecR2Y().Z;
                    // The hole's position along the wall becomes a ratio of the base line length:
                    // HoleXLeft 1000 on a 4000 line gives 0.25, and with HoleWidth 1000 the right
                    // edge gives 0.5.
                    double rangeXLeft = wallSeg.HoleXLeft / wallLine.Length();
                    Mi_XYZ pTopLeft = wallLine.PointAt(rangeXLeft, 0);
                    // The left point takes the hole's bottom height and the right point its top
                    // height, both measured from the floor bottom and shifted by the Z of vecR2Y,
                    // so the two points are opposite corners of the opening.
                    pTopLeft.SetZ(bdrFloor.bdrFloor.FloorInfo().LevelBottom + wallSeg.HoleYBottom + Z);
                    double rangeXRight = (wallSeg.HoleXLeft + wallSeg.HoleWidth) / wallLine.Length();
                    Mi_XYZ pTopRight = wallLine.PointAt(rangeXRight, 0);
                    pTopRight.SetZ(bdrFloor.bdrFloor.FloorInfo().LevelBottom + wallSeg.HoleYTop + Z);
                    m_rcWall.Opening(pTopLeft, pTopRight);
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
        /// 构造墙体解析，数据生成Revit Element
        /// </summary>
        /// <param name="wallBody"></param>
        /// <returns></returns>
        public bool bdrWallBody(Hi_WallBody wallBody)
        {
            try
            {
                Hi_BdrTmFloor bdrFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrProject = bdrFloor.Owner<Hi_BdrTmProject>();
                // 墙类型
                RevitElment.Hi_RcWallType wallType = bdrProject.tmWallTypeThick((int)wallBody.B()).rcWallType;
                if (wallType == null) return false;
                // 构造墙线
                Mi_PolyCurve polyCur = wallBody.PolyCurve();
                // One wall is created per curve of the body outline, and m_rcWall ends up holding
                // the last; an outline with no curves creates nothing yet still returns true.
                foreach (var polyline in polyCur.Curves)
                {
                    // Rounding and conversion work on a copy of each outline curve.
                    Mi_Curve curPolyline = polyline.Copy();
                    curPolyline.Round();
                    curPolyline = bdrFloor.m_Bopera.CvY2R(curPolyline);
                    m_rcWall = new RevitElment.Hi_RcWall(
                       m_Cmd.commandData,
                       wallType,
                       curPolyline,
                       bdrFloor.DnLevel());
                    m_Cmd.Doc.Regenerate();
                    m_rcWall.BaseConstraint = bdrFloor.DnLevel();
                    m_rcWall.HightType = bdrFloor.UpLevel();
                    // Only the base offset is set, as body bottom minus floor bottom; a bottom of
                    // 3000 on a floor starting at 3000 gives 0.
                    m_rcWall.BaseOffset = wallBody.LevelBottom() - bdrFloor.bdrFloor.FloorInfo().LevelBottom;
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
        /// 构造连梁解析，数据生成Revit Element
        /// </summary>
        /// <param name="wallBeam"></param>
        /// <returns></returns>
        public bool bdrWallBeam(Hi_WallBeam wallBeam)
        {
            try
            {
                Hi_BdrTmFloor bdrFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrProject = bdrFloor.Owner<Hi_BdrTmProject>();
                // 墙类型
                RevitElment.Hi_RcWallType wallType = bdrProject.tmWallTypeThick((int)wallBeam.B()).rcWallType;
                if (wallType == null) return false;
                // 构造墙线
                Mi_Curve curWallLine = wallBeam.Curve();
                Mi_Curve curBeam = curWallLine.Copy();
                curBeam.Round();
                curBeam = bdrFloor.m_Bopera.CvY2R(curBeam);
                m_rcWall = new RevitElment.Hi_RcWall(
                m_Cmd.commandData,
                wallType,
                curBeam,
                bdrFloor.DnLevel());
                m_Cmd.Doc.Regenerate();
                m_rcWall.BaseConstraint = bdrFloor.DnLevel();
                m_rcWall.HightType = bdrFloor.UpLevel();
                // Both offsets trim the storey-high wall to the beam depth: on a floor spanning
                // 3000 to 6000, a beam from 5400 to 6000 gives base offset 2400 and top offset 0.
                m_rcWall.BaseOffset = wallBeam.LevelBottom() - bdrFloor.bdrFloor.FloorInfo().LevelBottom;
                m_rcWall.TopOffset = wallBeam.LevelTop() - bdrFloor.bdrFloor.FloorInfo().LevelTop;
                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }
        /// <summary>
        /// 构造约束边缘构件，数据生成Revit Element
        /// </summary>
        /// <param name="edgeMember"></param>
        /// <returns></returns>
        public bool bdrEdgeMember(Hi_CntEdgeM edgeMember)
        {
            try
            {
                Hi_BdrTmFloor bdrFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrProject = bdrFloor.Owner<Hi_BdrTmProject>();
                //构造墙 
                Mi_XYZ transVec = bdrFloor.m_Bopera.vecR2Y();
                // Only the plan part of vecR2Y shifts the outline; its Z is added separately to
                // the bottom and top levels below.
                transVec.SetZ(0);
                Mi_PolyCurve polyLine = edgeMember.BoundaryPlan();
                polyLine.TranslateBy(transVec);
                var Z = bdrFloor.m_Bopera.vecR2Y().Z;
                // The direct shape spans the member's bottom to top level, each raised by that Z,
                // and is given the label "墙".
                m_rcEdgeMember = new RevitElment.Hi_RcDirectShape(m_Cmd.commandData, edgeMember.BoundaryPlan(), edgeMember.LevelBottom() + Z, edgeMember.LevelTop()+Z, "墙");
                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }
        /// <summary>
        /// 构造落地柱解析，数据生成Revit Element
        /// </summary>
        /// <param name="colBKZ"></param>
        /// <returns></returns>
        public bool bdrBKZ(Hi_ColSpan colBKZ)
        {
            try
            {
                Hi_BdrTmFloor bdrFloor = Owner<Hi_BdrTmFloor>();
                Hi_BdrTmProject bdrProject = bdrFloor.Owner<Hi_BdrTmProject>();
                // 柱类型
                int columnSectionId = colBKZ.ColSeg()[0].SectionID;
                RevitElment.Hi_RcFamilySymbol bkzSymbol = bdrProject.tmColumnSectionId(columnSectionId).rcFamilySymbol;
                // 柱定位点
                Mi_XYZ P1 = colBKZ.BasePoint().Copy();
                P1 = bdrFloor.m_Bopera.CvY2R(P1);
                m_rcBKZ = new RevitElment.Hi_RcColumn(
                m_Cmd.commandData,
                bkzSymbol,
                P1,
                bdrFloor.DnLevel());
                m_Cmd.Doc.Regenerate();
                m_rcBKZ.BaseLevel = bdrFloor.DnLevel();
                m_rcBKZ.TopLevel = bdrFloor.UpLevel();

                var Z = bdrFloor.m_Bopera.vecR2Y().Z;
                // dblTopOffset is LevelB minus the floor bottom and is applied as BaseOffset;
                // dblBottomOffset is LevelT minus the floor top and is applied as TopOffset.
                double dblTopOffset = colBKZ.LevelB() - bdrFloor.bdrFloor.FloorInfo().LevelBottom;
                double dblBottomOffset = colBKZ.LevelT() - bdrFloor.bdrFloor.FloorInfo().LevelTop;

                // Offsets are written only when nonzero, so a column matching the floor exactly
                // keeps the offsets it was created with.
                if (Math.Abs(dblTopOffset) > 0)
                {
                    m_rcBKZ.BaseOffset = dblTopOffset;
                }
                if (Math.Abs(dblBottomOffset) > 0)
                {
                    m_rcBKZ.TopOffset = dblBottomOffset;
                } 
                // Rotation is applied only when its magnitude exceeds one times Mi_Angle.ATR;
                // smaller values leave the column unrotated.
                if (Math.Abs(colBKZ.Rotation()) > 1 * Mi_Angle.ATR)
                {
                    m_rcBKZ.Rotate = colBKZ.Rotation();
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
