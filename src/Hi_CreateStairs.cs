using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Hi_RevitGeo;
using RevitGeo;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// Builds the stairs of the structural model: for each stair segment a stairs element from the
    /// level of its floor's bottom (msd.m_DownLev) to the next level above (kept in msd.m_UpLev),
    /// its risers of equal height, one run a flight part. The height of each landing (mm) is kept
    /// in sKey.m_StairBeamHeight by the landing's id, for the beams, columns and slabs at it.
    /// </summary>
    public class Hi_CreateStairs
    {
        public void Hi_CreatStairs(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            foreach (KeyValuePair<int, Sr_StairSeg> kv in msd.m_StairSeg)
            {
                Sr_StairSeg seg = kv.Value;
                Level btm;
                if (!msd.m_DownLev.TryGetValue(seg.nFlrID, out btm) || seg.LStPartPos == null || seg.LStPartPos.Count == 0 || seg.nRiserCount < 1)
                {
                    continue;
                }
                Level top = Hi_TLevel.FindDocumnetLevel(doc).FirstOrDefault(l => l.Elevation > btm.Elevation + Hi_TSystem.miToMMFt);
                if (top == null)
                {
                    continue;
                }
                msd.m_UpLev[seg.nFlrID] = top;
                double dRiser = (top.Elevation - btm.Elevation) / seg.nRiserCount;
                List<Sr_StairLanding> landings = seg.LStSlabPos ?? new List<Sr_StairLanding>();

                using (StairsEditScope scope = new StairsEditScope(doc, "NORRATROStairs"))
                {
                    ElementId stairsId = scope.Start(btm.Id, top.Id);
                    Transaction t = Hi_TSystem.TransStart(doc, "NORRATROTrans");
                    ((Stairs)doc.GetElement(stairsId)).DesiredRisersNumber = seg.nRiserCount;
                    foreach (Sr_StairStep step in seg.LStPartPos)
                    {
                        Mi_GeoPoint ptS = (step.pt1 + step.pt2) / 2;
                        Mi_GeoPoint ptE = (step.pt4 + step.pt3) / 2;
                        int nBefore = RisersBefore(landings, ptS);
                        double z = btm.Elevation + nBefore * dRiser;
                        Line path = Line.CreateBound(new XYZ(ptS.X() / 304.8, ptS.Y() / 304.8, z), new XYZ(ptE.X() / 304.8, ptE.Y() / 304.8, z));
                        StairsRun run = StairsRun.CreateStraightRun(doc, stairsId, path, StairsRunJustification.Center);
                        run.ActualRunWidth = step.pt1.GeoDistance2D(step.pt2) / 304.8;
                        run.TopElevation = (nBefore + step.nStairCount) * dRiser;
                        run.BaseElevation = nBefore * dRiser;
                    }
                    foreach (Sr_StairLanding landing in landings)
                    {
                        sKey.m_StairBeamHeight[landing.nGUID] = (btm.Elevation + landing.nPreStairCounts * dRiser) * 304.8;
                    }
                    Hi_TSystem.TransEnd(t);
                    scope.Commit(new Hi_StairsFailures());
                }
            }
        }

        /// <summary>
        /// The risers below a flight part that starts at ptStart: those before the landing it starts
        /// from (the landing whose outline holds the point, within 1 mm); 0 where it starts from none.
        /// </summary>
        private static int RisersBefore(List<Sr_StairLanding> landings, Mi_GeoPoint ptStart)
        {
            Mi_XYZ pt = new Mi_XYZ(ptStart.X(), ptStart.Y(), 0);
            int nMax = 0;
            foreach (Sr_StairLanding l in landings)
            {
                Mi_GeoPoint[] pts = { l.pt1, l.pt2, l.pt3, l.pt4 };
                List<Mi_Curve> cvs = new List<Mi_Curve>();
                for (int i = 0; i < 4; i++)
                {
                    cvs.Add(new Mi_Line(new Mi_XYZ(pts[i].X(), pts[i].Y(), 0), new Mi_XYZ(pts[(i + 1) % 4].X(), pts[(i + 1) % 4].Y(), 0)));
                }
                if (new Mi_Area(cvs).PtIn(pt, 1) && l.nPreStairCounts > nMax)
                {
                    nMax = l.nPreStairCounts;
                }
            }
            return nMax;
        }

        /// <summary>Lets the stairs edit end whatever warnings it raises.</summary>
        private class Hi_StairsFailures : IFailuresPreprocessor
        {
            public FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor)
            {
                return FailureProcessingResult.Continue;
            }
        }
    }
}
