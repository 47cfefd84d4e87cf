using System.Collections.Generic;
using System.Linq;
using RevitGeo;

namespace RevitData
{
    /// <summary>
    /// The construction-drawing data of one floor: beams (labels → continuous beams → spans) and
    /// walls (wall body, wall beam and edge member labels with their pieces, and the columns
    /// standing in walls). Labels are grouped by name, in the order met.
    /// </summary>
    public class Hi_LoadFlrRcData
    {
        private Hi_LoadRcData m_RcData;
        private int m_nIdx;
        private List<Hi_RcCntBeam> m_CntBeams = new List<Hi_RcCntBeam>();
        private List<Hi_RcWallBody> m_WallBodys = new List<Hi_RcWallBody>();
        private List<Hi_RcWallBeam> m_WallBeams = new List<Hi_RcWallBeam>();
        private List<Hi_RcEdgeM> m_EdgeMs = new List<Hi_RcEdgeM>();
        private List<Hi_RcCntCol> m_BKZs = new List<Hi_RcCntCol>();

        internal Hi_LoadFlrRcData(Hi_LoadRcData rcData, int nIdx)
        {
            m_RcData = rcData;
            m_nIdx = nIdx;
        }

        /// <summary>Reads every member of the floor's model and returns the floor.</summary>
        public Hi_BuildFloor LoadFloorInfo()
        {
            Hi_BuildFloor flr = m_RcData.Project.FindBuildFloorByIdx(m_nIdx);
            flr.LoadModelInfo();
            return flr;
        }

        /// <summary>
        /// Reads the beam spans whose model segments are found; bLoadFloor reads the floor's model
        /// first (LoadFloorInfo), which the spans' segments come from.
        /// </summary>
        public void LoadRcBeamData(bool bLoadFloor)
        {
            Hi_BuildFloor flr = m_RcData.Project.FindBuildFloorByIdx(m_nIdx);
            if (bLoadFloor)
            {
                LoadFloorInfo();
            }
            m_CntBeams.Clear();
            foreach (IGrouping<string, RcBeam_SPAN> label in m_RcData.ReadRc(1, 2).m_BeamSpan
                .Where(e => e.FloorNo == m_nIdx + 1).GroupBy(e => e.Name))
            {
                Hi_RcCntBeam rcCntBeam = new Hi_RcCntBeam();
                foreach (IGrouping<int, RcBeam_SPAN> rows in label.GroupBy(e => e.CntBeamID))
                {
                    Hi_CntBeam cntBeam = new Hi_CntBeam();
                    foreach (RcBeam_SPAN row in rows.OrderBy(e => e.SpanNo))
                    {
                        List<Hi_BeamSeg> segs = Hi_BuildFloor.Values(row.BeamSegIDs)
                            .Select(e => flr.FindBeamSegByID((int)e)).Where(e => e != null).ToList();
                        if (segs.Count > 0)
                        {
                            cntBeam.Spans.Add(new Hi_BeamSpan(row, cntBeam, segs));
                        }
                    }
                    rcCntBeam.CntBeams[rows.Key] = cntBeam;
                }
                m_CntBeams.Add(rcCntBeam);
            }
        }

        /// <summary>Reads the wall bodies, wall beams, edge members and the columns standing in walls.</summary>
        public void LoadRcWallData()
        {
            Hi_DbCstRcData data = m_RcData.ReadRc(2, 3, 4, 5);
            m_WallBodys = data.m_WallBody.Where(e => e.FloorNo == m_nIdx + 1).GroupBy(e => e.Name)
                .Select((e, i) => new Hi_RcWallBody(e, i)).ToList();
            m_WallBeams = data.m_WallBeam.Where(e => e.FloorNo == m_nIdx + 1).GroupBy(e => e.Name)
                .Select((e, i) => new Hi_RcWallBeam(e, i)).ToList();
            m_EdgeMs = data.m_EdgeM.Where(e => e.FloorNo == m_nIdx + 1).GroupBy(e => e.Name)
                .Select((e, i) => new Hi_RcEdgeM(e, i)).ToList();
            m_BKZs = m_RcData.ColSpans(m_nIdx + 1).Where(e => e.IsBKZ()).GroupBy(e => e.Name())
                .Select(e => new Hi_RcCntCol(e)).ToList();
        }

        public int NumRcCntBeam()
        {
            return m_CntBeams.Count;
        }

        public Hi_RcCntBeam ReturnRcCntBeam(int nIdx)
        {
            return m_CntBeams[nIdx];
        }

        public int NumRcWallBodyNum()
        {
            return m_WallBodys.Count;
        }

        public Hi_RcWallBody ReturnRcWallBody(int nIdx)
        {
            return m_WallBodys[nIdx];
        }

        public int NumRcWallBeamNum()
        {
            return m_WallBeams.Count;
        }

        public Hi_RcWallBeam ReturnRcWallBeam(int nIdx)
        {
            return m_WallBeams[nIdx];
        }

        public int NumRcCntEdgeM()
        {
            return m_EdgeMs.Count;
        }

        public Hi_RcEdgeM ReturnRcCntEdgeM(int nIdx)
        {
            return m_EdgeMs[nIdx];
        }

        public int NumRcBKZNum()
        {
            return m_BKZs.Count;
        }

        public Hi_RcCntCol ReturnRcBKZ(int nIdx)
        {
            return m_BKZs[nIdx];
        }

        /// <summary>The span of the beam segment lying along cv nearest to it (see Hi_BuildFloor.AlongGap); null if none.</summary>
        public Hi_BeamSpan FindBeamSpanBySegGeo(Mi_Curve cv)
        {
            return Hi_BuildFloor.Nearest(m_CntBeams.SelectMany(e => e.CntBeams.Values).SelectMany(e => e.Spans),
                e => e.BeamSegs().Min(s => Hi_BuildFloor.AlongGap(s.Curve, cv, Hi_LoadRcData.RcTol)), Hi_LoadRcData.RcTol);
        }

        /// <summary>The wall body piece with a curve lying along cv nearest to it; null if none.</summary>
        public Hi_WallBody FindWallbodyByGeo(Mi_Curve cv)
        {
            return Hi_BuildFloor.Nearest(m_WallBodys.SelectMany(e => e.WallBody()),
                e => e.PolyCurve().Curves.Min(c => Hi_BuildFloor.AlongGap(c, cv, Hi_LoadRcData.RcTol)), Hi_LoadRcData.RcTol);
        }

        /// <summary>The wall beam piece lying along cv nearest to it; null if none.</summary>
        public Hi_WallBeam FindWallbeamByGeo(Mi_Curve cv)
        {
            return Hi_BuildFloor.Nearest(m_WallBeams.SelectMany(e => e.WallBeam()),
                e => Hi_BuildFloor.AlongGap(e.Curve(), cv, Hi_LoadRcData.RcTol), Hi_LoadRcData.RcTol);
        }

        /// <summary>The first edge member whose outline holds pt (in plan, within RcTol); null if none.</summary>
        public Hi_CntEdgeM FindEdgeMemberByGeo(Mi_XYZ pt)
        {
            return m_EdgeMs.SelectMany(e => e.CntEdgeM()).FirstOrDefault(e => e.BoundaryPlan().PtIn(pt, Hi_LoadRcData.RcTol));
        }

        /// <summary>The span of a column standing in a wall nearest in plan to pt, within RcTol; null if none.</summary>
        public Hi_ColSpan FindBKZBySegGeo(Mi_XYZ pt)
        {
            IEnumerable<Hi_ColSpan> spans = m_BKZs.SelectMany(e => e.CntColIDs().Select(e.CntColByID))
                .SelectMany(e => Enumerable.Range(0, e.NumSpan()).Select(e.ColSpanAt));
            return Hi_BuildFloor.Nearest(spans, e => e.BasePoint().Distance2D(pt), Hi_LoadRcData.RcTol);
        }

        /// <summary>The lines through the vertices of the lists "a,b," (mm), closed back to the first with bClosed.</summary>
        internal static List<Mi_Curve> Polyline(string strX, string strY, bool bClosed)
        {
            List<double> xs = Hi_BuildFloor.Values(strX);
            List<double> ys = Hi_BuildFloor.Values(strY);
            List<Mi_Curve> cvs = new List<Mi_Curve>();
            for (int i = 0; i + 1 < xs.Count || (bClosed && i < xs.Count); i++)
            {
                int j = (i + 1) % xs.Count;
                cvs.Add(new Mi_Line(new Mi_XYZ(xs[i], ys[i]), new Mi_XYZ(xs[j], ys[j])));
            }
            return cvs;
        }
    }
}
