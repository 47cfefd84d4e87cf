using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>A loadable family of the document.</summary>
    public class Hi_RcFamily
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcFamily(ExternalCommandData cmdData, Family family)
        {
            m_cmdData = cmdData;
            this.family = family;
        }

        public Family family { get; private set; }

        public string Name { get { return family.Name; } }
    }
}
