using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using RevitTool;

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

        /// <summary>The family's type of that name, made as a copy of its first type where there is none.</summary>
        public Hi_RcFamilySymbol(ExternalCommandData cmdData, Hi_RcFamily family, string strName)
        {
            m_cmdData = cmdData;
            Document doc = family.family.Document;
            List<FamilySymbol> symbols = family.family.GetFamilySymbolIds().Select(id => (FamilySymbol)doc.GetElement(id)).OrderBy(s => s.Id.IntegerValue).ToList();
            Symbol = symbols.FirstOrDefault(s => s.Name == strName) ?? (FamilySymbol)symbols[0].Duplicate(strName);
        }

        public FamilySymbol Symbol { get; private set; }

        /// <summary>Sets the type parameter of that name (lengths in feet); an empty name sets nothing.</summary>
        public void SetParaValue<T>(string strName, T dValue)
        {
            if (strName != "")
            {
                Symbol.SetParaValue(strName, dValue);
            }
        }

        /// <summary>The type, made active so that instances can be placed.</summary>
        internal FamilySymbol Active()
        {
            if (!Symbol.IsActive)
            {
                Symbol.Activate();
            }
            return Symbol;
        }

        public Hi_RcFamily Family { get { return new Hi_RcFamily(m_cmdData, Symbol.Family); } }

        public string Name
        {
            get { return Symbol.Name; }
            set { Symbol.Name = value; }
        }
    }
}
