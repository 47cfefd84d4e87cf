using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// The columns under the stairs' landing beams: a square type a size, of the family library's
    /// representative concrete rectangular column family (sKey.m_RvStairColumn, by size), then a
    /// column at each, from the stairs' base level up to its landing's height.
    /// </summary>
    public class Hi_StairColumn
    {
        /// <summary>nFileName: the number the caller gives each stair builder; the types made are named by their sizes instead.</summary>
        public Hi_StairColumn(int nFileName)
        {
        }

        public void CreateStairsColuFamily(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            Transaction t = Hi_TSystem.TransStart(doc, "NORRATROTrans");
            foreach (Sr_StairSeg seg in msd.m_StairSeg.Values.Where(s => s.bExStairColu && s.LStairColumn != null))
            {
                foreach (Sr_StairColumn sc in seg.LStairColumn)
                {
                    string strSize = sc.nSecHeight + "x" + sc.nSecHeight;
                    if (sKey.m_RvStairColumn.ContainsKey(strSize))
                    {
                        continue;
                    }
                    FamilySymbol fs = Hi_StairsBeam.RectType(doc, "结构柱", "梯柱 " + strSize, sc.nSecHeight, sc.nSecHeight);
                    if (fs != null)
                    {
                        sKey.m_RvStairColumn.Add(strSize, fs);
                    }
                }
            }
            Hi_TSystem.TransEnd(t);
        }

        public void CreateStairsColuFamilyInstance(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            Transaction t = Hi_TSystem.TransStart(doc, "NORRATROTrans");
            foreach (Sr_StairSeg seg in msd.m_StairSeg.Values.Where(s => s.bExStairColu && s.LStairColumn != null))
            {
                Level btm;
                if (!msd.m_DownLev.TryGetValue(seg.nFlrID, out btm))
                {
                    continue;
                }
                foreach (Sr_StairColumn sc in seg.LStairColumn)
                {
                    FamilySymbol fs;
                    double dHeight;
                    if (!sKey.m_RvStairColumn.TryGetValue(sc.nSecHeight + "x" + sc.nSecHeight, out fs) || !sKey.m_StairBeamHeight.TryGetValue(sc.nLandingGuid, out dHeight))
                    {
                        continue;
                    }
                    XYZ pt = new XYZ(sc.Location.X() / 304.8, sc.Location.Y() / 304.8, btm.Elevation);
                    FamilyInstance fi = doc.Create.NewFamilyInstance(pt, fs, btm, StructuralType.Column);
                    fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_PARAM).Set(btm.Id);
                    fi.get_Parameter(BuiltInParameter.FAMILY_TOP_LEVEL_OFFSET_PARAM).Set(dHeight / 304.8 - btm.Elevation);
                }
            }
            Hi_TSystem.TransEnd(t);
        }
    }
}
