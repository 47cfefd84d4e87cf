/*
 * Reads a Revit stair's geometry. Base and top levels and offsets come from instance parameters
 * looked up by name and turned into millimetres, while run and landing figures come from the
 * stair's runs and landings picked by index. Every accessor reads the model live, and nothing is
 * cached.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>
    /// A stair. Levels, offsets, height and base elevation are in millimetres; the run and landing
    /// sizes stay in feet, as Revit gives them. Runs and landings count from the bottom.
    /// </summary>
    public class Hi_RcStair
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcStair(ExternalCommandData cmdData, Stairs stairs)
        {
            m_cmdData = cmdData;
            rvtStairs = stairs;
        }

        public Stairs rvtStairs { get; private set; }

        /// <summary>
        /// The as-cast gives null when the type element is not a StairsType.
        /// </summary>
        public StairsType rvtStairsType { get { return rvtStairs.Document.GetElement(rvtStairs.GetTypeId()) as StairsType; } }

        public Hi_RcLevel BtnLevel { get { return Level("底部标高"); } }

        public Hi_RcLevel TopLevel { get { return Level("顶部标高"); } }

        public double BaseOffset { get { return Mm("底部偏移"); } }

        public double TopOffset { get { return Mm("顶部偏移"); } }

        public double BaseElevation { get { return BtnLevel.Elevation + BaseOffset; } }

        /// <summary>
        /// Example: a top level at 6000 plus a top offset of 0, less a base elevation of 3000 +
        /// 150, gives 2850.
        /// </summary>
        public double height { get { return TopLevel.Elevation + TopOffset - BaseElevation; } }

        public int GetStairRunNumber() { return rvtStairs.GetStairsRuns().Count; }

        public CurveLoop GetFirstRunPath() { return Run(0).GetStairsPath(); }

        /// <summary>
        /// The index accessors need that many runs or landings: Run(1) on a one-run stair makes
        /// ElementAt throw ArgumentOutOfRangeException.
        /// </summary>
        public CurveLoop GetSecondRunPath() { return Run(1).GetStairsPath(); }

        public double GetFirstStairRunHeight() { return Run(0).Height; }

        public double GetSecondStairRunHeight() { return Run(1).Height; }

        public double GetThirdStairRunHeight() { return Run(2).Height; }

        public double GetFirstStairRunWidth() { return Run(0).ActualRunWidth; }

        public double GetSecondStairRunWidth() { return Run(1).ActualRunWidth; }

        public int GetFirstStairRunTreadsNumber() { return Run(0).ActualTreadsNumber; }

        public int GetSecondStairRunTreadsNumber() { return Run(1).ActualTreadsNumber; }

        public double GetFirstLandingWidth() { return LandingWidth(0); }

        public double GetSecondLandingWidth() { return LandingWidth(1); }

        public double GetThirdLandingWidth() { return LandingWidth(2); }

        private StairsRun Run(int i)
        {
            return (StairsRun)rvtStairs.Document.GetElement(rvtStairs.GetStairsRuns().ElementAt(i));
        }

        /// <summary>The shorter of the first two sides of the landing's footprint.</summary>
        private double LandingWidth(int i)
        {
            StairsLanding landing = (StairsLanding)rvtStairs.Document.GetElement(rvtStairs.GetStairsLandings().ElementAt(i));
            // These are the first two curves of the footprint loop. On a rectangular landing they
            // are adjacent sides, so the shorter is the width: sides of 4 and 8 feet give 4.
            Curve[] sides = landing.GetFootprintBoundary().Take(2).ToArray();
            return Math.Min(sides[0].Length, sides[1].Length);
        }

        private Hi_RcLevel Level(string strName)
        {
            // The stair must have a parameter with exactly this name that holds a level id;
            // LookupParameter gives null otherwise.
            return new Hi_RcLevel(m_cmdData, (Level)rvtStairs.Document.GetElement(rvtStairs.LookupParameter(strName).AsElementId()));
        }

        private double Mm(string strName)
        {
            // Revit stores lengths in feet, and 304.8 converts them to millimetres.
            return rvtStairs.LookupParameter(strName).AsDouble() * 304.8;
        }
    }
}
