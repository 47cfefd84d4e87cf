// Stand-in for the Revit API: an in-memory document. Every change to it must happen inside an
// open transaction, as in Revit; a transaction rolled back undoes its changes.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        private readonly SortedDictionary<int, Element> m_elements = new SortedDictionary<int, Element>();
        private int m_nextId = 100000;
        internal Transaction m_openTransaction;

        public Document(Application app, string pathName, bool isFamilyDocument = false)
        {
            Application = app;
            PathName = pathName ?? "";
            IsFamilyDocument = isFamilyDocument;
            Create = new Autodesk.Revit.Creation.Document(this);
            ActiveProjectLocation = new ProjectLocation();
            Settings.Categories.m_doc = this;
        }

        public Application Application { get; }
        public string PathName { get; internal set; }
        public string Title { get { return System.IO.Path.GetFileNameWithoutExtension(PathName.Replace('\\', '/')); } }
        public bool IsFamilyDocument { get; }
        public bool IsModifiable { get { return m_openTransaction != null; } }
        public Autodesk.Revit.Creation.Document Create { get; }
        public Settings Settings { get; } = new Settings();
        public ProjectLocation ActiveProjectLocation { get; }
        public View ActiveView { get; set; }
        public bool IsClosed { get; private set; }

        /// <summary>Every element of the document, in id order.</summary>
        public IEnumerable<Element> Elements { get { return m_elements.Values; } }

        public Element GetElement(ElementId id)
        {
            if (id == null) return null;
            return m_elements.TryGetValue(id.IntegerValue, out Element e) ? e : null;
        }

        public ICollection<ElementId> Delete(ElementId id)
        {
            Element e = GetElement(id);
            if (e == null) throw new ArgumentException("The element does not exist in the document.");
            List<ElementId> deleted = new List<ElementId>();
            // Elements hosted by or owned by the deleted one go with it, as in Revit.
            foreach (Element dep in m_elements.Values.Where(x => x.DependsOn(e)).ToList())
                deleted.AddRange(Delete(dep.Id));
            Modify(() => m_elements.Add(e.Id.IntegerValue, e));
            m_elements.Remove(id.IntegerValue);
            deleted.Add(id);
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> ids)
        {
            List<ElementId> deleted = new List<ElementId>();
            foreach (ElementId id in ids)
                if (GetElement(id) != null) deleted.AddRange(Delete(id));
            return deleted;
        }

        /// <summary>
        /// Regenerate does nothing in this stub. In Revit it brings the model's geometry and
        /// dependent values up to date.
        /// </summary>
        public void Regenerate() { }

        /// <summary>Loads a family file; false (and no family) where a family of that name is loaded already.</summary>
        public bool LoadFamily(string filename, out Family family)
        {
            string name = System.IO.Path.GetFileNameWithoutExtension(filename.Replace('\\', '/'));
            family = null;
            if (!System.IO.File.Exists(filename) || Elements.OfType<Family>().Any(f => f.Name == name))
                return false;
            family = FamilyFile.Read(filename).LoadInto(this, name);
            return true;
        }

        public bool LoadFamily(string filename)
        {
            return LoadFamily(filename, out Family family);
        }

        /// <summary>
        /// Close ignores saveModified and always returns true here. Revit saves a modified document
        /// before closing it when saveModified is true.
        /// </summary>
        public bool Close(bool saveModified = false) { IsClosed = true; return true; }

        /// <summary>Adds a new element to the document, giving it the next id.</summary>
        public T AddElement<T>(T e) where T : Element
        {
            e.Document = this;
            e.Id = new ElementId(m_nextId++);
            Modify(() => m_elements.Remove(e.Id.IntegerValue));
            m_elements.Add(e.Id.IntegerValue, e);
            if (e.Location is LocationPoint lp) lp.Owner = e;
            if (e.Location is LocationCurve lc) lc.Owner = e;
            return e;
        }

        /// <summary>Records how to undo a change; refuses the change outside a transaction.</summary>
        internal void Modify(Action undo)
        {
            if (m_openTransaction == null)
            {
                if (m_loading) return;
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException();
            }
            m_openTransaction.m_undo.Add(undo);
        }

        private bool m_loading;

        /// <summary>Runs a change without a transaction, as Revit does when it opens a file or starts from its template.</summary>
        public void Load(Action build)
        {
            m_loading = true;
            try { build(); }
            finally { m_loading = false; }
        }
    }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Error }

    public partial class Transaction : IDisposable
    {
        private readonly Document m_doc;
        internal readonly List<Action> m_undo = new List<Action>();
        private TransactionStatus m_status = TransactionStatus.Uninitialized;

        public Transaction(Document doc) : this(doc, "") { }
        public Transaction(Document doc, string name) { m_doc = doc; Name = name; }

        public string Name { get; private set; }

        public TransactionStatus GetStatus() { return m_status; }

        public TransactionStatus Start(string name)
        {
            Name = name;
            return Start();
        }

        public TransactionStatus Start()
        {
            if (m_doc.m_openTransaction != null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Another transaction is already open in the document.");
            m_doc.m_openTransaction = this;
            m_status = TransactionStatus.Started;
            return m_status;
        }

        public TransactionStatus Commit()
        {
            if (m_status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            m_doc.m_openTransaction = null;
            m_undo.Clear();
            m_status = TransactionStatus.Committed;
            return m_status;
        }

        public TransactionStatus RollBack()
        {
            if (m_status != TransactionStatus.Started)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            m_doc.m_openTransaction = null;
            for (int i = m_undo.Count - 1; i >= 0; i--) m_undo[i]();
            m_undo.Clear();
            m_status = TransactionStatus.RolledBack;
            return m_status;
        }

        public void Dispose()
        {
            if (m_status == TransactionStatus.Started) RollBack();
        }
    }

    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        private IEnumerable<Element> m_items;

        /// <summary>
        /// Here a collector can be read or enumerated with no filter applied, and it then yields
        /// every element of the document. Revit throws an InvalidOperationException when a
        /// collector without any filter is read.
        /// </summary>
        public FilteredElementCollector(Document doc) { m_items = doc.Elements; }

        public FilteredElementCollector(Document doc, ElementId viewId)
        {
            View view = doc.GetElement(viewId) as View;
            m_items = doc.Elements.Where(e => e.OwnerViewId == viewId || e.OwnerViewId == ElementId.InvalidElementId && !(e is ElementType) && !(e is View) && (view == null || view.Shows(e)));
        }

        public FilteredElementCollector OfClass(Type type) { m_items = m_items.Where(e => type.IsInstanceOfType(e)); return this; }
        public FilteredElementCollector OfCategory(BuiltInCategory bic) { m_items = m_items.Where(e => e.Category != null && e.Category.BuiltInCategory == bic); return this; }
        public FilteredElementCollector WhereElementIsNotElementType() { m_items = m_items.Where(e => !(e is ElementType)); return this; }
        public FilteredElementCollector OwnedByView(ElementId viewId) { m_items = m_items.Where(e => e.OwnerViewId == viewId); return this; }
        public IList<Element> ToElements() { return m_items.ToList(); }
        public Element FirstElement() { return m_items.FirstOrDefault(); }
        public int GetElementCount() { return m_items.Count(); }
        public IEnumerator<Element> GetEnumerator() { return m_items.ToList().GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public partial class ProjectPosition
    {
        public ProjectPosition(double eastWest, double northSouth, double elevation, double angle)
        {
            EastWest = eastWest; NorthSouth = northSouth; Elevation = elevation; Angle = angle;
        }
        public double EastWest { get; }
        public double NorthSouth { get; }
        public double Elevation { get; }
        public double Angle { get; }
    }

    /// <summary>The shared coordinates of the project: the project base point's offset and angle (feet, radians).</summary>
    public partial class ProjectLocation
    {
        public ProjectPosition Position { get; set; } = new ProjectPosition(0, 0, 0, 0);

        /// <summary>The shared coordinates of a point given in the project's internal coordinates.</summary>
        public ProjectPosition get_ProjectPosition(XYZ point)
        {
            XYZ p = Transform.CreateRotation(XYZ.BasisZ, Position.Angle).OfPoint(point);
            return new ProjectPosition(Position.EastWest + p.X, Position.NorthSouth + p.Y, Position.Elevation + point.Z, Position.Angle);
        }
    }
}
