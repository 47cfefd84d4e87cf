using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>A floor type; Thick is the width of its layers in whole millimetres.</summary>
    public class Hi_RcFloorType
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcFloorType(ExternalCommandData cmdData, FloorType floorType)
        {
            m_cmdData = cmdData;
            this.floorType = floorType;
        }

        public FloorType floorType { get; private set; }

        public string Name { get { return floorType.Name; } }

        public bool IsFoundationSlab { get { return floorType.IsFoundationSlab; } }

        public int Thick
        {
            get
            {
                CompoundStructure cs = floorType.GetCompoundStructure();
                return cs == null ? 0 : (int)System.Math.Round(cs.GetWidth() * 304.8);
            }
        }
    }
}
