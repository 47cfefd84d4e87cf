using System;
using System.Collections.Generic;

namespace RevitGeo
{
    /// <summary>
    /// Functions over groups of curves and points.
    /// </summary>
    public static class Mi_GeoFun
    {
        /// <summary>
        /// Crossings of every pair of non-parallel curves, without repeats. bExtend takes the
        /// curves as extended; otherwise a crossing must lie on both curves.
        /// </summary>
        public static List<Mi_XYZ> CalcIntersectPt(List<Mi_Curve> curves, bool bExtend)
        {
            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            foreach (List<Mi_XYZ> lst in CalcIntersectPtExt(curves, bExtend))
            {
                pts.AddRange(lst);
            }
            return FilterSamePoint(pts);
        }

        /// <summary>For each curve, in list order, its crossings with the other curves.</summary>
        public static List<List<Mi_XYZ>> CalcIntersectPtExt(List<Mi_Curve> curves, bool bExtend)
        {
            Mi_Devi devi = Mi_Devi.ModelDefault();
            List<List<Mi_XYZ>> res = new List<List<Mi_XYZ>>();
            for (int i = 0; i < curves.Count; i++)
            {
                List<Mi_XYZ> pts = new List<Mi_XYZ>();
                for (int j = 0; j < curves.Count; j++)
                {
                    if (j == i || curves[i].IsParallelTo(curves[j], devi))
                    {
                        continue;
                    }
                    Mi_XYZ pt1 = null;
                    Mi_XYZ pt2 = null;
                    int n = curves[i].IntersectWithCurve(curves[j], devi, bExtend ? 0 : 1, ref pt1, ref pt2);
                    if (n > 0)
                    {
                        pts.Add(pt1);
                    }
                    if (n > 1)
                    {
                        pts.Add(pt2);
                    }
                }
                res.Add(FilterSamePoint(pts));
            }
            return res;
        }

        /// <summary>The points in order, leaving out any within 1 mm in plan of one already kept.</summary>
        public static List<Mi_XYZ> FilterSamePoint(List<Mi_XYZ> pts)
        {
            double dTol = Mi_Devi.Default().D;
            List<Mi_XYZ> res = new List<Mi_XYZ>();
            foreach (Mi_XYZ pt in pts)
            {
                if (!res.Exists(e => e.Distance2D(pt) <= dTol))
                {
                    res.Add(pt);
                }
            }
            return res;
        }

        /// <summary>
        /// Finds where the curves cross (extended up to dTol past their ends), adds those points
        /// to pts unless one lies within dTol already, and splits the curves there; a crossing
        /// within dTol of a curve end does not split that curve.
        /// </summary>
        public static void DividGridByLnPt(ref List<Mi_XYZ> pts, ref List<Mi_Curve> curves, double dTol)
        {
            Mi_Devi devi = new Mi_Devi(dTol, Mi_Devi.ModelDefault().A);
            List<List<double>> cuts = new List<List<double>>();
            foreach (Mi_Curve cv in curves)
            {
                cuts.Add(new List<double> { 0, 1 });
            }
            for (int i = 0; i < curves.Count; i++)
            {
                for (int j = i + 1; j < curves.Count; j++)
                {
                    if (curves[i].IsParallelTo(curves[j], devi))
                    {
                        continue;
                    }
                    Mi_XYZ pt1 = null;
                    Mi_XYZ pt2 = null;
                    int n = curves[i].IntersectWithCurve(curves[j], devi, 0, ref pt1, ref pt2);
                    foreach (Mi_XYZ pt in n > 1 ? new[] { pt1, pt2 } : n == 1 ? new[] { pt1 } : new Mi_XYZ[0])
                    {
                        if (curves[i].DistanceTo(pt) > dTol || curves[j].DistanceTo(pt) > dTol)
                        {
                            continue;
                        }
                        if (!pts.Exists(e => e.Distance2D(pt) <= dTol))
                        {
                            pts.Add(pt);
                        }
                        double u;
                        cuts[i].Add(curves[i].Param(pt, out u));
                        cuts[j].Add(curves[j].Param(pt, out u));
                    }
                }
            }
            List<Mi_Curve> res = new List<Mi_Curve>();
            for (int i = 0; i < curves.Count; i++)
            {
                double dLen = curves[i].Length();
                List<double> ts = cuts[i].FindAll(t => t == 0 || t == 1 || (t * dLen > dTol && (1 - t) * dLen > dTol));
                ts.Sort();
                for (int k = 0; k + 1 < ts.Count; k++)
                {
                    if ((ts[k + 1] - ts[k]) * dLen > 1e-6)
                    {
                        res.Add(curves[i].PartOf(ts[k], ts[k + 1]));
                    }
                }
            }
            curves = res;
        }

        /// <summary>
        /// Builds closed areas from curves that meet end to end or at points on one another
        /// (joined within 1 mm; duplicate pieces and loose ends are left out). nType 1 gives
        /// each smallest enclosed region, counter-clockwise; any other value gives the outer
        /// outline of each connected group, counter-clockwise. For each area, indexs holds the
        /// 1-based positions in curves of its edges, in the order of the area's curves.
        /// </summary>
        public static void FormCloseAreaOutline(int nType, List<Mi_Curve> curves, ref List<Mi_Area> areas, ref List<List<int>> indexs)
        {
            Mi_Devi devi = Mi_Devi.Default();
            double dTol = devi.D;
            List<Mi_XYZ> verts = new List<Mi_XYZ>();
            foreach (Mi_Curve cv in curves)
            {
                VertexAt(verts, cv.EndPoint1, dTol);
                VertexAt(verts, cv.EndPoint2, dTol);
            }

            // Edges: the curves split at vertices lying on them.
            List<Mi_Curve> edges = new List<Mi_Curve>();
            List<int> owner = new List<int>();
            List<int> vFrom = new List<int>();
            List<int> vTo = new List<int>();
            for (int i = 0; i < curves.Count; i++)
            {
                Mi_Curve cv = curves[i];
                double dLen = cv.Length();
                if (dLen <= dTol)
                {
                    continue;
                }
                List<double> ts = new List<double> { 0, 1 };
                foreach (Mi_XYZ v in verts)
                {
                    double t = 0;
                    if (cv.PtOn(v, devi, ref t) && t * dLen > dTol && (1 - t) * dLen > dTol)
                    {
                        ts.Add(t);
                    }
                }
                ts.Sort();
                for (int k = 0; k + 1 < ts.Count; k++)
                {
                    Mi_Curve piece = cv.PartOf(ts[k], ts[k + 1]);
                    int a = VertexAt(verts, piece.EndPoint1, dTol);
                    int b = VertexAt(verts, piece.EndPoint2, dTol);
                    if (a == b)
                    {
                        // A closed circle is an area by itself.
                        if (piece.IsArc)
                        {
                            areas.Add(new Mi_Area(new List<Mi_Curve> { piece }));
                            indexs.Add(new List<int> { i + 1 });
                        }
                        continue;
                    }
                    Mi_XYZ ptMid = piece.Eval(0.5);
                    bool bSame = false;
                    for (int e = 0; e < edges.Count && !bSame; e++)
                    {
                        bSame = ((vFrom[e] == a && vTo[e] == b) || (vFrom[e] == b && vTo[e] == a)) &&
                            edges[e].Eval(0.5).Distance2D(ptMid) <= dTol;
                    }
                    if (!bSame)
                    {
                        edges.Add(piece);
                        owner.Add(i + 1);
                        vFrom.Add(a);
                        vTo.Add(b);
                    }
                }
            }

            // Loose ends cannot bound an area.
            bool[] dead = new bool[edges.Count];
            bool bChange = true;
            while (bChange)
            {
                bChange = false;
                int[] deg = new int[verts.Count];
                for (int e = 0; e < edges.Count; e++)
                {
                    if (!dead[e])
                    {
                        deg[vFrom[e]]++;
                        deg[vTo[e]]++;
                    }
                }
                for (int e = 0; e < edges.Count; e++)
                {
                    if (!dead[e] && (deg[vFrom[e]] == 1 || deg[vTo[e]] == 1))
                    {
                        dead[e] = true;
                        bChange = true;
                    }
                }
            }

            // Half edge h runs along edge h/2, forwards when h is even. Around each vertex the
            // leaving half edges are sorted by direction; walking on with the next one clockwise
            // keeps the region on the left, so regions come out counter-clockwise and the outer
            // outline of each group clockwise.
            List<List<int>> around = new List<List<int>>();
            foreach (Mi_XYZ v in verts)
            {
                around.Add(new List<int>());
            }
            double[] dirs = new double[edges.Count * 2];
            for (int e = 0; e < edges.Count; e++)
            {
                if (dead[e])
                {
                    continue;
                }
                dirs[2 * e] = edges[e].DirectionAt(0);
                Mi_Angle ang = new Mi_Angle(edges[e].DirectionAt(1) + Math.PI);
                ang.UniAngle1();
                dirs[2 * e + 1] = ang;
                around[vFrom[e]].Add(2 * e);
                around[vTo[e]].Add(2 * e + 1);
            }
            foreach (List<int> lst in around)
            {
                lst.Sort((h1, h2) => dirs[h1].CompareTo(dirs[h2]));
            }
            bool[] used = new bool[edges.Count * 2];
            for (int h0 = 0; h0 < edges.Count * 2; h0++)
            {
                if (dead[h0 / 2] || used[h0])
                {
                    continue;
                }
                List<Mi_Curve> loop = new List<Mi_Curve>();
                List<int> idx = new List<int>();
                int h = h0;
                do
                {
                    used[h] = true;
                    Mi_Curve cv = edges[h / 2].Copy();
                    if (h % 2 == 1)
                    {
                        cv.Reverse();
                    }
                    loop.Add(cv);
                    idx.Add(owner[h / 2]);
                    List<int> lst = around[h % 2 == 0 ? vTo[h / 2] : vFrom[h / 2]];
                    int k = lst.IndexOf(h ^ 1);
                    h = lst[(k + lst.Count - 1) % lst.Count];
                }
                while (h != h0);

                Mi_Area area = new Mi_Area(loop);
                bool bCw = area.IsClockwise();
                if (nType == 1 && !bCw)
                {
                    areas.Add(area);
                    indexs.Add(idx);
                }
                else if (nType != 1 && bCw)
                {
                    loop.Reverse();
                    idx.Reverse();
                    foreach (Mi_Curve cv in loop)
                    {
                        cv.Reverse();
                    }
                    areas.Add(new Mi_Area(loop));
                    indexs.Add(idx);
                }
            }
        }

        private static int VertexAt(List<Mi_XYZ> verts, Mi_XYZ pt, double dTol)
        {
            int i = verts.FindIndex(e => e.Distance2D(pt) <= dTol);
            if (i < 0)
            {
                verts.Add(pt.Copy());
                i = verts.Count - 1;
            }
            return i;
        }
    }
}
