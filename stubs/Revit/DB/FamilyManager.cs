// Stand-in for the Revit API: the types and type parameters of a family document.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class FamilyManager
    {
        private readonly List<FamilyParameter> m_params;
        private readonly FamilyTypeSet m_types;

        internal FamilyManager(FamilyFile ff)
        {
            // Only the file's type parameters; Revit's GetParameters also lists the instance
            // parameters.
            m_params = ff.Params.Select(d => new FamilyParameter(d)).ToList();
            m_types = new FamilyTypeSet(ff.Types.Select(t => new FamilyType(t.Key, t.Value)));
        }

        public FamilyTypeSet Types { get { return m_types; } }

        public IList<FamilyParameter> GetParameters() { return m_params.ToList(); }
    }

    public partial class FamilyParameter
    {
        internal FamilyParameter(Definition def) { Definition = def; }

        public Definition Definition { get; }
    }

    public partial class FamilyTypeSet : List<FamilyType>
    {
        public FamilyTypeSet(IEnumerable<FamilyType> items) : base(items) { }
    }

    public partial class FamilyType
    {
        private readonly Dictionary<string, string> m_values;

        internal FamilyType(string name, Dictionary<string, string> values) { Name = name; m_values = values; }

        public string Name { get; }

        /// <summary>A length (in feet) or number parameter's value in this type; null for a parameter of another kind.</summary>
        public double? AsDouble(FamilyParameter param)
        {
            ParameterType pt = param.Definition.ParameterType;
            if (pt != ParameterType.Length && pt != ParameterType.Number)
                return null;
            double d = m_values.TryGetValue(param.Definition.Name, out string v) ? double.Parse(v, CultureInfo.InvariantCulture) : 0.0;
            return pt == ParameterType.Length ? d / 304.8 : d;
        }
    }
}
