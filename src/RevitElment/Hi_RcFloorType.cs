using System.Linq;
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

        /// <summary>The floor type of that name, made from the template where there is none, with one structural layer nThick (mm) wide.</summary>
        public Hi_RcFloorType(ExternalCommandData cmdData, Hi_RcFloorType template, string strName, int nThick)
        {
            m_cmdData = cmdData;
            Document doc = template.floorType.Document;
            floorType = new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().FirstOrDefault(t => t.Name == strName)
                ?? (FloorType)template.floorType.Duplicate(strName);
            floorType.SetCompoundStructure(Hi_RcWallType.Layer(template.floorType.GetCompoundStructure(), nThick));
        }

        public FloorType floorType { get; private set; }

        public string Name { get { return floorType.Name; } }

        public bool IsFoundationSlab { get { return floorType.IsFoundationSlab; } }

        /// <summary>True for a type of a single layer.</summary>
        public bool IsOneLayer
        {
            get
            {
                CompoundStructure cs = floorType.GetCompoundStructure();
                return cs != null && cs.LayerCount == 1;
            }
        }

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
