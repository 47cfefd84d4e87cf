using System;
using System.Collections.Generic;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// One span of a continuous beam in the construction drawings: its model beam segments and its
    /// label texts.
    /// </summary>
    public class Hi_BeamSpan
    {
        private RcBeam_SPAN m_Row;
        private List<Hi_BeamSeg> m_Segs;

        internal Hi_BeamSpan(RcBeam_SPAN row, Hi_CntBeam cntBeam, List<Hi_BeamSeg> segs)
        {
            m_Row = row;
            CntBeam = cntBeam;
            m_Segs = segs;
        }

        /// <summary>The continuous beam the span belongs to.</summary>
        public Hi_CntBeam CntBeam { get; private set; }

        public List<int> BeamSegIDs()
        {
            return m_Segs.ConvertAll(e => e.ID);
        }

        public List<Hi_BeamSeg> BeamSegs()
        {
            return m_Segs;
        }

        /// <summary>Whether the segments join into one line or arc.</summary>
        public bool IsUnitCurve()
        {
            Mi_Curve cv;
            return Join(out cv);
        }

        /// <summary>
        /// The segments joined (as far as they join), its ends at their elevations (mm); with
        /// bIndent cut back at each end to the face of the column standing there.
        /// </summary>
        public Mi_Curve Curve(bool bIndent)
        {
            Mi_Curve cv;
            Join(out cv);
            cv.EndPoint1.SetZ(EndLevel(cv.EndPoint1));
            cv.EndPoint2.SetZ(EndLevel(cv.EndPoint2));
            if (bIndent)
            {
                double dLen = cv.Length();
                double dAng = cv.DirectionAt(1);
                cv = cv.PartOf(CutBack(cv.EndPoint1, cv.DirectionAt(0)) / dLen, 1 - CutBack(cv.EndPoint2, dAng + Math.PI) / dLen);
            }
            return cv;
        }

        /// <summary>The label text of en; "" for a value outside the list.</summary>
        public string FormatLabelModify(ENUM_RCBEAMLABEL en)
        {
            string[] texts = { m_Row.BottomBar, m_Row.LeftBar, m_Row.RightBar, m_Row.TopBar, m_Row.HoopBar,
                m_Row.WaistBar, m_Row.TieBar, m_Row.Section, m_Row.HDiff, m_Row.Name };
            int n = (int)en;
            return n >= 0 && n < texts.Length ? texts[n] ?? "" : "";
        }

        private bool Join(out Mi_Curve cv)
        {
            cv = m_Segs[0].Curve.Copy();
            cv.ZtoZore();
            bool bJoined = true;
            for (int i = 1; i < m_Segs.Count; i++)
            {
                Mi_Curve cvNext = m_Segs[i].Curve.Copy();
                cvNext.ZtoZore();
                bJoined = bJoined && cv.Connect3D(cvNext, Mi_Devi.ModelDefault());
            }
            return bJoined;
        }

        /// <summary>The elevation of the segment end nearest pt: the floor top plus that end's height.</summary>
        private double EndLevel(Mi_XYZ pt)
        {
            double dBest = double.MaxValue;
            double dHeight = 0;
            foreach (Hi_BeamSeg seg in m_Segs)
            {
                if (seg.Curve.EndPoint1.Distance2D(pt) < dBest)
                {
                    dBest = seg.Curve.EndPoint1.Distance2D(pt);
                    dHeight = seg.Hiddf1;
                }
                if (seg.Curve.EndPoint2.Distance2D(pt) < dBest)
                {
                    dBest = seg.Curve.EndPoint2.Distance2D(pt);
                    dHeight = seg.Hiddf2;
                }
            }
            return m_Segs[0].bdrFloor.FloorInfo().LevelTop + dHeight;
        }

        /// <summary>
        /// How far from pt, going at plan angle dAng, the beam leaves the section of a column that
        /// holds pt (0 when none does).
        /// </summary>
        private double CutBack(Mi_XYZ pt, double dAng)
        {
            Hi_BuildFloor flr = m_Segs[0].bdrFloor;
            double dMax = 0;
            for (int i = 0; i < flr.ColumnSegNum(); i++)
            {
                Hi_ColumnSeg col = flr.FindColumnSegByIndex(i);
                Hi_BarSection sect = flr.Project.FindColumnSectByID(col.SectionID);
                if (sect == null)
                {
                    continue;
                }
                // In the column's axes: the point (x, y), the direction (dx, dy), half sizes (a, b).
                double c = Math.Cos(col.Rotation);
                double s = Math.Sin(col.Rotation);
                double x = (pt.X - col.Point.X) * c + (pt.Y - col.Point.Y) * s;
                double y = -(pt.X - col.Point.X) * s + (pt.Y - col.Point.Y) * c;
                double dx = Math.Cos(dAng - col.Rotation);
                double dy = Math.Sin(dAng - col.Rotation);
                double a = sect.B * 0.5;
                double b = (sect.H > 0 ? sect.H : sect.B) * 0.5;
                if (Math.Abs(x) > a || Math.Abs(y) > b)
                {
                    continue;
                }
                double tx = Math.Abs(dx) < 1e-9 ? double.MaxValue : ((dx > 0 ? a : -a) - x) / dx;
                double ty = Math.Abs(dy) < 1e-9 ? double.MaxValue : ((dy > 0 ? b : -b) - y) / dy;
                dMax = Math.Max(dMax, Math.Min(tx, ty));
            }
            return dMax;
        }
    }
}
