/*
 * Keeps a pair of matching reference points, one in Revit and one for Norratro, plus a plan
 * rotation, and uses them to convert points, curves and polycurves between the two frames. The
 * pair is saved to and loaded from a text file that sits beside the Revit document.
 * ReadParaFromTxt, or setting the fields directly, must run before any conversion. Until then
 * isNeedChange stays false and every CvR2Y/CvY2R overload returns its input unchanged.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

using RevitTool;
using RevitGeo;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB.Structure;

namespace RevitModel
{
    public class Hi_BpOperation
    {
        /// <summary>
        /// Supplies the UI selection, the document path and the active project location.
        /// </summary>
        Hi_TCommandData m_tDoc;
        public Mi_XYZ rvtPt = new Mi_XYZ();
        public Mi_XYZ norratroPt = new Mi_XYZ();
        /// <summary>
        /// Rotation angle, saved as the fourth number on the Norratro line. CvR2Y applies it
        /// negated and CvY2R applies it as stored.
        /// </summary>
        public double norratroRot;
        /// <summary>
        /// Defaults to false, so conversions are pass-through until ReadParaFromTxt decides
        /// otherwise.
        /// </summary>
        public bool isNeedChange;

    //*****************************构造函数***********************************
        public Hi_BpOperation(Hi_TCommandData tDoc)
        {
            m_tDoc = tDoc;
        }

   
        /// <summary>
        /// Asks the user to pick a point and converts it with Hi_TGeo.TransPt. If the user cancels,
        /// the Revit pick raises an exception that is not caught here.
        /// </summary>
        public Mi_XYZ SelectionPoint()
        {
            Selection sel = m_tDoc.uiDoc.Selection;
            XYZ pt = new XYZ();
            pt = sel.PickPoint("请选择一个Revit坐标点");
            Mi_XYZ selPt = Hi_TGeo.TransPt(pt);
            return selPt;
        }

        /// <summary>
        /// Writes a header and then one labelled line per point. Numbers use the invariant culture,
        /// so the decimal mark is always a dot and never collides with the comma separators that
        /// ReadParaFromTxt splits on.
        /// </summary>
        public void WriteParaToTxt()
        {
            string docPath = m_tDoc.Doc.PathName;
            string dirPath = Hi_TFilePath.ReturnNorratroPath(docPath);
            string filePath = Hi_TFilePath.ReturnFilePath(dirPath, EN_FILETYPE.BASEPT_TXT);
            // Any earlier parameter file at this path is replaced.
            if(System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath);
            string[] textString = new string[]
            {
                //第一行，备注信息
                "//****************************Revit产品模型匹配参数****************************//" + "\n\n",
                //第二行，写入Revit坐标点
                "Revit坐标值 = " + rvtPt.X.ToString(CultureInfo.InvariantCulture) + "," + rvtPt.Y.ToString(CultureInfo.InvariantCulture) + "," + rvtPt.Z.ToString(CultureInfo.InvariantCulture) + ",",
                //第三行，写入Yjk坐标点
                "Yjk坐标值 = " + norratroPt.X.ToString(CultureInfo.InvariantCulture) + "," + norratroPt.Y.ToString(CultureInfo.InvariantCulture) + "," + norratroPt.Z.ToString(CultureInfo.InvariantCulture) + "," + norratroRot.ToString(CultureInfo.InvariantCulture) + ","
            };
            foreach (string s in textString)
            {
                //写入换行
                sw.WriteLine(s);
            }

            // Closing flushes the buffered lines; ReadParaFromTxt needs the complete labelled
            // lines.
            sw.Close();
        }

        /// <summary>
        /// If the file is missing, returns early and leaves every field, including isNeedChange, as
        /// it was.
        /// </summary>
        public void ReadParaFromTxt()
        {
            string docPath = m_tDoc.Doc.PathName;
            string dirPath = Hi_TFilePath.ReturnNorratroPath(docPath);
            string filePath = Hi_TFilePath.ReturnFilePath(dirPath, EN_FILETYPE.BASEPT_TXT);
            if(!System.IO.File.Exists(filePath))
            {
                return;
            }
            System.IO.StreamReader sr = new System.IO.StreamReader(filePath);
            
            string lineStr = "";
            while (!sr.EndOfStream)
            {
                // Removing spaces lets the label match whatever spacing surrounds the equals sign.
                // Lines without either label, such as the header and blank lines, are skipped.
                lineStr = sr.ReadLine().Replace(" ", "");
                if(lineStr.Contains("Revit坐标值"))
                {
                    // Expects at least three numbers after the label; the Norratro line below also
                    // needs a fourth for the rotation.
                    List<double> list = Hi_TString.ResolveString<double>(lineStr);
                    rvtPt.SetX(list[0]);
                    rvtPt.SetY(list[1]);
                    rvtPt.SetZ(list[2]);
                    continue;
                }
                else if(lineStr.Contains("Yjk坐标值"))
                {
                    List<double> list = Hi_TString.ResolveString<double>(lineStr);
                    norratroPt.SetX(list[0]);
                    norratroPt.SetY(list[1]);
                    norratroPt.SetZ(list[2]);
                    norratroRot = list[3];
                    continue;
                }
            }
            sr.Close();
            //如果两个点重合
            if (rvtPt.Distance3D(norratroPt) < 1 && norratroRot == 0)
            {
                isNeedChange = false;
                return;
            }
            else
            {
                isNeedChange = true;
            }
        }

        /// <summary>
        /// Offset from the Norratro point to the Revit point. For example, rvtPt (100,50,3000) and
        /// norratroPt (0,0,1000) give (100,50,2000).
        /// </summary>
        public Mi_XYZ vecR2Y()
        {
            double diffX = this.rvtPt.X - this.norratroPt.X;
            double diffY = this.rvtPt.Y - this.norratroPt.Y;
            double diffZ = this.rvtPt.Z - this.norratroPt.Z;
            Mi_XYZ returnPt = new Mi_XYZ(diffX, diffY, diffZ);
            return returnPt;
        }

        public double EccZR2Y(double rEccZ)
        {
            // Example: rvtPt.Z = 3000 and norratroPt.Z = 1000 give diffZ = 2000, so a Revit elevation
            // of 3500 maps to 1500.
            double diffZ =  rvtPt.Z - norratroPt.Z;
            return rEccZ - diffZ;
        }

        /// <summary>
        /// Inverse of EccZR2Y: with diffZ = 2000, an elevation of 1500 maps back to 3500.
        /// </summary>
        public double EccZY2R(double yEccZ)
        {
            double diffZ = rvtPt.Z - norratroPt.Z;
            return yEccZ + diffZ;
        }

        public Mi_XYZ CvR2Y(Mi_XYZ rPt)
        {
            if(!this.isNeedChange)
            {
                return rPt;
            }
            // Translate first so the Revit reference point lands on the Norratro reference point, then
            // rotate the offset about norratroPt by the negated angle.
            Mi_XYZ rPt2 = rPt + (this.norratroPt - this.rvtPt);
            double diffX = rPt2.X - this.norratroPt.X;
            double diffY = rPt2.Y - this.norratroPt.Y;
            //ecc函数旋转方向与revit一致，yjk是相反的
            Mi_XYZ returnPt = this.norratroPt.Ecc(diffX, diffY, this.norratroRot * -1);
            // Z is taken from the original rPt.Z through EccZR2Y, so it replaces whatever Z the
            // translation and Ecc produced.
            returnPt.SetZ(this.EccZR2Y(rPt.Z));
            return returnPt;
        }

        /// <summary>
        /// Undoes CvR2Y. It subtracts the same offset, so norratroPt moves onto rvtPt, then rotates
        /// about rvtPt by the stored angle, not the negated one. For example, with zero rotation,
        /// rvtPt (100,0) and norratroPt (0,0), yPt (50,0) becomes (150,0).
        /// </summary>
        public Mi_XYZ CvY2R(Mi_XYZ yPt)
        {
            if (!this.isNeedChange)
            {
                return yPt;
            }
            Mi_XYZ yPt2 = yPt - (this.norratroPt - this.rvtPt);
            double diffX = yPt2.X - this.rvtPt.X;
            double diffY = yPt2.Y - this.rvtPt.Y;
            //ecc函数旋转方向与revit一致，yjk是相反的
            Mi_XYZ returnPt = this.rvtPt.Ecc(diffX, diffY, this.norratroRot);
            returnPt.SetZ(this.EccZY2R(yPt.Z));
            return returnPt;
        }

        public Mi_Curve CvR2Y(Mi_Curve rCv)
        {
            if(!this.isNeedChange)
            {
                return rCv;
            }
            Mi_Curve rCv2 = rCv.TranslateBy(this.norratroPt - this.rvtPt);
            // Rotation centre is norratroPt because the translation has already moved rvtPt onto it.
            Mi_Curve returnCv = rCv2.RotateBy(this.norratroPt, this.norratroRot * -1);
            // Only the two endpoints get their Z reset from the input curve's endpoints.
            returnCv.EndPoint1.SetZ(this.EccZR2Y(rCv.EndPoint1.Z));
            returnCv.EndPoint2.SetZ(this.EccZR2Y(rCv.EndPoint2.Z));
            return returnCv;
        }

        public Mi_Curve CvY2R(Mi_Curve yCv)
        {
            if(!this.isNeedChange)
            {
                return yCv;
            }
            Mi_Curve yCv2 = yCv.TranslateBy(this.rvtPt - this.norratroPt);
            // Mirror of the R-to-Y curve case: translate by rvtPt minus norratroPt, then rotate about
            // rvtPt.
            Mi_Curve returnCv = yCv2.RotateBy(this.rvtPt, this.norratroRot);
            returnCv.EndPoint1.SetZ(this.EccZY2R(yCv.EndPoint1.Z));
            returnCv.EndPoint2.SetZ(this.EccZY2R(yCv.EndPoint2.Z));
            return returnCv;
        }

        /// <summary>
        /// Converts each curve in order through the curve overload and builds a new polycurve. In
        /// the pass-through case the same instance is returned, so callers may then hold the input
        /// object itself.
        /// </summary>
        public Mi_PolyCurve CvR2Y(Mi_PolyCurve rPc)
        {
            if(!this.isNeedChange)
            {
                return rPc;
            }
            List<Mi_Curve> cvList = new List<Mi_Curve>();
            foreach(Mi_Curve rCv in rPc.Curves)
            {
                Mi_Curve yCv = this.CvR2Y(rCv);
                cvList.Add(yCv);
            }
            Mi_PolyCurve yPc = new Mi_PolyCurve(cvList);
            return yPc;
        }

        public Mi_PolyCurve CvY2R(Mi_PolyCurve yPc)
        {
            if (!this.isNeedChange)
            {
                return yPc;
            }
            List<Mi_Curve> cvList = new List<Mi_Curve>();
            foreach (Mi_Curve yCv in yPc.Curves)
            {
                Mi_Curve rCv = this.CvY2R(yCv);
                cvList.Add(rCv);
            }
            Mi_PolyCurve rPc = new Mi_PolyCurve(cvList);
            return rPc;
        }
        /// <summary>
        /// Reads the project position at the internal origin and returns its east-west and
        /// north-south offsets as a point. Elevation is set to zero and the position's angle is not
        /// used.
        /// </summary>
        public Mi_XYZ BasePointCoord()
        {
            ProjectLocation proLoc = m_tDoc.Doc.ActiveProjectLocation;
            XYZ zeroPt = new XYZ(0, 0, 0);
            ProjectPosition proPos = proLoc.get_ProjectPosition(zeroPt);
            XYZ basePt = new XYZ(proPos.EastWest, proPos.NorthSouth, 0);
            Mi_XYZ returnPt = Hi_TGeo.TransPt(basePt);
            return returnPt;
        }
    }
}
