using System.Linq;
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

        /// <summary>The wall type of that name, made from the template where there is none, with one structural layer nThick (mm) wide.</summary>
        public Hi_RcWallType(ExternalCommandData cmdData, Hi_RcWallType template, string strName, int nThick)
        {
            m_cmdData = cmdData;
            Document doc = template.wallType.Document;
            wallType = new FilteredElementCollector(doc).OfClass(typeof(WallType)).Cast<WallType>().FirstOrDefault(t => t.Name == strName)
                ?? (WallType)template.wallType.Duplicate(strName);
            wallType.SetCompoundStructure(Layer(template.wallType.GetCompoundStructure(), nThick));
        }

        public WallType wallType { get; private set; }

        public string Name { get { return wallType.Name; } }

        public int Thick { get { return (int)System.Math.Round(wallType.Width * 304.8); } }

        /// <summary>One structural layer nThick (mm) wide of the template's first layer's material.</summary>
        internal static CompoundStructure Layer(CompoundStructure template, int nThick)
        {
            ElementId mat = template == null || template.LayerCount == 0 ? ElementId.InvalidElementId : template.GetMaterialId(0);
            return CompoundStructure.CreateSimpleCompoundStructure(new[] { new CompoundStructureLayer(nThick / 304.8, MaterialFunctionAssignment.Structure, mat) });
        }
    }
}
