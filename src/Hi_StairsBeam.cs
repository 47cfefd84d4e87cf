using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// The landing beams of the stairs: a type a size, of the family library's representative
    /// concrete rectangular framing family (sKey.m_RvStairBeam, by "width x height"), then a beam
    /// along each, its top at its landing's height.
    /// </summary>
    public class Hi_StairsBeam
    {
        /// <summary>nFileName: the number the caller gives each stair builder; the types made are named by their sizes instead.</summary>
        public Hi_StairsBeam(int nFileName)
        {
        }

        public void CreateStairsBeamFamily(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            Transaction t = Hi_TSystem.TransStart(doc, "NORRATROTrans");
            foreach (Sr_StairSeg seg in msd.m_StairSeg.Values.Where(s => s.LStairBeam != null))
            {
                foreach (Sr_StairBeam sb in seg.LStairBeam)
                {
                    string strSize = sb.nWidth + "x" + sb.nHeight;
                    if (sKey.m_RvStairBeam.ContainsKey(strSize))
                    {
                        continue;
                    }
                    FamilySymbol fs = RectType(doc, "结构框架", "梯梁 " + strSize, sb.nWidth, sb.nHeight);
                    if (fs != null)
                    {
                        sKey.m_RvStairBeam.Add(strSize, fs);
                    }
                }
            }
            Hi_TSystem.TransEnd(t);
        }

        public void CreateStairsBeamFamilyInstance(Document doc, Hi_CrsMidStairData msd, Hi_PbRevitStairDataKey sKey)
        {
            Transaction t = Hi_TSystem.TransStart(doc, "NORRATROTrans");
            foreach (Sr_StairSeg seg in msd.m_StairSeg.Values.Where(s => s.LStairBeam != null))
            {
                Level btm;
                if (!msd.m_DownLev.TryGetValue(seg.nFlrID, out btm))
                {
                    continue;
                }
                foreach (Sr_StairBeam sb in seg.LStairBeam)
                {
                    FamilySymbol fs;
                    double dHeight;
                    if (!sKey.m_RvStairBeam.TryGetValue(sb.nWidth + "x" + sb.nHeight, out fs) || !sKey.m_StairBeamHeight.TryGetValue(sb.nLandingGUID, out dHeight))
                    {
                        continue;
                    }
                    XYZ p1 = new XYZ(sb.ptS.X() / 304.8, sb.ptS.Y() / 304.8, dHeight / 304.8);
                    XYZ p2 = new XYZ(sb.ptE.X() / 304.8, sb.ptE.Y() / 304.8, dHeight / 304.8);
                    FamilyInstance fi = doc.Create.NewFamilyInstance(Line.CreateBound(p1, p2), fs, btm, StructuralType.Beam);
                    fi.SetParaValue("起点标高偏移", dHeight / 304.8 - btm.Elevation);
                    fi.SetParaValue("终点标高偏移", dHeight / 304.8 - btm.Elevation);
                }
            }
            Hi_TSystem.TransEnd(t);
        }

        /// <summary>
        /// The type named strName (b by h, mm) of the library's representative concrete rectangular
        /// family of the bar type (结构框架 or 结构柱), loaded when absent, made active; null where
        /// the library has none.
        /// </summary>
        internal static FamilySymbol RectType(Document doc, string strBarType, string strName, double b, double h)
        {
            Hi_DbFamilyManage db = new Hi_DbFamilyManage();
            db.OpenDataBase();
            db.AddCondition("Dep", "是");
            db.AddCondition("BarType", strBarType);
            db.AddCondition("Mat", "混凝土");
            db.AddCondition("Kind", Hi_TString.GetBarSectionText(EN_SECTIONTYPE.TYPE_RECT));
            List<DbFamilySection> rows = db.FindFamilyInfo();
            db.CloseDataBase();
            if (rows.Count != 1 || !File.Exists(rows[0].PATH))
            {
                return null;
            }
            DbFamilySection row = rows[0];
            Family family = Hi_TFamily.FindFamilyByName(doc, row.Name, strBarType);
            if (family == null)
            {
                if (!doc.LoadFamily(row.PATH, out family))
                {
                    return null;
                }
                family.Name = row.Name;
            }
            List<FamilySymbol> symbols = family.GetFamilySymbolIds().Select(id => (FamilySymbol)doc.GetElement(id)).ToList();
            FamilySymbol fs = symbols.FirstOrDefault(s => s.Name == strName) ?? (FamilySymbol)symbols[0].Duplicate(strName);
            fs.SetParaValue(row.B, b / 304.8);
            fs.SetParaValue(row.H, h / 304.8);
            if (!fs.IsActive)
            {
                fs.Activate();
            }
            return fs;
        }
    }
}
