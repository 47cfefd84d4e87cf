using System.Linq;
using Autodesk.Revit.DB;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// The landing slabs of the stairs: floors of a type a thickness ("平台板 - t", made from
    /// sKey.flrType, the model's first floor type of one structural layer) over each landing's
    /// outline, their tops at the landing's height.
    /// </summary>
    public class Hi_StairSlab
    {
        /// <summary>nFileName: the number the caller gives each stair builder; the types made are named by their sizes instead.</summary>
        public Hi_StairSlab(int nFileName)
        {
        }

        public void CreateStairSlabFamily(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            sKey.flrType = new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().FirstOrDefault(ft =>
                !ft.IsFoundationSlab && ft.GetCompoundStructure() != null && ft.GetCompoundStructure().LayerCount == 1
                && ft.GetCompoundStructure().GetLayerFunction(0) == MaterialFunctionAssignment.Structure);
        }

        public void CreateStairSlabFamilyInstance(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            if (sKey.flrType == null)
            {
                return;
            }
            Transaction t = Hi_TSystem.TransStart(doc, "NORRATROTrans");
            foreach (Sr_StairSeg seg in msd.m_StairSeg.Values.Where(s => s.LStSlabPos != null))
            {
                Level btm;
                if (!msd.m_DownLev.TryGetValue(seg.nFlrID, out btm))
                {
                    continue;
                }
                foreach (Sr_StairLanding sl in seg.LStSlabPos)
                {
                    double dHeight;
                    if (sl.nDepth < 1 || !sKey.m_StairBeamHeight.TryGetValue(sl.nGUID, out dHeight))
                    {
                        continue;
                    }
                    string strName = "平台板 - " + sl.nDepth;
                    FloorType ft = new FilteredElementCollector(doc).OfClass(typeof(FloorType)).Cast<FloorType>().FirstOrDefault(f => f.Name == strName);
                    if (ft == null)
                    {
                        ft = (FloorType)sKey.flrType.Duplicate(strName);
                        CompoundStructure cs = sKey.flrType.GetCompoundStructure();
                        ft.SetCompoundStructure(CompoundStructure.CreateSimpleCompoundStructure(new[] {
                            new CompoundStructureLayer(sl.nDepth / 304.8, MaterialFunctionAssignment.Structure, cs.GetMaterialId(0)) }));
                    }
                    XYZ[] pts = new[] { sl.pt1, sl.pt2, sl.pt3, sl.pt4 }.Select(p => new XYZ(p.X() / 304.8, p.Y() / 304.8, btm.Elevation)).ToArray();
                    CurveArray profile = new CurveArray();
                    for (int i = 0; i < 4; i++)
                    {
                        profile.Append(Line.CreateBound(pts[i], pts[(i + 1) % 4]));
                    }
                    Floor floor = doc.Create.NewFloor(profile, ft, btm, true);
                    floor.get_Parameter(BuiltInParameter.FLOOR_HEIGHTABOVELEVEL_PARAM).Set(dHeight / 304.8 - btm.Elevation);
                }
            }
            Hi_TSystem.TransEnd(t);
        }
    }
}
