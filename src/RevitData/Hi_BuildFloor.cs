using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// One natural floor of the structural model. Its members are those of its standard floor,
    /// read by LoadFlrInfo (joints, grids, axes; needed first) and the other Load* calls, each of
    /// which builds its list anew. Plan geometry is in mm with Z 0; heights are given against the
    /// floor's levels (see the segment classes).
    /// </summary>
    public class Hi_BuildFloor
    {
        private Hi_BuildProject m_Project;
        private Hi_DbModelData m_Model;
        private Hi_Floor m_Floor;

        private Dictionary<int, Mdl_Joint> m_Joints;
        private Dictionary<int, Mdl_Grid> m_Grids;
        private Dictionary<int, Mi_Curve> m_GridCurves;
        private List<Hi_AxisSeg> m_Axises = new List<Hi_AxisSeg>();
        private List<Hi_ColumnSeg> m_Columns = new List<Hi_ColumnSeg>();
        private List<Hi_BraceSeg> m_Braces = new List<Hi_BraceSeg>();
        private List<Hi_BeamSeg> m_Beams = new List<Hi_BeamSeg>();
        private List<Hi_WallSeg> m_Walls = new List<Hi_WallSeg>();
        private List<Hi_SlabSeg> m_Slabs = new List<Hi_SlabSeg>();

        internal Hi_BuildFloor(Hi_BuildProject prj, Hi_DbModelData dm, Hi_Floor flr)
        {
            m_Project = prj;
            m_Model = dm;
            m_Floor = flr;
        }

        internal Hi_BuildProject Project
        {
            get { return m_Project; }
        }

        public Hi_Floor FloorInfo()
        {
            return m_Floor;
        }

        /// <summary>Reads every member of the floor.</summary>
        public void LoadModelInfo()
        {
            LoadFlrInfo();
            LoadColumnInfo();
            LoadBeamInfo();
            LoadWallInfo();
            LoadSlabInfo();
        }

        /// <summary>Reads the joints, grids and axes.</summary>
        public void LoadFlrInfo()
        {
            int nStd = m_Floor.StdFlrID;
            m_Joints = m_Model.m_Joint.ToDictionary(e => e.ID);
            m_Grids = m_Model.m_Grid.Where(e => e.StdFlrID == nStd).ToDictionary(e => e.ID);
            // A grid runs from its first joint to its second; on an arc axis (negative Jt1ID, minus
            // the centre joint's ID) counter-clockwise.
            Dictionary<int, Mdl_Axis> axes = m_Model.m_Axis.ToDictionary(e => e.ID);
            m_GridCurves = new Dictionary<int, Mi_Curve>();
            foreach (Mdl_Grid gd in m_Grids.Values)
            {
                Mdl_Axis ax;
                if (axes.TryGetValue(gd.AxisID, out ax) && ax.Jt1ID < 0)
                {
                    m_GridCurves[gd.ID] = new Mi_Arc(JointPt(gd.Jt1ID), JointPt(gd.Jt2ID), JointPt(-ax.Jt1ID));
                }
                else
                {
                    m_GridCurves[gd.ID] = new Mi_Line(JointPt(gd.Jt1ID), JointPt(gd.Jt2ID));
                }
            }
            m_Axises.Clear();
            foreach (Mdl_Axis ax in m_Model.m_Axis.Where(e => e.StdFlrID == nStd))
            {
                Mi_Curve cv = null;
                if (ax.Jt1ID >= 0)
                {
                    cv = new Mi_Line(JointPt(ax.Jt1ID), JointPt(ax.Jt2ID));
                }
                else
                {
                    // An arc axis reaches over its grids: from the grid start no other grid ends
                    // at, to the grid end no other grid starts at.
                    List<Mdl_Grid> gds = m_Grids.Values.Where(e => e.AxisID == ax.ID).ToList();
                    if (gds.Count == 0)
                    {
                        continue;
                    }
                    Mdl_Grid gdFirst = gds.FirstOrDefault(g => !gds.Exists(e => e.Jt2ID == g.Jt1ID)) ?? gds[0];
                    Mdl_Grid gdLast = gds.FirstOrDefault(g => !gds.Exists(e => e.Jt1ID == g.Jt2ID)) ?? gds[gds.Count - 1];
                    cv = new Mi_Arc(JointPt(gdFirst.Jt1ID), JointPt(gdLast.Jt2ID), JointPt(-ax.Jt1ID));
                }
                m_Axises.Add(new Hi_AxisSeg { ID = ax.ID, Name = ax.Name ?? "", Curve = cv });
            }
        }

        /// <summary>Reads the columns and the braces.</summary>
        public void LoadColumnInfo()
        {
            int nStd = m_Floor.StdFlrID;
            m_Columns.Clear();
            foreach (Mdl_ColSeg col in m_Model.m_ColSeg.Where(e => e.StdFlrID == nStd))
            {
                Mdl_Joint jt = m_Joints[col.JtID];
                double dRot = col.Rotation * Mi_Angle.ATR;
                Hi_ColumnSeg seg = new Hi_ColumnSeg();
                seg.ID = col.ID;
                seg.Idx = m_Columns.Count;
                seg.SectionID = col.SectID;
                // EccX, EccY are the joint's offset from the column centre in the column's axes.
                seg.Point = JointPt(jt.ID).Ecc(-col.EccX, -col.EccY, dRot);
                seg.Hiddf1 = col.HDiffB;
                seg.Hiddf2 = jt.HDiff;
                seg.Rotation = dRot;
                seg.bdrFloor = this;
                m_Columns.Add(seg);
            }

            m_Braces.Clear();
            foreach (Mdl_BraceSeg br in m_Model.m_BraceSeg.Where(e => e.StdFlrID == nStd))
            {
                Hi_BraceSeg seg = new Hi_BraceSeg();
                seg.ID = br.ID;
                seg.Idx = m_Braces.Count;
                seg.SectionID = br.SectID;
                seg.Curve = new Mi_Line(JointPt(br.Jt1ID), JointPt(br.Jt2ID));
                seg.Hiddf1 = BraceHeight(br.HDiff1);
                seg.Hiddf2 = BraceHeight(br.HDiff2);
                seg.Rotation = br.Rotation * Mi_Angle.ATR;
                seg.bdrFloor = this;
                m_Braces.Add(seg);
            }
        }

        /// <summary>Reads the beams.</summary>
        public void LoadBeamInfo()
        {
            int nStd = m_Floor.StdFlrID;
            m_Beams.Clear();
            foreach (Mdl_BeamSeg bm in m_Model.m_BeamSeg.Where(e => e.StdFlrID == nStd))
            {
                Mdl_Grid gd = m_Grids[bm.GridID];
                Hi_BeamSeg seg = new Hi_BeamSeg();
                seg.ID = bm.ID;
                seg.Idx = m_Beams.Count;
                seg.SectionID = bm.SectID;
                seg.Curve = EccCurve(m_GridCurves[gd.ID], bm.Ecc);
                // A beam end's height difference counts from its joint's.
                seg.Hiddf1 = bm.HDiff1 + m_Joints[gd.Jt1ID].HDiff;
                seg.Hiddf2 = bm.HDiff2 + m_Joints[gd.Jt2ID].HDiff;
                seg.Rotation = bm.Rotation * Mi_Angle.ATR;
                seg.bdrFloor = this;
                m_Beams.Add(seg);
            }
        }

        /// <summary>Reads the walls and their holes.</summary>
        public void LoadWallInfo()
        {
            int nStd = m_Floor.StdFlrID;
            m_Walls.Clear();
            foreach (Mdl_WallSeg wa in m_Model.m_WallSeg.Where(e => e.StdFlrID == nStd))
            {
                Mdl_Grid gd = m_Grids[wa.GridID];
                Mi_Curve cv = EccCurve(m_GridCurves[gd.ID], wa.Ecc);
                Mdl_WallSect sect = m_Model.m_WallSect.Find(e => e.ID == wa.SectID);
                Hi_WallSeg seg = new Hi_WallSeg();
                seg.ID = wa.ID;
                seg.Idx = m_Walls.Count;
                seg.SectionID = wa.SectID;
                seg.Thickness = sect == null ? 0 : sect.B;
                seg.Curve = cv;
                seg.PointJT1 = cv.EndPoint1.Copy();
                seg.PointJT2 = cv.EndPoint2.Copy();
                seg.PointC = cv.IsArc ? ((Mi_Arc)cv).EndPointC.Copy() : null;
                seg.HDiffB = wa.HDiffB;
                seg.HDiffT1 = wa.HDiff1 + m_Joints[gd.Jt1ID].HDiff;
                seg.HDiffT2 = wa.HDiff2 + m_Joints[gd.Jt2ID].HDiff;
                // A wall keeps one hole: the first along its grid.
                Mdl_WallHole hole = m_Model.m_WallHole.Where(e => e.GridID == wa.GridID && e.StdFlrID == nStd)
                    .OrderBy(e => e.Ecc).FirstOrDefault();
                Mdl_WallHoleDef def = hole == null ? null : m_Model.m_WallHoleDef.Find(e => e.ID == hole.SectID);
                if (def != null)
                {
                    seg.HasHole = true;
                    seg.HoleXLeft = hole.Ecc;
                    seg.HoleWidth = def.B;
                    seg.HoleHeight = def.H;
                    seg.HoleYBottom = hole.HDiff;
                }
                seg.bdrFloor = this;
                m_Walls.Add(seg);
            }
        }

        /// <summary>Reads the slabs.</summary>
        public void LoadSlabInfo()
        {
            int nStd = m_Floor.StdFlrID;
            m_Slabs.Clear();
            // The beams and walls that can hold up a slab edge: grid, member line, half width.
            List<Tuple<Mi_Curve, Mi_Curve, double>> supports = new List<Tuple<Mi_Curve, Mi_Curve, double>>();
            foreach (Mdl_BeamSeg bm in m_Model.m_BeamSeg.Where(e => e.StdFlrID == nStd))
            {
                Hi_BarSection sect = m_Project.FindBeamSectByID(bm.SectID);
                Mi_Curve gd = m_GridCurves[bm.GridID];
                supports.Add(Tuple.Create(gd, EccCurve(gd, bm.Ecc), sect == null ? 0 : Math.Max(sect.B, sect.U) * 0.5));
            }
            foreach (Mdl_WallSeg wa in m_Model.m_WallSeg.Where(e => e.StdFlrID == nStd))
            {
                Mdl_WallSect sect = m_Model.m_WallSect.Find(e => e.ID == wa.SectID);
                Mi_Curve gd = m_GridCurves[wa.GridID];
                supports.Add(Tuple.Create(gd, EccCurve(gd, wa.Ecc), sect == null ? 0 : sect.B * 0.5));
            }
            foreach (Mdl_Slab sl in m_Model.m_Slab.Where(e => e.StdFlrID == nStd))
            {
                // The outline is the vertex polygon when the vertices are given, else the grids.
                List<Mi_Curve> cvs = new List<Mi_Curve>();
                List<double> xs = Values(sl.VertexX);
                List<double> ys = Values(sl.VertexY);
                List<double> zs = Values(sl.VertexZ);
                for (int i = 0; i < xs.Count; i++)
                {
                    int j = (i + 1) % xs.Count;
                    cvs.Add(new Mi_Line(new Mi_XYZ(xs[i], ys[i], i < zs.Count ? zs[i] : 0),
                        new Mi_XYZ(xs[j], ys[j], j < zs.Count ? zs[j] : 0)));
                }
                if (xs.Count == 0)
                {
                    cvs = Values(sl.GridsID).ConvertAll(e => m_GridCurves[(int)e]);
                }
                Mi_Area area = new Mi_Area(cvs);
                bool bCw = area.IsClockwise();

                Hi_SlabSeg seg = new Hi_SlabSeg();
                seg.ID = sl.ID;
                seg.Thickness = sl.Thickness;
                seg.PlaoType = sl.Shape;
                seg.IsRoomHole = sl.RoomIsHole != 0;
                seg.IsSloped = zs.Count > 0 && zs.Max() - zs.Min() >= 1;
                seg.VectorNormal = Normal(area);
                seg.BoundaryPlan = area;
                seg.SlabEdgeEccs = area.Curves.ConvertAll(e => EdgeEcc(e, bCw, supports));
                seg.BoundaryPlanIn = area.Offset(seg.SlabEdgeEccs.ConvertAll(e => bCw ? -e : e));
                // cc is how far the slab lies below its lowest supporting beam or wall; a sloped
                // slab's heights are its vertices'.
                seg.EccZ = (seg.IsSloped ? 0 : SupportHeight(sl)) - sl.cc;
                // This database keeps no hole sizes: a hole record opens the whole room.
                seg.SlabHoleBoundary = m_Model.m_SlabHole.Where(e => e.SlabID == sl.ID).Select(e => area.Copy()).ToList();
                seg.bdrFloor = this;
                m_Slabs.Add(seg);
            }
        }

        public int AxisSegNum()
        {
            return m_Axises.Count;
        }

        public Hi_AxisSeg FindAxisSegByIndex(int nIdx)
        {
            return m_Axises[nIdx];
        }

        public int ColumnSegNum()
        {
            return m_Columns.Count;
        }

        public Hi_ColumnSeg FindColumnSegByIndex(int nIdx)
        {
            return m_Columns[nIdx];
        }

        public int BraceSegNum()
        {
            return m_Braces.Count;
        }

        public Hi_BraceSeg FindBraceSegByIndex(int nIdx)
        {
            return m_Braces[nIdx];
        }

        public int BeamSegNum()
        {
            return m_Beams.Count;
        }

        public Hi_BeamSeg FindBeamSegByIndex(int nIdx)
        {
            return m_Beams[nIdx];
        }

        public Hi_BeamSeg FindBeamSegByID(int nID)
        {
            return m_Beams.FirstOrDefault(e => e.ID == nID);
        }

        public int WallSegNum()
        {
            return m_Walls.Count;
        }

        public Hi_WallSeg FindWallSegByIndex(int nIdx)
        {
            return m_Walls[nIdx];
        }

        public int SlabSegNum()
        {
            return m_Slabs.Count;
        }

        public Hi_SlabSeg FindSlabSegByIndex(int nIdx)
        {
            return m_Slabs[nIdx];
        }

        public Hi_SlabSeg FindSlabSegByID(int nID)
        {
            return m_Slabs.FirstOrDefault(e => e.ID == nID);
        }

        /// <summary>The beam lying along cv (in plan, see AlongGap) nearest to it, within dTol; null if none.</summary>
        public Hi_BeamSeg FindBeamByGeo(Mi_Curve cv, double dTol)
        {
            return Nearest(m_Beams, e => AlongGap(e.Curve, cv, dTol), dTol);
        }

        /// <summary>The wall lying along cv (in plan) nearest to it, within dTol; null if none.</summary>
        public Hi_WallSeg FindWallByGeo(Mi_Curve cv, double dTol)
        {
            return Nearest(m_Walls, e => AlongGap(e.Curve, cv, dTol), dTol);
        }

        /// <summary>The column nearest in plan to the start of cv, within dTol; null if none.</summary>
        public Hi_ColumnSeg FindColumnByGeo(Mi_Curve cv, double dTol)
        {
            return Nearest(m_Columns, e => e.Point.Distance2D(cv.EndPoint1), dTol);
        }

        /// <summary>The brace whose ends lie in plan within dTol of cv's ends, either way round; null if none.</summary>
        public Hi_BraceSeg FindBraceByGeo(Mi_Curve cv, double dTol)
        {
            return Nearest(m_Braces, e => Math.Min(
                Math.Max(e.Curve.EndPoint1.Distance2D(cv.EndPoint1), e.Curve.EndPoint2.Distance2D(cv.EndPoint2)),
                Math.Max(e.Curve.EndPoint1.Distance2D(cv.EndPoint2), e.Curve.EndPoint2.Distance2D(cv.EndPoint1))), dTol);
        }

        /// <summary>
        /// The plan distance of cvSeg from cv when the two lie along each other (parallel or
        /// concentric, the middle of one within dTol of the other between its ends); otherwise
        /// double.MaxValue.
        /// </summary>
        internal static double AlongGap(Mi_Curve cvSeg, Mi_Curve cv, double dTol)
        {
            Mi_Devi devi = Mi_Devi.ModelDefault();
            if (cv.IsArc)
            {
                devi.SetA(dTol);
            }
            double d = 0;
            if (!cv.IsParallelTo(cvSeg, devi, ref d) ||
                (cv.DistanceTo(cvSeg.PointAt(0.5)) > dTol && cvSeg.DistanceTo(cv.PointAt(0.5)) > dTol))
            {
                return double.MaxValue;
            }
            return Math.Abs(d);
        }

        /// <summary>The item of the smallest gap, if within dTol; the first one on a tie.</summary>
        internal static T Nearest<T>(IEnumerable<T> items, Func<T, double> gap, double dTol) where T : class
        {
            T best = null;
            double dBest = double.MaxValue;
            foreach (T item in items)
            {
                double d = gap(item);
                if (d <= dTol && d < dBest)
                {
                    best = item;
                    dBest = d;
                }
            }
            return best;
        }

        /// <summary>
        /// cv moved by its eccentricity: to the left of the grid walked in the standard direction
        /// (left to right, or upwards), an arc outwards.
        /// </summary>
        internal static Mi_Curve EccCurve(Mi_Curve cv, double dEcc)
        {
            if (cv.IsArc)
            {
                return cv.OffsetBy(-dEcc);
            }
            return cv.OffsetBy(cv.IsLeftToRigth() ? dEcc : -dEcc);
        }

        /// <summary>The values of a list "a,b,c," (mm or ids).</summary>
        internal static List<double> Values(string strList)
        {
            return (strList ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => double.Parse(e, CultureInfo.InvariantCulture)).ToList();
        }

        private Mi_XYZ JointPt(int nID)
        {
            Mdl_Joint jt = m_Joints[nID];
            return new Mi_XYZ(jt.X, jt.Y, 0);
        }

        /// <summary>The database writes a brace end at the floor top as 1.</summary>
        private double BraceHeight(int nHDiff)
        {
            return nHDiff == 1 ? m_Floor.Height : nHDiff;
        }

        /// <summary>
        /// How far the beams and walls along edge reach into the slab from it (at least 0): the
        /// offset of a member's middle to the inside plus half its width.
        /// </summary>
        private static double EdgeEcc(Mi_Curve edge, bool bCw, List<Tuple<Mi_Curve, Mi_Curve, double>> supports)
        {
            Mi_Devi devi = Mi_Devi.ModelDefault();
            double dMax = 0;
            foreach (Tuple<Mi_Curve, Mi_Curve, double> sup in supports.Where(e => edge.IsOverlapTo(e.Item1, devi)))
            {
                double d = 0;
                double t = 0;
                edge.GetFoot(sup.Item2.PointAt(0.5), ref d, ref t);
                dMax = Math.Max(dMax, (bCw ? -d : d) + sup.Item3);
            }
            return dMax;
        }

        /// <summary>
        /// The height of the slab's supports above the floor top: on each of its grids the highest
        /// beam end (walls where the grid has no beam), the lowest of these; 0 without supports.
        /// </summary>
        private double SupportHeight(Mdl_Slab sl)
        {
            double dMin = double.MaxValue;
            foreach (double dId in Values(sl.GridsID))
            {
                Mdl_Grid gd = m_Grids[(int)dId];
                List<int[]> ends = m_Model.m_BeamSeg.Where(e => e.GridID == gd.ID).Select(e => new[] { e.HDiff1, e.HDiff2 }).ToList();
                if (ends.Count == 0)
                {
                    ends = m_Model.m_WallSeg.Where(e => e.GridID == gd.ID).Select(e => new[] { e.HDiff1, e.HDiff2 }).ToList();
                }
                if (ends.Count > 0)
                {
                    dMin = Math.Min(dMin, Math.Min(ends.Max(e => e[0]) + m_Joints[gd.Jt1ID].HDiff,
                        ends.Max(e => e[1]) + m_Joints[gd.Jt2ID].HDiff));
                }
            }
            return dMin == double.MaxValue ? 0 : dMin;
        }

        /// <summary>Unit upward normal of the plane through the outline's corners.</summary>
        private static Mi_XYZ Normal(Mi_Area area)
        {
            List<Mi_XYZ> pts = area.Curves.ConvertAll(e => e.EndPoint1);
            double nx = 0;
            double ny = 0;
            double nz = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Mi_XYZ p = pts[i];
                Mi_XYZ q = pts[(i + 1) % pts.Count];
                nx += (p.Y - q.Y) * (p.Z + q.Z);
                ny += (p.Z - q.Z) * (p.X + q.X);
                nz += (p.X - q.X) * (p.Y + q.Y);
            }
            Mi_XYZ vec = nz < 0 ? new Mi_XYZ(-nx, -ny, -nz) : new Mi_XYZ(nx, ny, nz);
            vec.Normalize();
            return vec;
        }
    }
}
