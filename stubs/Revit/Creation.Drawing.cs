// Stand-in for the Revit API: the creation calls that draw in a view (detail curves, dimensions,
// detail components).
using System.Linq;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.Creation
{
    public partial class Document
    {
        public DetailCurve NewDetailCurve(View view, Curve geometryCurve)
        {
            DetailCurve dc = new DetailCurve { Category = Category.Get(BuiltInCategory.OST_Lines), OwnerViewId = view.Id, Location = new LocationCurve(geometryCurve) };
            dc.InitName("详图线");
            return m_doc.AddElement(dc);
        }

        /// <summary>A linear dimension along line between at least two references, of the type given.</summary>
        public Dimension NewDimension(View view, Line line, ReferenceArray references, DimensionType dimensionType)
        {
            if (references.Count < 2 || references.Any(r => r == null || m_doc.GetElement(r.ElementId) == null))
                throw new Autodesk.Revit.Exceptions.ArgumentException("The references are not geometric references.");
            Dimension dim = new Dimension { Category = Category.Get(BuiltInCategory.OST_Dimensions), OwnerViewId = view.Id, TypeId = dimensionType.Id, Curve = line, References = references };
            dim.InitName(dimensionType.Name);
            return m_doc.AddElement(dim);
        }

        /// <summary>A view-specific instance (a detail component) at the point, with the family's instance parameters.</summary>
        public FamilyInstance NewFamilyInstance(XYZ origin, FamilySymbol symbol, View specView)
        {
            FamilyInstance fi = NewInstance(symbol, null, new LocationPoint(origin));
            fi.OwnerViewId = specView.Id;
            foreach (Definition def in symbol.Family.m_instanceParams)
            {
                if (def.ParameterType == ParameterType.Integer || def.ParameterType == ParameterType.YesNo)
                    fi.AddParameter(def.Name, StorageType.Integer, def.ParameterType, 0);
                else if (def.ParameterType == ParameterType.Length || def.ParameterType == ParameterType.Number)
                    fi.AddParameter(def.Name, StorageType.Double, def.ParameterType, 0.0);
                else
                    fi.AddParameter(def.Name, StorageType.String, def.ParameterType, "");
            }
            return m_doc.AddElement(fi);
        }
    }
}
