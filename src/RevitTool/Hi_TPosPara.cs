using System.Collections.Generic;
using System.IO;
using RevitData;
using RevitGeo;

namespace RevitTool
{
    /// <summary>
    /// Where the structural model lies in the Revit model: the base point file of the structural
    /// project read last (Hi_LoadNORRATROFile.strCurPrjName), see the base point job.
    /// </summary>
    public static class Hi_TPosPara
    {
        /// <summary>
        /// Moves a point of the structural model (mm) into the Revit model: its offset from the
        /// structural base point turned by the rotation about the Revit base point, its height moved
        /// by the difference of the two points' heights. Without a base point file, or with the two
        /// points less than 1 mm apart, the point stays.
        /// </summary>
        public static void ChangeJdCoord(ref Mi_XYZ pt)
        {
            string strPath = Hi_TFilePath.ReturnFilePath(Hi_LoadNORRATROFile.strCurPrjName, EN_FILETYPE.BASEPT_TXT);
            if (Hi_LoadNORRATROFile.strCurPrjName == "" || !File.Exists(strPath))
            {
                return;
            }
            List<double> rvt = null;
            List<double> str = null;
            foreach (string line in File.ReadAllLines(strPath))
            {
                string s = line.Replace(" ", "");
                if (s.Contains("Revit坐标值"))
                {
                    rvt = Hi_TString.ResolveString<double>(s);
                }
                else if (s.Contains("Yjk坐标值"))
                {
                    str = Hi_TString.ResolveString<double>(s);
                }
            }
            Mi_XYZ ptRvt = new Mi_XYZ(rvt[0], rvt[1], rvt[2]);
            Mi_XYZ ptStr = new Mi_XYZ(str[0], str[1], str[2]);
            if (ptRvt.Distance3D(ptStr) < 1)
            {
                return;
            }
            Mi_XYZ res = ptRvt.Ecc(pt.X - ptStr.X, pt.Y - ptStr.Y, str[3]);
            res.SetZ(pt.Z + ptRvt.Z - ptStr.Z);
            pt = res;
        }
    }
}
