// Stand-in for the Revit API: parameters. Lengths are stored in feet as in Revit.
using System;

namespace Autodesk.Revit.DB
{
    public partial class Definition
    {
        public Definition(string name, ParameterType type) { Name = name; ParameterType = type; }
        public string Name { get; }
        public ParameterType ParameterType { get; }
        public BuiltInParameterGroup ParameterGroup { get; internal set; } = BuiltInParameterGroup.INVALID;
    }

    public partial class Parameter
    {
        private object m_value;

        internal Parameter(Element owner, Definition def, StorageType st, BuiltInParameter bip, object value)
        {
            Element = owner;
            Definition = def;
            StorageType = st;
            Id = bip;
            m_value = value;
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public BuiltInParameter Id { get; }
        public bool IsReadOnly { get; internal set; }
        public bool HasValue { get { return m_value != null; } }

        public double AsDouble() { return m_value is double d ? d : m_value is int i ? i : 0.0; }
        public int AsInteger() { return m_value is int i ? i : 0; }
        public string AsString() { return StorageType == StorageType.String ? m_value as string : null; }
        public ElementId AsElementId() { return m_value as ElementId ?? ElementId.InvalidElementId; }

        /// <summary>The value as the user interface shows it: lengths in millimetres.</summary>
        public string AsValueString()
        {
            switch (StorageType)
            {
                case StorageType.Double:
                    double d = AsDouble();
                    // This stub always shows lengths in millimetres rounded to three decimals,
                    // with no unit symbol, whereas Revit formats the value by the document's
                    // project unit settings.
                    if (Definition.ParameterType == ParameterType.Length) d *= 304.8;
                    return Math.Round(d, 3).ToString();
                case StorageType.Integer: return AsInteger().ToString();
                case StorageType.ElementId:
                    Element e = Element.Document?.GetElement(AsElementId());
                    return e?.Name ?? "";
                default: return AsString() ?? "";
            }
        }

        public bool Set(double value) { return SetValue(value); }
        public bool Set(int value) { return StorageType == StorageType.Double ? SetValue((double)value) : SetValue(value); }
        public bool Set(string value) { return SetValue(value); }
        public bool Set(ElementId value) { return SetValue(value); }

        private bool SetValue(object value)
        {
            if (IsReadOnly) return false;
            object old = m_value;
            Element.Document?.Modify(() => m_value = old);
            m_value = value;
            return true;
        }

        /// <summary>Sets a value the host computes (such as a type's read-only size) without a transaction.</summary>
        internal void Init(object value) { m_value = value; }

        internal object AsValue() { return m_value; }
    }
}
