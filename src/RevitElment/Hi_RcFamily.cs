/*
 * Wraps a Revit Family, either one already in hand or one got from a family file path. Loading
 * from a path first tries Document.LoadFamily; when that returns false, the document's family
 * whose name matches the file name without extension is used instead, and family stays null if
 * none matches. Types are listed and picked in element id order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        /// <summary>The family of a family file, loaded into the model (or the one loaded from it before).</summary>
        public Hi_RcFamily(ExternalCommandData cmdData, string strPath)
        {
            m_cmdData = cmdData;
            Document doc = cmdData.Application.ActiveUIDocument.Document;
            Family loaded;
            if (!doc.LoadFamily(strPath, out loaded))
            {
                // Backslashes become slashes before the file name is taken, e.g. C:\lib\Door.rfa
                // gives Door.
                string strName = Path.GetFileNameWithoutExtension(strPath.Replace('\\', '/'));
                loaded = new FilteredElementCollector(doc).OfClass(typeof(Family)).Cast<Family>().FirstOrDefault(f => f.Name == strName);
            }
            family = loaded;
        }

        public Family family { get; private set; }

        public string Name
        {
            get { return family.Name; }
            set { family.Name = value; }
        }

        /// <summary>The family's types, in id order.</summary>
        public List<Hi_RcFamilySymbol> FamilySymbols
        {
            get
            {
                return family.GetFamilySymbolIds().OrderBy(e => e.IntegerValue)
                    .Select(id => new Hi_RcFamilySymbol(m_cmdData, (FamilySymbol)family.Document.GetElement(id))).ToList();
            }
        }

        /// <summary>The family's first type.</summary>
        public Hi_RcFamilySymbol DepFamilSymbol
        {
            get
            {
                // A family with no types gives a null id here, and the wrapper then holds a null
                // symbol rather than throwing.
                ElementId id = family.GetFamilySymbolIds().OrderBy(e => e.IntegerValue).FirstOrDefault();
                return new Hi_RcFamilySymbol(m_cmdData, id == null ? null : (FamilySymbol)family.Document.GetElement(id));
            }
        }
    }
}
