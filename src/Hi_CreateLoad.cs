/*
 * Turns the point, line and area loads read from a Revit model into load records attached to the
 * columns, slabs, walls and beams of an in-memory structural model (Hi_DbModelData). The caller
 * fills the three candidate lists with the setters and then calls the Create*Load methods once per
 * element. Each method moves the load geometry into the model's frame, runs a containment test
 * against that element, and builds or reuses a shared load section in dm.m_LoadSect. It then
 * appends a load segment to dm.m_LoadSeg that points at that section. LoadedList is shared by
 * every call, so the first element that accepts a load claims it and later elements skip it until
 * clearLoaded resets the state.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitData;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Linq;
using Curve = Autodesk.Revit.DB.Curve;

namespace RevitModel
{
    /// <summary>
    /// The instance keeps state between calls: the candidate lists and LoadedList persist, so the
    /// order in which elements are processed decides which element receives a load that several
    /// elements could accept.
    /// </summary>
    internal class Hi_CreateLoad
    {
        /// <summary>
        /// Candidate point loads, scanned by every Create*Load method. They are read only through
        /// the `is PointLoad` pattern, so a null entry is skipped rather than dereferenced.
        /// </summary>
        public List<PointLoad> m_ptLoadList = new List<PointLoad>();
        /// <summary>
        /// Candidate line loads, used by the column, slab, wall and beam methods.
        /// </summary>
        public List<LineLoad> m_lnLoadList = new List<LineLoad>();
        /// <summary>
        /// Candidate area loads. Only CreateSlabLoad reads them, and it stores the result on the
        /// slab's dead or live value instead of creating a load segment.
        /// </summary>
        public List<AreaLoad> m_areaLoadList = new List<AreaLoad>();
        /// <summary>
        /// Element ids of the Revit loads already attached to some element. Every Create*Load loop
        /// checks this list first and appends to it on success, so each Revit load is attached at
        /// most once until clearLoaded runs.
        /// </summary>
        public List<ElementId> LoadedList = new List<ElementId>();
        /// <summary>
        /// The shift the grid is written with (minus the model's shift): the load points and
        /// curves taken from Revit are moved by it too, so that they meet the shifted grid.
        /// </summary>
        public Mi_XYZ m_MoveV = new Mi_XYZ();

        public Hi_CreateLoad()
        { }

        /// <summary>
        /// Stores the caller's list reference itself, not a copy, so clearLoaded later empties the
        /// caller's list as well.
        /// </summary>
        public void setPtLoadList(List<PointLoad> ptLoadList)
        {
            m_ptLoadList = ptLoadList;
        }
        public void setLineLoadList(List<LineLoad> lnLoadList)
        {
            m_lnLoadList = lnLoadList;
        }
        public void setAreaLoadList(List<AreaLoad> areaLoadList)
        {
            m_areaLoadList = areaLoadList;
        }

        /// <summary>
        /// Resets all shared state. It empties the claimed-id list and the three candidate lists;
        /// because the setters keep references, the lists handed in by the caller are emptied too.
        /// </summary>
        public void clearLoaded()
        {
            LoadedList.Clear();
            m_ptLoadList.Clear();
            m_lnLoadList.Clear();
            m_areaLoadList.Clear();
        }

        /// <summary>
        /// Attaches point loads and line loads to one column segment whose section is dB by dH. For
        /// a point load, the height above the floor's LevelB becomes the section position. For a
        /// line load, the height of the lower end and the plan length are used. Both use section
        /// kind 11.
        /// </summary>
        public void CreateColLoad(Hi_DbModelData dm, double dB, double dH, Mdl_ColSeg colseg)
        {
            // Running number for the segments this call creates. It restarts at 1 on every call,
            // so No is unique only within one element.
            int idx = 1;
            foreach (var item in m_ptLoadList)
            {
                if (item is not PointLoad ptload) continue;

                // Skips loads already claimed by an earlier element, in this call or an earlier
                // one.
                bool has = LoadedList.Exists(e => e.Equals(ptload.Id));
                if (has) continue;

                XYZ ptTmp = new XYZ(ptload.Point.X, ptload.Point.Y, ptload.Point.Z);
                // The load point is moved into the model frame and must fall within the rotated
                // column footprint plus 50 on each side.
                if (!LoadPointInColumn(dm, colseg, Hi_TGeo.TransPt(ptTmp) + m_MoveV, dB, dH)) continue;
                // LoadPointInColumn already returned false when no floor matches this StdFlrID, so
                // flr is non-null here.
                Mdl_Floor flr = dm.m_Floor.Find(e => e.StdFlrID == colseg.StdFlrID);

                // The raw Revit Z is multiplied by 304.8 to convert feet to millimetres before
                // LevelB is subtracted. For example, Z = 10 gives 3048; with LevelB = 3000, dis =
                // 48, which is passed on as 0.048 after the /1000 below.
                double dis = ptload.Point.Z * 304.8 - flr.LevelB;

                // A null section means the load's force combination has no shape code for a column
                // (for example, both vertical and horizontal components). The load is then left
                // unclaimed for other elements.
                Mdl_LoadSect loadSect = AddPtLoadSect(dm, ptload, 11, dis / 1000);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = colseg.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                // The load case is read from the parameter named 荷载工况 as its display string. It
                // decides dead-versus-live classification here and in every other loop.
                Parameter paraLoad = Hi_TVersion.GetParameter(ptload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                var fX = Hi_TPara.GetParaValue<double>(ptload, "Fx");
                var fY = Hi_TPara.GetParaValue<double>(ptload, "Fy");
                var fZ = Hi_TPara.GetParaValue<double>(ptload, "Fz");
                // Type stays 1 unless a rule below applies. When Fy is near zero, a live case
                // gives 2. Otherwise, when Fx is near zero, "DL1 (1)" gives 3 and a live case
                // gives 4. When both Fx and Fy are non-zero, the type stays 1.
                loadseg.Type = 1;
                if (Math.Abs(fY) < 0.1)
                {
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        loadseg.Type = 2;
                    }
                }
                else if(Math.Abs(fX) < 0.1)
                {
                    if (strLoadType == "DL1 (1)")
                    {
                        loadseg.Type = 3;
                    }
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        loadseg.Type = 4;
                    }
                }
                // Column, wall and beam segments carry all-zero extra parameters. Only slab
                // segments fill strParas1 with a reference joint and offsets.
                loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                // Claiming the id here, after the segment is added, means a load that failed any
                // earlier test stays available to later elements.
                LoadedList.Add(ptload.Id);
            }

            foreach (var item in m_lnLoadList)
            {
                if (item is not LineLoad lnload) continue;

                bool has = LoadedList.Exists(e => e.Equals(lnload.Id));
                if (has) continue;
                // Both ends of the line must lie within the rotated column footprint (plus 50),
                // which in effect confines the line to the column in plan.
                if (!LoadLineInColumn(dm, colseg, lnload, dB, dH)) continue;
                Mdl_Floor flr = dm.m_Floor.Find(e => e.StdFlrID == colseg.StdFlrID);

                XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
                XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
                Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
                Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;

                // Picks the end with the smaller Z and measures its height above the floor base in
                // the model frame. For example, ends at Z 3500 and 4200 with LevelB 3000 give dis
                // = 500.
                double dis = 0;
                if (pt1.Z > pt2.Z)
                {
                    dis = pt2.Z - flr.LevelB;
                }
                else
                {
                    dis = pt1.Z - flr.LevelB;
                }
                // Plan length of the load line. It is passed as the third section argument and
                // used only by the eccentric shape.
                double dis2 = pt1.Distance2D(pt2);

                Mdl_LoadSect loadSect = AddlnLoadSect(dm, lnload, 11, dis/1000, dis2 / 1000);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = colseg.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                Parameter paraLoad = Hi_TVersion.GetParameter(lnload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                var fX1 = Hi_TPara.GetParaValue<double>(lnload, "Fx 1");
                var fY1 = Hi_TPara.GetParaValue<double>(lnload, "Fy 1");
                var fZ1 = Hi_TPara.GetParaValue<double>(lnload, "Fz 1");

                // This check runs after AddlnLoadSect. A line load with Fz 1 near zero is not
                // given a segment or claimed here.
                if (Math.Abs(fZ1) < 0.1)
                {
                    continue;
                }
                loadseg.Type = 1;
                if (Math.Abs(fY1) < 0.1)
                {
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        loadseg.Type = 2;
                    }
                }
                else if (Math.Abs(fX1) < 0.1)
                {
                    if (strLoadType == "DL1 (1)")
                    {
                        loadseg.Type = 3;
                    }
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        loadseg.Type = 4;
                    }
                }

                loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                LoadedList.Add(lnload.Id);
            }
        }

        /// <summary>
        /// Attaches point and line loads lying inside the slab outline `area` to the slab as
        /// kind-65 sections. Their positions are written relative to the first joint of the slab's
        /// first grid. Area loads covering the slab's barycenter instead set slab.live or slab.dead
        /// directly. dFlr is not read.
        /// </summary>
        public void CreateSlabLoad(Hi_DbModelData dm, Mdl_StdFlr dFlr, Mdl_Slab slab, Mi_Area area)
        {
            int idx = 1;
            foreach (var item in m_ptLoadList)
            {
                if (item is not PointLoad ptload)
                {
                    continue;
                }

                bool has = LoadedList.Exists(e => e.Equals(ptload.Id));
                if (has) continue;

                XYZ ptTmp = new XYZ(ptload.Point.X, ptload.Point.Y, ptload.Point.Z);
                Mi_XYZ pt = Hi_TGeo.TransPt(ptTmp) + m_MoveV;
                // PtIn is called with a tolerance of 50, so a point slightly outside the outline
                // still counts.
                if (!area.PtIn(pt, 50))
                {
                    continue;
                }

                // Kind 65 gets fixed positions of 0.5 and 0.5; the real location goes into
                // strParas1 below.
                Mdl_LoadSect loadSect = AddPtLoadSect(dm, ptload, 65, 0.5, 0.5);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = slab.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                Parameter paraLoad = Hi_TVersion.GetParameter(ptload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                loadseg.Type = 1;
                if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                {
                    loadseg.Type = 2;
                }

                // The reference joint is Jt1 of the grid whose id is the first comma-separated
                // entry of slab.GridsID. Convert.ToInt32 throws if that entry is not an integer.
                int gridId = Convert.ToInt32(slab.GridsID.Split(new char[] { ',' })[0]);
                Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == gridId);
                Mdl_Joint jt = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                Mi_XYZ jtPt1 = new Mi_XYZ(jt.X, jt.Y);
                // The load position is stored in polar form from that joint, as an angle scaled by
                // Mi_Angle.RTA and a plan distance. For example, joint (0,0) and load (300,400)
                // give Atan2 of 400/300 and a distance of 500.
                double ang = Math.Atan2(pt.Y - jt.Y, pt.X - jt.X) * Mi_Angle.RTA;
                double disAxs = jtPt1.Distance2D(pt);
                // The joint id is written with a ".00" suffix, so joint 7 yields
                // "7.00,500,0.00,<angle>,0.00,".
                loadseg.strParas1 = jt.ID + ".00," + disAxs + ",0.00," + ang + ",0.00,";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                LoadedList.Add(ptload.Id);
            }

            foreach (var item in m_lnLoadList)
            {
                if (item is not LineLoad lnload)
                {
                    continue;
                }

                bool has = LoadedList.Exists(e => e.Equals(lnload.Id));
                if (has) continue;

                XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
                XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
                Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
                Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;
                // The two test points sit 10% in from each end. For a line from (0,0) to (1000,0),
                // they are (100,0) and (900,0), so ends lying exactly on a shared slab edge do not
                // decide which slab gets the load.
                Mi_XYZ pt3 = pt1 + (pt2 - pt1) * 0.1;
                Mi_XYZ pt4 = pt2 + (pt1 - pt2) * 0.1;
                if (!area.PtIn(pt3, 50) || !area.PtIn(pt4, 50))
                {
                    continue;
                }

                // Kind 65 line sections always get the "71" shape with position 0.5. The real
                // location is the pair of offsets in strParas1.
                Mdl_LoadSect loadSect = AddlnLoadSect(dm, lnload, 65, 0.5);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = slab.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                Parameter paraLoad = Hi_TVersion.GetParameter(lnload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                loadseg.Type = 1;
                if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                {
                    loadseg.Type = 2;
                }

                int gridId = Convert.ToInt32(slab.GridsID.Split(new char[] { ',' })[0]);
                Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == gridId);
                Mdl_Joint jt = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                Mi_XYZ jtPt1 = new Mi_XYZ(jt.X, jt.Y);
                // The offsets are taken from the 10%-inset points, not from the true ends. They
                // are written as x1, y1, x2, y2 relative to the reference joint.
                double x1 = pt3.X - jtPt1.X;
                double y1 = pt3.Y - jtPt1.Y;
                double x2 = pt4.X - jtPt1.X;
                double y2 = pt4.Y - jtPt1.Y;
                loadseg.strParas1 = jt.ID + ".00," + x1 + "," + y1 + "," + x2 + "," + y2 + ",";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                LoadedList.Add(lnload.Id);
            }

            foreach (var item in m_areaLoadList)
            {
                if (item is not AreaLoad areaload) continue;

                bool has = LoadedList.Exists(e => e.Equals(areaload.Id));
                if (has) continue;
                // A load with no loops cannot be tested, so it is skipped and left unclaimed.
                if (0 == areaload.GetLoops().Count) continue;

                List<Mi_Curve> cvs = new List<Mi_Curve>();
                // Only the first curve loop forms the test polygon; any further loops are not
                // considered.
                List<Curve> crvs = areaload.GetLoops().First().ToList();
                for (int i = 0; i < crvs.Count; ++i)
                {
                    Mi_Curve cv = Hi_TGeo.TransCv(crvs[i]).TranslateBy(m_MoveV);
                    cvs.Add(cv);
                }

                Mi_Area loadArea = new Mi_Area(cvs);
                // The slab matches when its barycenter lies inside the load outline (tolerance
                // 50). Once claimed, later slabs skip this load even if it also covers them.
                if (loadArea.PtIn(area.BaryCenter(), 50))
                {
                    // Components are divided by 304.8 and then combined into a magnitude. The sign
                    // is negative when Fz is positive, following the same convention as the
                    // section builders.
                    double fX = Hi_TPara.GetParaValue<double>(areaload, "Fx 1") / 304.8;
                    double fY = Hi_TPara.GetParaValue<double>(areaload, "Fy 1") / 304.8;
                    double fZ = Hi_TPara.GetParaValue<double>(areaload, "Fz 1") / 304.8;
                    double fQ = Math.Sqrt(fX * fX + fY * fY + fZ * fZ);
                    if (fZ > 0)
                    {
                        fQ = -fQ;
                    }

                    Parameter paraLoad = Hi_TVersion.GetParameter(areaload, "荷载工况");
                    string strLoadType = paraLoad.AsValueString();
                    // A live case overwrites slab.live and any other case overwrites slab.dead. A
                    // second matching area load of the same kind on a later call would replace the
                    // value rather than add to it.
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        slab.live = (float)fQ;
                    }
                    else
                    {
                        slab.dead = (float)fQ;
                    }

                    LoadedList.Add(areaload.Id);
                }
            }
        }

        /// <summary>
        /// Attaches point and line loads lying on a wall segment to it as kind-12 sections.
        /// Positions are measured in plan from the wall grid's first joint. dFlr is not read.
        /// </summary>
        public void CreateWallLoad(Hi_DbModelData dm, Mdl_StdFlr dFlr, Mdl_WallSeg wallSeg)
        {
            int idx = 1;
            foreach (var item in m_ptLoadList)
            {
                if (item is not PointLoad ptload) continue;

                bool has = LoadedList.Exists(e => e.Equals(ptload.Id));
                if (has) continue;

                XYZ ptTmp = new XYZ(ptload.Point.X, ptload.Point.Y, ptload.Point.Z);
                Mi_XYZ ptLoad = Hi_TGeo.TransPt(ptTmp) + m_MoveV;
                // LoadPointInWall has already checked that the grid and both joints exist, so the
                // Find calls below return non-null values.
                if (!LoadPointInWall(dm, wallSeg, ptLoad)) continue;
                Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == wallSeg.GridID);
                Mdl_Joint mdlJt = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                Mi_XYZ jtPt = new Mi_XYZ(mdlJt.X, mdlJt.Y);

                // Plan distance from the grid's first joint to the load, in the model's units. It
                // is divided by 1000 for the section.
                double disAxs = jtPt.Distance2D(ptLoad);
                Mdl_LoadSect loadSect = AddPtLoadSect(dm, ptload, 12, disAxs / 1000);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = wallSeg.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                Parameter paraLoad = Hi_TVersion.GetParameter(ptload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                loadseg.Type = 1;
                if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                {
                    loadseg.Type = 2;
                }

                loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                LoadedList.Add(ptload.Id);
            }

            foreach (var item in m_lnLoadList)
            {
                if (item is not LineLoad lnload) continue;

                bool has = LoadedList.Exists(e => e.Equals(lnload.Id));
                if (has) continue;
                // Both ends must lie within half the wall thickness of the grid line, with the
                // grid extended 100 beyond each joint.
                if (!LoadLineInWall(dm, wallSeg, lnload)) continue;
                Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == wallSeg.GridID);
                Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
                Mi_XYZ jtPt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
                Mi_XYZ jtPt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);

                XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
                XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
                Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
                Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;

                // dis1 is the distance from Jt1 to whichever load end is nearer to it, and dis2 is
                // the same for Jt2. Together with the load length, they let AddlnLoadSect tell a
                // full-span load from a partial one.
                double dis1 = jtPt1.Distance2D(pt1) > jtPt1.Distance2D(pt2) ? jtPt1.Distance2D(pt2) : jtPt1.Distance2D(pt1);
                double dis2 = jtPt2.Distance2D(pt1) > jtPt2.Distance2D(pt2) ? jtPt2.Distance2D(pt2) : jtPt2.Distance2D(pt1);
                double disAxs = pt1.Distance2D(pt2);

                // The section receives the offsets from each joint plus the load length, all
                // divided by 1000.
                Mdl_LoadSect loadSect = AddlnLoadSect(dm, lnload, 12, dis1/1000, dis2 / 1000, disAxs / 1000);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = wallSeg.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                Parameter paraLoad = Hi_TVersion.GetParameter(lnload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                loadseg.Type = 1;
                if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                {
                    loadseg.Type = 2;
                }

                loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                LoadedList.Add(lnload.Id);
            }
        }

        /// <summary>
        /// Attaches point and line loads to a beam segment of width dB. A line load is accepted
        /// either when the load line spans the beam (BeamInLoadLine) or when it lies within the
        /// beam's extended grid (LoadLineInBeam).
        /// </summary>
        public void CreateBeamLoad(Hi_DbModelData dm, Mdl_StdFlr dFlr, double dB, Mdl_BeamSeg beamSeg)
        {
            // Numbering restarts at 1 for each beam segment.
            int idx = 1;
            foreach (var item in m_ptLoadList)
            {
                if (item is not PointLoad ptload) continue;

                bool has = LoadedList.Exists(e => e.Equals(ptload.Id));
                if (has) continue;


                XYZ ptTmp = new XYZ(ptload.Point.X, ptload.Point.Y, ptload.Point.Z);
                Mi_XYZ ptLoad = Hi_TGeo.TransPt(ptTmp) + m_MoveV;
                // The point must lie within dB/2 of the beam grid line and between its two joints.
                // There is no end extension here, unlike the line tests.
                if (!LoadPointInBeam(dm, beamSeg, ptLoad, dB)) continue;
                Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == beamSeg.GridID);
                Mdl_Joint mdlJt = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                Mi_XYZ jtPt = new Mi_XYZ(mdlJt.X, mdlJt.Y);

                // As for walls, the position is the plan distance from Jt1 divided by 1000, with
                // kind 12.
                double disAxs = jtPt.Distance2D(ptLoad);
                Mdl_LoadSect loadSect = AddPtLoadSect(dm, ptload, 12, disAxs / 1000);
                if (null == loadSect)
                {
                    continue;
                }

                Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                loadseg.ElementID = beamSeg.ID;
                loadseg.No = idx++;
                loadseg.SectID = loadSect.ID;

                Parameter paraLoad = Hi_TVersion.GetParameter(ptload, "荷载工况");
                string strLoadType = paraLoad.AsValueString();

                loadseg.Type = 1;
                if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                {
                    loadseg.Type = 2;
                }

                loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                loadseg.nPtCnt = 0;
                loadseg.stdFlrID = 0;
                dm.m_LoadSeg.Add(loadseg);
                LoadedList.Add(ptload.Id);
            }

            foreach (var item in m_lnLoadList)
            {
                if (item is not LineLoad lnload) continue;

                bool has = LoadedList.Exists(e => e.Equals(lnload.Id));
                if (has) continue;
                // BeamInLoadLine is tried first, so a long load that covers this beam is attached
                // to it even if its ends reach past the joints.
                if (BeamInLoadLine(dm, beamSeg, lnload, dB))
                {
                    Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == beamSeg.GridID);
                    Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                    Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
                    Mi_XYZ jtPt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
                    Mi_XYZ jtPt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);

                    XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
                    XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
                    Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
                    Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;

                    double dis1 = jtPt1.Distance2D(pt1) > jtPt1.Distance2D(pt2) ? jtPt1.Distance2D(pt2) : jtPt1.Distance2D(pt1);
                    double dis2 = jtPt2.Distance2D(pt1) > jtPt2.Distance2D(pt2) ? jtPt2.Distance2D(pt2) : jtPt2.Distance2D(pt1);
                    double disAxs = pt1.Distance2D(pt2);
                    // End offsets under 50 are snapped to 0, so a load that starts practically at
                    // a joint is treated as starting there.
                    if (Math.Abs(dis1) < 50)
                    {
                        dis1 = 0;
                    }
                    if (Math.Abs(dis2) < 50)
                    {
                        dis2 = 0;
                    }

                    Mdl_LoadSect loadSect = AddlnLoadSect(dm, lnload, 12, dis1/1000, dis2 / 1000, disAxs / 1000);
                    if (null == loadSect)
                    {
                        continue;
                    }

                    Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                    loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                    loadseg.ElementID = beamSeg.ID;
                    loadseg.No = idx++;
                    loadseg.SectID = loadSect.ID;

                    Parameter paraLoad = Hi_TVersion.GetParameter(lnload, "荷载工况");
                    string strLoadType = paraLoad.AsValueString();

                    loadseg.Type = 1;
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        loadseg.Type = 2;
                    }
                    loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                    loadseg.nPtCnt = 0;
                    loadseg.stdFlrID = 0;
                    dm.m_LoadSeg.Add(loadseg);
                    LoadedList.Add(lnload.Id);
                }
                else if (LoadLineInBeam(dm, beamSeg, lnload, dB))
                {
                    Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == beamSeg.GridID);
                    Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
                    Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
                    Mi_XYZ jtPt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
                    Mi_XYZ jtPt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);

                    XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
                    XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
                    Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
                    Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;

                    double dis1 = jtPt1.Distance2D(pt1) > jtPt1.Distance2D(pt2) ? jtPt1.Distance2D(pt2) : jtPt1.Distance2D(pt1);
                    double dis2 = jtPt2.Distance2D(pt1) > jtPt2.Distance2D(pt2) ? jtPt2.Distance2D(pt2) : jtPt2.Distance2D(pt1);
                    double disAxs = pt1.Distance2D(pt2);
                    if (Math.Abs(dis1) < 50)
                    {
                        dis1 = 0;
                    }
                    if (Math.Abs(dis2) < 50)
                    {
                        dis2 = 0;
                    }

                    Mdl_LoadSect loadSect = AddlnLoadSect(dm, lnload, 12, dis1/1000, dis2 / 1000, disAxs / 1000);
                    if (null == loadSect)
                    {
                        continue;
                    }

                    Mdl_LoadSeg loadseg = new Mdl_LoadSeg();
                    loadseg.ID = Hi_CreateAxisSystem.GetNewID();
                    loadseg.ElementID = beamSeg.ID;
                    loadseg.No = idx++;
                    loadseg.SectID = loadSect.ID;

                    Parameter paraLoad = Hi_TVersion.GetParameter(lnload, "荷载工况");
                    string strLoadType = paraLoad.AsValueString();

                    loadseg.Type = 1;
                    if (strLoadType == "LL1 (2)" || strLoadType.Contains("活"))
                    {
                        loadseg.Type = 2;
                    }
                    loadseg.strParas1 = "0.00,0.00,0.00,0.00,0.00,";
                    loadseg.nPtCnt = 0;
                    loadseg.stdFlrID = 0;
                    dm.m_LoadSeg.Add(loadseg);
                    LoadedList.Add(lnload.Id);
                }
            }
        }

        /// <summary>
        /// Tests one point against a rectangular column footprint. EccValue gives integer offsets
        /// ex, ey from the joint, taken in the column's rotated axes. They are compared with half
        /// of dB and dH plus 50.
        /// </summary>
        private bool LoadPointInColumn(Hi_DbModelData dm, Mdl_ColSeg colSeg, Mi_XYZ pt, double dB, double dH)
        {
            Mdl_Joint jt = dm.m_Joint.Find(e => e.ID == colSeg.JtID);
            if (null == jt)
            {
                return false;
            }
            // A missing joint or floor makes the test fail, which also guarantees a non-null floor
            // to CreateColLoad after a true result.
            Mdl_Floor flr = dm.m_Floor.Find(e => e.StdFlrID == colSeg.StdFlrID);
            if (null == flr)
            {
                return false;
            }
            int ex = 0, ey = 0;
            Mi_XYZ ptJ = new Mi_XYZ(jt.X, jt.Y, flr.LevelB);
            ptJ.EccValue(pt, colSeg.Rotation, ref ex, ref ey);
            // For example, with dB = 500 and dH = 600, the limits are |ex| ≤ 300 and |ey| ≤ 350; a
            // point exactly on those values still passes.
            if (Math.Abs(ex) > Math.Abs(dB * 0.5) + 50 || Math.Abs(ey) > Math.Abs(dH * 0.5) + 50)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Tests a point against the wall band: within half of the section width B of the grid
        /// line, and with its foot lying between the two joints.
        /// </summary>
        private bool LoadPointInWall(Hi_DbModelData dm, Mdl_WallSeg wallSeg, Mi_XYZ pt)
        {
            Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == wallSeg.GridID);
            if (null == grid)
            {
                return false;
            }
            Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
            Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
            if (null == mdlJt1 || null == mdlJt2)
            {
                return false;
            }
            Mdl_WallSect sect = dm.m_WallSect.Find(e => e.ID == wallSeg.SectID);
            if (null == sect)
            {
                return false;
            }
            Mi_XYZ jt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
            Mi_XYZ jt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);
            Mi_Line line = new Mi_Line(jt1, jt2);
            double u = 0, v = 0;
            // The checks read u as the signed offset from the line and v as the position along it,
            // with 0 at jt1 and 1 at jt2.
            line.GetFoot(pt, ref u, ref v);
            // The strict < means a point exactly at B/2 fails, while v = 0 and v = 1 pass.
            if (Math.Abs(u) < sect.B * 0.5 && v >= 0 && v<= 1)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Same band test as LoadPointInWall, but the half width comes from the dB argument instead
        /// of a wall section record.
        /// </summary>
        private bool LoadPointInBeam(Hi_DbModelData dm, Mdl_BeamSeg beamSeg, Mi_XYZ pt, double dB)
        {
            Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == beamSeg.GridID);
            if (null == grid)
            {
                return false;
            }
            Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
            Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
            if (null == mdlJt1 || null == mdlJt2)
            {
                return false;
            }
            Mi_XYZ jt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
            Mi_XYZ jt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);
            Mi_Line line = new Mi_Line(jt1, jt2);
            double u = 0, v = 0;
            line.GetFoot(pt, ref u, ref v);
            if (Math.Abs(u) < dB * 0.5 && v >= 0 && v <= 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A line load belongs to a column only when both of its ends pass the footprint test used
        /// for point loads. The ends are moved by m_MoveV first, just as in CreateColLoad.
        /// </summary>
        private bool LoadLineInColumn(Hi_DbModelData dm, Mdl_ColSeg colSeg, LineLoad lnload, double dB, double dH)
        {
            Mdl_Joint jt = dm.m_Joint.Find(e => e.ID == colSeg.JtID);
            if (null == jt)
            {
                return false;
            }
            Mdl_Floor flr = dm.m_Floor.Find(e => e.StdFlrID == colSeg.StdFlrID);
            if (null == flr)
            {
                return false;
            }
            XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
            XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
            Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
            Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;
            int ex = 0, ey = 0;
            Mi_XYZ ptJ = new Mi_XYZ(jt.X, jt.Y, flr.LevelB);
            // ex and ey are reused for the second end; each EccValue call overwrites them.
            ptJ.EccValue(pt1, colSeg.Rotation, ref ex, ref ey);
            if (Math.Abs(ex) > Math.Abs(dB * 0.5) + 50 || Math.Abs(ey) > Math.Abs(dH * 0.5) + 50)
            {
                return false;
            }
            ptJ.EccValue(pt2, colSeg.Rotation, ref ex, ref ey);
            if (Math.Abs(ex) > Math.Abs(dB * 0.5) + 50 || Math.Abs(ey) > Math.Abs(dH * 0.5) + 50)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both ends of the line load must lie within B/2 of the wall grid and between its joints,
        /// with the joints first pushed 100 outward.
        /// </summary>
        private bool LoadLineInWall(Hi_DbModelData dm, Mdl_WallSeg wallSeg, LineLoad lnload)
        {
            Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == wallSeg.GridID);
            if (null == grid)
            {
                return false;
            }
            Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
            Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
            if (null == mdlJt1 || null == mdlJt2)
            {
                return false;
            }
            Mdl_WallSect sect = dm.m_WallSect.Find(e => e.ID == wallSeg.SectID);
            if (null == sect)
            {
                return false;
            }
            XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
            XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
            Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
            Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;
            Mi_XYZ jt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
            Mi_XYZ jt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);
            // The grid is lengthened by 100 at each end along its own direction, so load ends that
            // stop slightly past a joint still have 0 ≤ v ≤ 1.
            double ang = jt1.Degre2D(jt2);
            jt2 += new Mi_XYZ(100 * Math.Cos(ang), 100 * Math.Sin(ang));
            jt1 -= new Mi_XYZ(100 * Math.Cos(ang), 100 * Math.Sin(ang));
            Mi_Line line = new Mi_Line(jt1, jt2);
            double u = 0, v = 0;
            line.GetFoot(pt1, ref u, ref v);
            // Here the test uses >, so an end exactly at B/2 is accepted, unlike the strict < of
            // the point test.
            if (Math.Abs(u) > sect.B * 0.5 || v < 0 || v > 1)
            {
                return false;
            }
            line.GetFoot(pt2, ref u, ref v);
            if (Math.Abs(u) > sect.B * 0.5 || v < 0 || v > 1)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The reverse of LoadLineInBeam: the beam's joints, each pulled 100 mm inward, must
        /// project onto the load line within dB/2 + 200 mm. In other words, the load must cover the
        /// whole beam.
        /// </summary>
        private bool BeamInLoadLine(Hi_DbModelData dm, Mdl_BeamSeg beamSeg, LineLoad lnload, double dB)
        {
            Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == beamSeg.GridID);
            if (null == grid)
            {
                return false;
            }
            Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
            Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
            if (null == mdlJt1 || null == mdlJt2)
            {
                return false;
            }
            XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
            XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
            Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
            Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;
            Mi_XYZ jt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
            Mi_XYZ jt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);
            double ang = jt1.Degre2D(jt2);
            jt2 -= new Mi_XYZ(100 * Math.Cos(ang), 100 * Math.Sin(ang));
            jt1 += new Mi_XYZ(100 * Math.Cos(ang), 100 * Math.Sin(ang));
            // The roles are swapped: the line is built from the load, and each inset joint is
            // projected onto it. Both must lie between the load ends and within dB/2 + 200 of it.
            Mi_Line line = new Mi_Line(pt1, pt2);
            double u = 0, v = 0;
            line.GetFoot(jt1, ref u, ref v);
            if (Math.Abs(u) > dB * 0.5 + 200 || v < 0 || v > 1)
            {
                return false;
            }
            line.GetFoot(jt2, ref u, ref v);
            if (Math.Abs(u) > dB * 0.5 + 200 || v < 0 || v > 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Both load ends must lie within dB/2 + 200 of the beam grid, extended 100 past each
        /// joint, and between the extended ends.
        /// </summary>
        private bool LoadLineInBeam(Hi_DbModelData dm, Mdl_BeamSeg beamSeg, LineLoad lnload, double dB)
        {
            Mdl_Grid grid = dm.m_Grid.Find(e => e.ID == beamSeg.GridID);
            if (null == grid)
            {
                return false;
            }
            Mdl_Joint mdlJt1 = dm.m_Joint.Find(e => e.ID == grid.Jt1ID);
            Mdl_Joint mdlJt2 = dm.m_Joint.Find(e => e.ID == grid.Jt2ID);
            if (null == mdlJt1 || null == mdlJt2)
            {
                return false;
            }
            XYZ ptTmp1 = new XYZ(lnload.StartPoint.X, lnload.StartPoint.Y, lnload.StartPoint.Z);
            XYZ ptTmp2 = new XYZ(lnload.EndPoint.X, lnload.EndPoint.Y, lnload.EndPoint.Z);
            Mi_XYZ pt1 = Hi_TGeo.TransPt(ptTmp1) + m_MoveV;
            Mi_XYZ pt2 = Hi_TGeo.TransPt(ptTmp2) + m_MoveV;
            Mi_XYZ jt1 = new Mi_XYZ(mdlJt1.X, mdlJt1.Y);
            Mi_XYZ jt2 = new Mi_XYZ(mdlJt2.X, mdlJt2.Y);
            double ang = jt1.Degre2D(jt2);
            jt2 += new Mi_XYZ(100 * Math.Cos(ang), 100 * Math.Sin(ang));
            jt1 -= new Mi_XYZ(100 * Math.Cos(ang), 100 * Math.Sin(ang));
            Mi_Line line = new Mi_Line(jt1, jt2);
            double u = 0, v = 0;
            line.GetFoot(pt1, ref u, ref v);
            // For example, with dB = 300, an end may sit up to 350 to either side of the grid
            // line.
            if (Math.Abs(u) > dB * 0.5 + 200 || v < 0 || v > 1)
            {
                return false;
            }
            line.GetFoot(pt2, ref u, ref v);
            if (Math.Abs(u) > dB * 0.5 + 200 || v < 0 || v > 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the shape string of a point-load section for element kind 11 (column), 12 (wall
        /// or beam) or 65 (slab). It returns an existing section with matching values when there is
        /// one, otherwise it adds the new one. A null return tells the caller to skip the load.
        /// </summary>
        private Mdl_LoadSect AddPtLoadSect(Hi_DbModelData dm, PointLoad ptload, int nKind, double dis, double dis2 = 0)
        {
            // Forces are scaled by 304.8 / 1,000,000. For example, Fz = -1000 gives fZ = -0.3048.
            // Moments are computed with 304.8² / 1e9, but only fX, fY and fZ affect the section.
            double fX = Hi_TPara.GetParaValue<double>(ptload, "Fx") * 304.8 / 1000000;
            double fY = Hi_TPara.GetParaValue<double>(ptload, "Fy") * 304.8 / 1000000;
            double fZ = Hi_TPara.GetParaValue<double>(ptload, "Fz") * 304.8 / 1000000;
            double fMX = Hi_TPara.GetParaValue<double>(ptload, "Mx") * 304.8 * 304.8 / 1000000000;
            double fMY = Hi_TPara.GetParaValue<double>(ptload, "My") * 304.8 * 304.8 / 1000000000;
            double fMZ = Hi_TPara.GetParaValue<double>(ptload, "Mz") * 304.8 * 304.8 / 1000000000;
            // fQ is the magnitude of the force vector, made negative when fZ is positive. For fX =
            // fY = 0 and fZ = -0.3048, this gives fQ = 0.3048.
            double fQ = Math.Sqrt(fX * fX + fY * fY + fZ * fZ);
            if (fZ > 0)
            {
                fQ = -fQ;
            }

            Mdl_LoadSect sect = new Mdl_LoadSect();
            sect.ID = Hi_CreateAxisSystem.GetNewID();
            sect.ElementKind = nKind;
            // The sequence number is taken before the duplicate search. A reused section keeps its
            // own No, and this new object with its fresh ID is then not stored.
            sect.No = dm.m_LoadSect.Count + 1;
            // For kinds 11 and 12, only a purely vertical load (|fX| and |fY| below 0.1, |fZ|
            // above it) or a purely horizontal one gets a shape. A load with both components, or
            // one with every component below 0.1, leaves ShapeVal null.
            if (11 == nKind)
            {
                if (Math.Abs(fX) < 0.1 && Math.Abs(fY) < 0.1 && Math.Abs(fZ) > 0.1)
                {
                    sect.ShapeVal = "5," + fQ + "," + dis + ",0.00,0.00,0.00,";
                }
                if (Math.Abs(fZ) < 0.1 && (Math.Abs(fX) > 0.1 || Math.Abs(fY) > 0.1))
                {
                    sect.ShapeVal = "8," + fQ + "," + dis + ",0.00,0.00,0.00,";
                }
            }
            else if (12 == nKind)
            {
                if (Math.Abs(fX) < 0.1 && Math.Abs(fY) < 0.1 && Math.Abs(fZ) > 0.1)
                {
                    sect.ShapeVal = "4," + fQ + "," + dis + ",0.00,0.00,0.00,";
                }
                if (Math.Abs(fZ) < 0.1 && (Math.Abs(fX) > 0.1 || Math.Abs(fY) > 0.1))
                {
                    sect.ShapeVal = "24," + fQ + "," + dis + ",0.00,0.00,0.00,";
                }
            }
            else if (65 == nKind)
            {
                // Kind 65 gets shape "74" regardless of the force direction, and it carries both
                // positions.
                sect.ShapeVal = "74," + fQ + "," + dis + "," + dis2 + ",0.00,0.00,";
            }
            else
            {
                // Any other kind is rejected before the list is touched.
                return null;
            }

            if (null == sect.ShapeVal)
            {
                return null;
            }

            // Looks for an existing section of the same kind whose first six comma fields each
            // differ by less than 0.1. Every existing ShapeVal must therefore have at least six
            // numeric fields.
            foreach (Mdl_LoadSect lSct in dm.m_LoadSect)
            {
                string[] strList1 = sect.ShapeVal.Split(new char[] { ',' });
                string[] strList2 = lSct.ShapeVal.Split(new char[] { ',' });
                if (
                    Math.Abs(Convert.ToDouble(strList2[0]) - Convert.ToDouble(strList1[0])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[1]) - Convert.ToDouble(strList1[1])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[2]) - Convert.ToDouble(strList1[2])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[3]) - Convert.ToDouble(strList1[3])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[4]) - Convert.ToDouble(strList1[4])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[5]) - Convert.ToDouble(strList1[5])) < 0.1 &&
                    lSct.ElementKind == nKind)
                {
                    return lSct;
                }
            }

            // Only a section that matches nothing is named and added, so equal loads on different
            // elements share one section record.
            sect.strName = "";
            dm.m_LoadSect.Add(sect);
            return sect;
        }
        /// <summary>
        /// Builds the shape string of a line-load section. Forces are divided by 1000; the moment
        /// values are computed but do not enter the shape. For kind 12, the parameters are the
        /// offsets from Jt1 and Jt2 and the load length. For kind 11, they are the lower-end height
        /// and the plan length.
        /// </summary>
        private Mdl_LoadSect AddlnLoadSect(Hi_DbModelData dm, LineLoad ptload, int nKind, double dis, double dis1 = 0, double dis2 = 0)
        {
            double fX = Hi_TPara.GetParaValue<double>(ptload, "Fx 1") / 1000;
            double fY = Hi_TPara.GetParaValue<double>(ptload, "Fy 1") / 1000;
            double fZ = Hi_TPara.GetParaValue<double>(ptload, "Fz 1") / 1000;
            double fMX = Hi_TPara.GetParaValue<double>(ptload, "Mx 1") * 304.8 * 304.8 / 1000000000;
            double fMY = Hi_TPara.GetParaValue<double>(ptload, "My 1") * 304.8 * 304.8 / 1000000000;
            double fMZ = Hi_TPara.GetParaValue<double>(ptload, "Mz 1") * 304.8 * 304.8 / 1000000000;
            double fQ = Math.Sqrt(fX * fX + fY * fY + fZ * fZ);
            if (fZ > 0)
            {
                fQ = -fQ;
            }

            Mdl_LoadSect sect = new Mdl_LoadSect();
            sect.ID = Hi_CreateAxisSystem.GetNewID();
            sect.ElementKind = nKind;
            sect.No = dm.m_LoadSect.Count + 1;
            // Column line sections accept only a horizontal load (|fZ| below 0.1 with a horizontal
            // component). Anything else returns null.
            if (11 == nKind)
            {
                if (Math.Abs(fZ) < 0.1)
                {
                    if(Math.Abs(fX) > 0.1 || Math.Abs(fY) > 0.1)
                    {
                        // When the lower end is within 50 of the floor base, shape "7" is used
                        // with the plan length. Otherwise shape "11" is used with fQ repeated, the
                        // height and the length.
                        if (Math.Abs(dis*1000) < 50)
                        {
                            sect.ShapeVal = "7," + fQ + "," + dis1 + ",0.00,0.00,0.00,";
                        }
                        else
                        {
                            sect.ShapeVal = "11," + fQ + "," + fQ + "," + dis + "," + dis1 + ",0.00,0.00,0.00,0.00,";
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            else if (12 == nKind)
            {
                // A purely vertical wall or beam load is classified by how close each end is to
                // its joint, using a 500 threshold.
                if(Math.Abs(fX) < 0.1 && Math.Abs(fY) < 0.1 && Math.Abs(fZ) > 0.1)
                {
                    // For example, on a 6000-long beam, a load from 0 to 4000 gives offsets 0 and
                    // 2000. Only the start is near, so shape "2" is used with length 4.0. A load
                    // from 0 to 6000 gives shape "1", and one from 1000 to 5000 gives shape "11".
                    if (Math.Abs(dis * 1000) < 500 && Math.Abs(dis1 * 1000) < 500)
                    {
                        sect.ShapeVal = "1," + fQ + ",0.00,0.00,0.00,0.00,";
                    }
                    else if (Math.Abs(dis * 1000) < 500)
                    {
                        sect.ShapeVal = "2," + fQ + "," + dis2 + ",0.00,0.00,0.00,";
                    }
                    else if (Math.Abs(dis1 * 1000) < 500)
                    {
                        sect.ShapeVal = "3," + fQ + "," + dis2 + ",0.00,0.00,0.00,";
                    }
                    else
                    {
                        sect.ShapeVal = "11," + fQ + "," + fQ + "," + dis + "," + dis2 + ",0.00,";
                    }
                }
                // A purely horizontal wall or beam load always gets shape "21" with only fQ,
                // whatever its extent.
                if (Math.Abs(fZ) < 0.1)
                {
                    if (Math.Abs(fX) > 0.1 || Math.Abs(fY) > 0.1)
                    {
                        sect.ShapeVal = "21," + fQ + ",0.00,0.00,0.00,0.00,";
                    }
                }
            }
            // This is a separate check, not part of the else chain. Because nKind 65 never matches
            // 11 or 12, slab line loads get only shape "71".
            if (65 == nKind)
            {
                sect.ShapeVal = "71," + fQ + "," + dis + ",0.00,0.00,0.00,";
            }

            // Combinations with no shape for their kind (for example, a beam load with both
            // vertical and horizontal parts) end here with null.
            if (null == sect.ShapeVal)
            {
                return null;
            }

            // The same six-field tolerance comparison as in AddPtLoadSect. Only the first six
            // fields count, so two "11" column shapes that differ only in later fields are treated
            // as equal.
            foreach (Mdl_LoadSect lSct in dm.m_LoadSect)
            {
                string[] strList1 = sect.ShapeVal.Split(new char[] { ',' });
                string[] strList2 = lSct.ShapeVal.Split(new char[] { ',' });
                if (
                    Math.Abs(Convert.ToDouble(strList2[0]) - Convert.ToDouble(strList1[0])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[1]) - Convert.ToDouble(strList1[1])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[2]) - Convert.ToDouble(strList1[2])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[3]) - Convert.ToDouble(strList1[3])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[4]) - Convert.ToDouble(strList1[4])) < 0.1 &&
                    Math.Abs(Convert.ToDouble(strList2[5]) - Convert.ToDouble(strList1[5])) < 0.1 &&
                    lSct.ElementKind == nKind)
                {
                    return lSct;
                }
            }

            // A new section is registered only when no existing one matched.
            sect.strName = "";
            dm.m_LoadSect.Add(sect);
            return sect;
        }
    }
}
