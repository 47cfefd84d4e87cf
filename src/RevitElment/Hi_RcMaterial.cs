/*
 * Finds or creates a Revit material by name and exposes its colour for reading and writing.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>A material of the model.</summary>
    public class Hi_RcMaterial
    {
        private ExternalCommandData m_cmdData;

        /// <summary>The material of that name, made where there is none.</summary>
        public Hi_RcMaterial(ExternalCommandData cmdData, string strName)
        {
            m_cmdData = cmdData;
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            // Names must match exactly, case included; the first match the collector yields wins,
            // and Material.Create, which needs an open transaction, runs only when none matches.
            material = new FilteredElementCollector(doc).OfClass(typeof(Material)).Cast<Material>().FirstOrDefault(m => m.Name == strName)
                ?? (Material)doc.GetElement(Material.Create(doc, strName));
        }

        public Material material { get; private set; }

        public Color Color
        {
            get { return material.Color; }
            set { material.Color = value; }
        }
    }
}
