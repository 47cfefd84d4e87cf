using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>A wall type; Thick is its width in whole millimetres.</summary>
    public class Hi_RcWallType
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcWallType(ExternalCommandData cmdData, WallType wallType)
        {
            m_cmdData = cmdData;
            this.wallType = wallType;
        }

        public WallType wallType { get; private set; }

        public string Name { get { return wallType.Name; } }

        public int Thick { get { return (int)System.Math.Round(wallType.Width * 304.8); } }
    }
}
