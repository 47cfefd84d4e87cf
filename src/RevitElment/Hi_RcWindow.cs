/*
 * Wraps a family instance hosted in a wall, giving its symbol, host, placement point and level as
 * this program's types, and its sill height in millimetres.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitGeo;
using RevitTool;

namespace RevitElment
{
    /// <summary>A 窗 in a wall, in millimetres.</summary>
    public class Hi_RcWindow
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcWindow(ExternalCommandData cmdData, FamilyInstance instance)
        {
            m_cmdData = cmdData;
            Instance = instance;
        }

        public FamilyInstance Instance { get; private set; }

        public Hi_RcFamilySymbol Symbol { get { return new Hi_RcFamilySymbol(m_cmdData, Instance.Symbol); } }

        /// <summary>
        /// The host must be a Wall; any other host makes the cast throw InvalidCastException.
        /// </summary>
        public Hi_RcWall Host { get { return new Hi_RcWall(m_cmdData, (Wall)Instance.Host); } }

        public Mi_XYZ Point { get { return ((LocationPoint)Instance.Location).Point.TransPt(); } }

        public Hi_RcLevel Level { get { return new Hi_RcLevel(m_cmdData, (Level)Instance.Document.GetElement(Instance.LevelId)); } }

        /// <summary>The sill height above the level.</summary>
        public double BtnOffset
        {
            // Reads and writes the instance's sill-height parameter through the shared
            // feet-to-millimetre helpers.
            get { return Hi_RcLevel.Mm(Instance, BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM); }
            set { Hi_RcLevel.SetMm(Instance, BuiltInParameter.INSTANCE_SILL_HEIGHT_PARAM, value); }
        }
    }
}
