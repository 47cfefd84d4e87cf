using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitElment
{
    /// <summary>A type of a loadable family.</summary>
    public class Hi_RcFamilySymbol
    {
        private ExternalCommandData m_cmdData;

        public Hi_RcFamilySymbol(ExternalCommandData cmdData, FamilySymbol symbol)
        {
            m_cmdData = cmdData;
            Symbol = symbol;
        }

        public FamilySymbol Symbol { get; private set; }

        public Hi_RcFamily Family { get { return new Hi_RcFamily(m_cmdData, Symbol.Family); } }

        public string Name { get { return Symbol.Name; } }
    }
}
