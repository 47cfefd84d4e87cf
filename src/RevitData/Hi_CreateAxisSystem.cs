using System;
using System.Collections.Generic;
using System.Linq;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// Builds the axes, grids and joints of one standard storey from plan curves and points (mm).
    /// Curves on one line or circle that touch or overlap become one axis, running in the standard
    /// direction (left to right, upwards, arcs counter-clockwise). The joints are the crossings of
    /// the axes, the added points and the axis ends, rounded to whole millimetres; a point within
    /// the tolerance of a joint already made is that joint. Each axis is cut into grids at the joints
    /// within the tolerance of it. An arc axis stores minus the id of a joint at its centre in Jt1ID.
    /// </summary>
    public class Hi_CreateAxisSystem
    {
        private static int s_nLastID;

        private int m_nStdFlrID;
        private double m_dTol;
        private List<Mi_Curve> m_curves = new List<Mi_Curve>();
        private List<Mi_XYZ> m_points = new List<Mi_XYZ>();
        private List<Mdl_Axis> m_axis = new List<Mdl_Axis>();
        private List<Mdl_Grid> m_grid = new List<Mdl_Grid>();
        private List<Mdl_Joint> m_joint = new List<Mdl_Joint>();

        public Hi_CreateAxisSystem(int nStdFlrID, double dTol = 10.0)
        {
            m_nStdFlrID = nStdFlrID;
            m_dTol = dTol;
        }

        /// <summary>A new record id, unique among all the records made in this run.</summary>
        public static int GetNewID()
        {
            return ++s_nLastID;
        }

        /// <summary>Takes plan copies of the curves; curves no longer than the tolerance are left out.</summary>
        public void AddCurves(List<Mi_Curve> curves)
        {
            foreach (Mi_Curve cv in curves)
            {
                Mi_Curve copy = cv.Copy();
                copy.ZtoZore();
                if (copy.Length() > m_dTol)
                {
                    m_curves.Add(copy);
                }
            }
        }

        public void AddPoints(List<Mi_XYZ> points)
        {
            m_points.AddRange(points.Select(p => new Mi_XYZ(p.X, p.Y, 0)));
        }

        public void CreateAxisData()
        {
            List<Mi_Curve> axes = MergeCurves();

            List<Mi_XYZ> pts = new List<Mi_XYZ>();
            Mi_Devi devi = new Mi_Devi(m_dTol, Mi_Devi.ModelDefault().A);
            for (int i = 0; i < axes.Count; i++)
            {
                for (int j = i + 1; j < axes.Count; j++)
                {
                    Mi_XYZ pt1 = null;
                    Mi_XYZ pt2 = null;
                    int n = axes[i].IntersectWithCurve(axes[j], devi, 0, ref pt1, ref pt2);
                    foreach (Mi_XYZ pt in new[] { pt1, pt2 }.Take(n))
                    {
                        if (axes[i].DistanceTo(pt) <= m_dTol && axes[j].DistanceTo(pt) <= m_dTol)
                        {
                            pts.Add(pt);
                        }
                    }
                }
            }
            pts.AddRange(m_points);
            foreach (Mi_Curve ax in axes)
            {
                pts.Add(ax.EndPoint1);
                pts.Add(ax.EndPoint2);
            }
            foreach (Mi_XYZ pt in pts)
            {
                JointAt(pt);
            }

            foreach (Mi_Curve ax in axes)
            {
                // The joints on the axis in order along it.
                List<Mdl_Joint> on = m_joint.Select(jt => new { jt, pt = new Mi_XYZ(jt.X, jt.Y) })
                    .Where(e => ax.DistanceTo(e.pt) <= m_dTol)
                    .Select(e => { double t = 0; ax.PtOn(e.pt, devi, ref t); return new { e.jt, t }; })
                    .OrderBy(e => e.t).Select(e => e.jt).ToList();
                if (on.Count < 2)
                {
                    continue;
                }
                Mdl_Axis axis = new Mdl_Axis();
                axis.ID = GetNewID();
                axis.No = m_axis.Count + 1;
                axis.StdFlrID = m_nStdFlrID;
                axis.Name = "";
                axis.Jt1ID = ax.IsArc ? -JointAt(((Mi_Arc)ax).EndPointC).ID : on[0].ID;
                axis.Jt2ID = on[on.Count - 1].ID;
                m_axis.Add(axis);

                for (int k = 0; k + 1 < on.Count; k++)
                {
                    Mdl_Grid gd = new Mdl_Grid();
                    gd.ID = GetNewID();
                    gd.No = m_grid.Count + 1;
                    gd.Jt1ID = on[k].ID;
                    gd.Jt2ID = on[k + 1].ID;
                    gd.StdFlrID = m_nStdFlrID;
                    gd.AxisID = axis.ID;
                    m_grid.Add(gd);
                }
            }
        }

        public List<Mdl_Axis> GetAxis()
        {
            return m_axis;
        }

        public List<Mdl_Grid> GetGrid()
        {
            return m_grid;
        }

        public List<Mdl_Joint> GetJoint()
        {
            return m_joint;
        }

        /// <summary>The curves in the standard direction, those on one line or circle that meet joined.</summary>
        private List<Mi_Curve> MergeCurves()
        {
            Mi_Devi devi = new Mi_Devi(1.0, Mi_Devi.ModelDefault().A);
            List<Mi_Curve> axes = new List<Mi_Curve>();
            foreach (Mi_Curve cv in m_curves)
            {
                Mi_Curve cur = cv.Copy();
                cur.AdjustTerminal(true);
                // A curve that joins an axis may now reach another one: take that axis in and go on.
                int i;
                while ((i = axes.FindIndex(ax => cur.Connect3D(ax, devi, true))) >= 0)
                {
                    axes.RemoveAt(i);
                }
                axes.Add(cur);
            }
            return axes;
        }

        /// <summary>The joint within the tolerance of pt, or a new one at pt rounded to whole millimetres.</summary>
        private Mdl_Joint JointAt(Mi_XYZ pt)
        {
            Mi_XYZ ptR = new Mi_XYZ(Math.Round(pt.X), Math.Round(pt.Y));
            Mdl_Joint jt = m_joint.Find(e => new Mi_XYZ(e.X, e.Y).Distance2D(ptR) <= m_dTol);
            if (jt == null)
            {
                jt = new Mdl_Joint();
                jt.ID = GetNewID();
                jt.No = m_joint.Count + 1;
                jt.StdFlrID = m_nStdFlrID;
                jt.X = (float)ptR.X;
                jt.Y = (float)ptR.Y;
                m_joint.Add(jt);
            }
            return jt;
        }
    }
}
