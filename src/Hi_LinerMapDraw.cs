/*
 * Converts drawing data read through Hi_CstDwyInfo into Revit elements in one plan view: detail
 * curves, filled regions, dimensions and text family instances. Hi_LinerMapPara supplies the
 * source path, the layer filter, the six content switches, and the scale and offset applied to
 * every coordinate. DrawLinerPic opens the source, runs the enabled Draw* methods inside one
 * transaction with a shared progress dialog, and then closes the source. Each geometry passes
 * through m_Bopera.CvY2R when isNeedChange is set, and is then scaled by Ratio and shifted by (dX,
 * dY). Every created element is tagged with m_Flag, and DeleteLinerPic later uses that tag to find
 * and remove them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.DB;

using RevitGeo;
using RevitData;
using RevitTool;
using Color = System.Drawing.Color;

namespace RevitModel
{
    /// <summary>
    /// Only the two-argument constructor sets m_Para, which drawing needs. DeleteLinerPic uses
    /// m_curViewPlan, so SetCurrentView or DrawLinerPic must run first.
    /// </summary>
    public class Hi_LinerMapDraw
    {
        Hi_TCommandData m_Cmd;
        Hi_LinerMapPara m_Para;//图纸参数
        /// <summary>
        /// All the Draw* methods share this dialog, and each one reports its own 0–100 progress for
        /// its category.
        /// </summary>
        Hi_TDlgProgressBar dlgPb = new Hi_TDlgProgressBar();//进度条

        Hi_CstDwyInfo m_cDwy;
        ViewPlan m_curViewPlan;
        /// <summary>
        /// Maps a key built from line weight and colour to the GraphicsStyle made for it, so equal
        /// width and colour pairs reuse one style for the life of this instance.
        /// </summary>
        Dictionary<string, GraphicsStyle> LnStyle = new Dictionary<string, GraphicsStyle>();//线型记录
        public Hi_BpOperation m_Bopera;//图像操作
 
        /// <summary>
        /// Used as both the entity name and the stored value on every created element. Drawing and
        /// deleting must use the same string, so SetFlagString must be called before both.
        /// </summary>
        string m_Flag = "NORRATROLineMap";//标记
        public void SetFlagString(string strFlag)
        { m_Flag = strFlag; }

        //构造函数
        public Hi_LinerMapDraw(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }
        //构造函数
        public Hi_LinerMapDraw(Hi_TCommandData cmd, Hi_LinerMapPara lnPara)
        {
            m_Cmd = cmd;
            m_Para = lnPara;
        }

        //当前视图
        public void SetCurrentView(Autodesk.Revit.DB.ViewPlan view)
        {
            m_curViewPlan = view;
        }

        //选择插入点
        public Mi_XYZ PickInsertPoint()
        {
            Selection selection = m_Cmd.uiDoc.Selection;
            Mi_XYZ mxyz = new Mi_XYZ();
            // The prompted Revit point is converted to the library's Mi_XYZ type.
            XYZ insertpoint = selection.PickPoint("请选择插入点");
            mxyz = Hi_TGeo.TransPt(insertpoint);
            return mxyz;
        }

        //绘制干线图
        public void DrawLinerPic(Autodesk.Revit.DB.ViewPlan vPlan)
        {
            // The text parameters must be read before any Draw* call, because each one checks
            // m_Bopera.isNeedChange.
            m_Bopera = new Hi_BpOperation(m_Cmd);//新建参数操作类
            m_Bopera.ReadParaFromTxt();//读取txt数据
 
            // The source stays open for the whole drawing pass and is closed by CloseDwyInfo at
            // the end.
            LoadDwyInfo();
            dlgPb.Show();
            m_curViewPlan = vPlan;//赋值当前图纸

            //启动事务
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            // The bContent indexes map as follows: 0 lines, 1 polylines, 2 single-line text, 3
            // multi-line text, 4 fills, 5 dimensions.
            if (m_Para.bContent[0])
            { DrawLineInfo(); }
            if (m_Para.bContent[1])
            { DrawPolyLineInfo(); }
            if (m_Para.bContent[2])
            { DrawLineText(true); }
            if (m_Para.bContent[3])
            { DrawLineText(false); }
            if (m_Para.bContent[4])
            { DrawFilledRegionInfo(); }
            if (m_Para.bContent[5])
            { DrawDimensionInfo(); }
            Hi_TSystem.TransEnd(trans);

            dlgPb.Close();
            dlgPb.Dispose();
            CloseDwyInfo();
        }
        //一键删除干线图
        public void DeleteLinerPic()
        {
            // The collector is limited to elements owned by the current plan view, so tagged
            // elements in other views are kept.
            FilteredElementCollector FEC = new FilteredElementCollector(m_Cmd.Doc, m_curViewPlan.Id);
            List<Element> eles = FEC.ToElements().ToList();
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            foreach (Element ele in eles)
            {
                // Any element whose entity read or delete throws is skipped, and the loop carries
                // on.
                try
                {
                    // Any value other than the string "NULL" counts as carrying this tool's tag.
                    string strVal = Hi_TPara.GetElementEntity(ele, m_Flag, m_Flag);
                    if (strVal != "NULL")
                    { m_Cmd.Doc.Delete(ele.Id); }
                }
                catch (Exception) { }
            }
            Hi_TSystem.TransEnd(trans);
            MessageBox.Show("删除完毕!");
        }

        //---------------------------------------------
        //内部成员
        //读取平台信息
        private void LoadDwyInfo()
        {
            // Drops the last four characters, which are the extension; for example, "plan.abc"
            // becomes "plan". A path shorter than four characters makes Substring throw.
            string showName = m_Para.strDwyPath.Substring(0, m_Para.strDwyPath.Length - 4);
            Hi_CstDwyInfo.OpenCstDwy(showName);
            // OpenCstDwy must come before LoadCstDwyInfo, and CloseCstDwy pairs with it later.
            m_cDwy = Hi_CstDwyInfo.LoadCstDwyInfo();
        }
        //关闭平台信息
        private void CloseDwyInfo()
        {
            Hi_CstDwyInfo.CloseCstDwy();
        }

        //------------------------------------------
        //绘制单独的内容
        //创建线型
        private GraphicsStyle CreateLineStyle(int nThick, Color dcColor)
        {
            //创建线类型
            int nNewThick = (int)(nThick / 18.0);
            // The source width is divided by 18 and truncated. For example, 50 gives 2, and 10
            // gives 0, which is raised to 1.
            if (nNewThick == 0) { nNewThick = 1; }
            // The key uses the scaled weight, so widths 36 and 53 both give weight 2 and share a
            // style when their colours match.
            string strSameStyle = "线宽：" + nNewThick.ToString();
            strSameStyle += "颜色：R" + dcColor.R.ToString() + "G" + dcColor.G.ToString() + "B" + dcColor.B.ToString();
            if (LnStyle.ContainsKey(strSameStyle))
            { return LnStyle[strSameStyle]; }
            GraphicsStyle gphStyle = Hi_TDwBase.CreateGraphicsStyle(m_Cmd.Doc, strSameStyle);
            gphStyle.GraphicsStyleCategory.SetLineWeight(nNewThick, GraphicsStyleType.Projection);
            // The key and style name keep the white RGB, while the line colour is set to black.
            if (dcColor.ToArgb() == Color.White.ToArgb())
            { dcColor = Color.Black; }
            Autodesk.Revit.DB.Color dbColor = new Autodesk.Revit.DB.Color(dcColor.R, dcColor.G, dcColor.B);
            gphStyle.GraphicsStyleCategory.LineColor = dbColor;
            LnStyle.Add(strSameStyle, gphStyle);
            return gphStyle;
        }

        //绘制线段
        //默认单独处理圆，座位图框时候处理，同一个线段两端不能相等，太短的图元不转换
        private void DrawLineInfo()
        {
            // An empty list makes dRatio infinite, but the loop then never runs.
            List<Hi_DrawCurve> lstCv = m_cDwy.ReturnLine();
            int nAll = lstCv.Count;
            double dRatio = 100d / nAll;
            int nCur = 0;
            foreach (Hi_DrawCurve dCv in lstCv)
            {
                    // Progress advances before the layer check, so skipped items still count
                    // toward 100.
                    dlgPb.SetValue((int)(nCur * dRatio), "生成线条内容");
                    nCur += 1;
                string strLayName = m_cDwy.ReturnLayNameById(dCv.nObjID);
                // Only layers listed in m_Para.strLays are drawn; an empty list draws nothing.
                if (!m_Para.strLays.Contains(strLayName))
                { continue; }
                List<DetailCurve> dtCvs = new List<DetailCurve>(); 
 
                // The work is done on a Copy() of the source curve, because the scaling below
                // changes the curve in place.
                Mi_Curve cv = dCv.Cv.Copy();
                if (m_Bopera.isNeedChange)
                { cv = m_Bopera.CvY2R(cv); }
 
                // Scales by Ratio first, then adds the (dX, dY) offset.
                ChangeCvDirction(ref cv);
                // An arc whose ends meet within 1 is a full circle and is split into upper and
                // lower halves. For example, centre (0,0) with radius 10 gives arcs from (-10,0)
                // to (10,0) through (0,10) and through (0,-10).
                if (cv.IsArc && cv.EndPoint1.Equal2D(cv.EndPoint2, 1))
                {
                    //整圆拆成上下两段圆弧
                    Mi_Arc arc = cv as Mi_Arc;
                    double dR = arc.EndPointC.Distance3D(arc.EndPoint1);
                    Mi_XYZ ptLeft = arc.EndPointC + new Mi_XYZ(-dR, 0, 0);
                    Mi_XYZ ptRight = arc.EndPointC + new Mi_XYZ(dR, 0, 0);
                    Mi_XYZ ptTop = arc.EndPointC + new Mi_XYZ(0, dR, 0);
                    Mi_XYZ ptBottom = arc.EndPointC + new Mi_XYZ(0, -dR, 0);
                    XYZ xyzLeft = Hi_TGeo.TransPt(ptLeft);
                    XYZ xyzRight = Hi_TGeo.TransPt(ptRight);
                    XYZ xyzTop = Hi_TGeo.TransPt(ptTop);
                    XYZ xyzBottom = Hi_TGeo.TransPt(ptBottom);
                    Arc arcUp = Arc.Create(xyzLeft, xyzRight, xyzTop);
                    Arc arcDown = Arc.Create(xyzLeft, xyzRight, xyzBottom);
                    DetailCurve dtCvUp = m_Cmd.Doc.Create.NewDetailCurve(m_curViewPlan, arcUp);
                    DetailCurve dtCvDown = m_Cmd.Doc.Create.NewDetailCurve(m_curViewPlan, arcDown);
                    dtCvs.Add(dtCvUp);
                    dtCvs.Add(dtCvDown);
                }
                else
                {
                    // Non-circle curves shorter than 5, measured after scaling, are not converted.
                    if (cv.Length() < 5)
                    { continue; }
                    DetailCurve dtCv = Hi_TDwBase.CreateLine(m_Cmd.Doc, cv, m_curViewPlan);
                    dtCvs.Add(dtCv);
                }
                foreach (DetailCurve dtCv1 in dtCvs)
                {
                    // Both halves of a split circle get the same style, taken from the entity
                    // width and colour.
                    dtCv1.LineStyle = CreateLineStyle((int)dCv.nWidth, Hi_CstDwyInfo.ReturEntColorByID(dCv.nObjID));  //设置线型
                    List<string> strVal = new List<string>() { m_Flag };
                    // The tag is what DeleteLinerPic looks for.
                    Hi_TPara.AddElementEntity(dtCv1, m_Flag, strVal, strVal);
                }
            }
        }

        //绘制多段线
        private void DrawPolyLineInfo()
        {
            List<Hi_DrawPolyCurve> lstCv = m_cDwy.ReturnPoly();
            int nAll = lstCv.Count;
            double dRatio = 100d / nAll;
            int nCur = 0;
            foreach (Hi_DrawPolyCurve dCv in lstCv)
            {
                    dlgPb.SetValue((int)(nCur * dRatio), "生成多段线内容");
                    nCur += 1;
                string strLayName = m_cDwy.ReturnLayNameById(dCv.nObjID);
                if (!m_Para.strLays.Contains(strLayName))
                { continue; }
                Mi_PolyCurve cv = dCv.Pc.Copy();
                if (m_Bopera.isNeedChange)
                { cv = m_Bopera.CvY2R(cv); }
 
                ChangePcDirction(ref cv); 
                // A polyline left with no segments is skipped before creation.
                if (cv.SegNum == 0)
                    continue;
                DetailCurveArray dtCvs = Hi_TDwBase.CreatePolyCurve(m_Cmd.Doc, cv, m_curViewPlan);
                foreach (DetailCurve dtCv in dtCvs)
                {
                    // The whole polyline takes its style from the first entry of dWidthS.
                    dtCv.LineStyle = CreateLineStyle((int)dCv.dWidthS[0], Hi_CstDwyInfo.ReturEntColorByID(dCv.nObjID));  //设置线型
                    List<string> strVal = new List<string>() { m_Flag };
                    Hi_TPara.AddElementEntity(dtCv, m_Flag, strVal, strVal);
                }
            }
        }

        //绘制填充区域
        private void DrawFilledRegionInfo()
        {
            List<Hi_DrawHatch> lstCv = m_cDwy.ReturnHatch();
            int nAll = lstCv.Count;
            double dRatio = 100d / nAll;
            int nCur = 0;
            foreach (Hi_DrawHatch dCv in lstCv)
            {
                    dlgPb.SetValue((int)(nCur * dRatio), "生成填充");
                    nCur += 1;
                string strLayName = m_cDwy.ReturnLayNameById(dCv.nObjID);
                if (!m_Para.strLays.Contains(strLayName))
                { continue; }

                // Every fill is grey whatever its source colour, and a region type is requested
                // for each fill that passes the layer filter.
                Autodesk.Revit.DB.Color regionColor = new Autodesk.Revit.DB.Color(192, 192, 192);//统一成灰色          
                FilledRegionType filledRegionType = Hi_TDwBase.CreateFilledRegionType(m_Cmd.Doc, regionColor, "NULL");                
                Mi_Area cv = dCv.Area.Copy() as Mi_Area;//源数据
                // CvY2R gives back a plain Mi_PolyCurve, so its curves make the area again.
                if (m_Bopera.isNeedChange)
                {  cv = new Mi_Area(m_Bopera.CvY2R(cv).Curves); }
  
                
                // Scales and offsets the area the same way as curves.
                ChangePcDirction(ref cv); 
                FilledRegion filledRegion = Hi_TDwBase.CreateHatch(m_Cmd.Doc, cv, filledRegionType, m_curViewPlan);
                List<string> strVal = new List<string>() { m_Flag };
                Hi_TPara.AddElementEntity(filledRegion, m_Flag, strVal, strVal);
            }
        }       

        //绘制尺寸标注
        private void DrawDimensionInfo()
        {
            List<Hi_DrawDim> lstCv = m_cDwy.ReturnDim();
            if (lstCv.Count()== 0)
            { return; }
            // The first dimension's colour sets the one shared dimension type, even if that
            // dimension is later filtered out by layer.
            Color cl = Hi_CstDwyInfo.ReturEntColorByID(lstCv[0].nObjID);
            DimensionType dt = Hi_TDwBase.CreateDimensionType(m_Cmd.Doc, "衬图尺寸标注",
                new Autodesk.Revit.DB.Color(cl.R,cl.G,cl.B), "宋体",2, 0.7);
            int nAll = lstCv.Count;
            double dRatio = 100d / nAll;
            int nCur = 0;
            foreach (Hi_DrawDim ldim in lstCv)
            {
                    dlgPb.SetValue((int)(nCur * dRatio), "生成尺寸标注内容");
                    nCur += 1;
                string strLayName = m_cDwy.ReturnLayNameById(ldim.nObjID);
                if (!m_Para.strLays.Contains(strLayName))
                { continue; }
                // Moves the measured line pt1–pt2 parallel so that it passes through ptLn. For
                // example, pt1 (0,0), pt2 (10,0) and ptLn (5,3) give foot (5,0), offset (0,3) and
                // the line (0,3)–(10,3).
                Mi_Line ln = new Mi_Line(ldim.pt1, ldim.pt2);//辅助线
                Mi_XYZ ptF= ln.GetFoot(ldim.ptLn);//垂足
                Mi_XYZ ptOff = ldim.ptLn - ptF;
                Mi_Curve ln2 = ln.TranslateBy(ptOff).Copy();

                if (m_Bopera.isNeedChange)
                { ln2 = m_Bopera.CvY2R(ln2); }
                ChangeCvDirction(ref ln2);
                // The source strValue is passed in as the dimension's text.
                Dimension Dimen = Hi_TDwBase.CreateDimension(m_Cmd.Doc, ln2.EndPoint1, ln2.EndPoint2, ldim.strValue, dt);
                List<string> strVal = new List<string>() { m_Flag };
                Hi_TPara.AddElementEntity(Dimen, m_Flag, strVal, strVal);
            }
        }

        //绘制文字
        private void DrawLineText(bool bSingle)
        {
            List<Hi_DrawText> lstCv = new List<Hi_DrawText>();
            if (bSingle)
            { lstCv = m_cDwy.ReturnText(); }
            else
            { lstCv = m_cDwy.ReturnMText(); }
            if (lstCv.Count() == 0)
            { return; }
            // Both text families are found or loaded once per call, and only when there is text to
            // place.
            Family faV = LoadTextFamilySymbolVb();
            Family faH = LoadTextFamilySymbolHb();

            int nAll = lstCv.Count;
            double dRatio = 100d/nAll;
            int nCur = 0;
            foreach (Hi_DrawText dText in lstCv)
            {
                    dlgPb.SetValue((int)(nCur * dRatio), "生成文字内容");
                    nCur += 1;
                string strLayName = m_cDwy.ReturnLayNameById(dText.nObjID);
                if (!m_Para.strLays.Contains(strLayName))
                { continue; }

                // Text whose dAng times Mi_Angle.RTA lies within 1 of 90 uses the vertical family;
                // all other text uses the horizontal one.
                Family faF = Math.Abs(dText.dAng * Mi_Angle.RTA - 90) < 1 ? faV : faH;
                if (faF != null)
                {
                    //根据文字按比例设置大小，只影响字体大小
                    //计算采用的族
                    string strSymbol = "文字1.0mm";
                    // Chooses the type by source height: 150 or less gives 1.0mm, (150,225] gives
                    // 2.0mm, (225,300] gives 2.5mm, and above 300 gives 4.0mm. For example, 200
                    // gives "文字2.0mm".
                    if (dText.dHeight > 150 && dText.dHeight <= 225)
                        strSymbol = "文字2.0mm";
                    else
                        if (dText.dHeight > 225 && dText.dHeight <= 300)
                            strSymbol = "文字2.5mm";
                    else
                        if (dText.dHeight > 300)
                            strSymbol = "文字4.0mm";
                    //根据族类型名字获取到对应的族类型
                    FamilySymbol fsF = null;
                    // Types are matched by exact name; if none matches, fsF stays null and the
                    // text is not placed.
                    foreach (ElementId eId in faF.GetFamilySymbolIds())
                    {
                        FamilySymbol temp = m_Cmd.Doc.GetElement(eId) as FamilySymbol;
                        if (temp.Name == strSymbol)
                        { fsF = temp; break; }
                    }
                    if (fsF != null)
                    {
                        // A FamilySymbol must be active before Revit can place an instance of it.
                        if (!fsF.IsActive)
                        { fsF.Activate(); }
                        Mi_XYZ pt =dText.TextPt.Copy();
                        if (m_Bopera.isNeedChange)
                        { pt = m_Bopera.CvY2R(pt); }
  
                        // Text points get only the scale and offset, with no curve conversion.
                        ChangeJdDirction(ref pt);
                        XYZ trPt = Hi_TGeo.TransPt(pt);
                        FamilyInstance fsText = m_Cmd.Doc.Create.NewFamilyInstance(trPt, fsF, m_curViewPlan);
 
                        if (bSingle)
                        {
                            // Each ASCII space becomes an ideographic space (U+3000).
                            string strText = dText.strValue.Replace(" ", "\u3000");
                            Hi_TString.SwitchRebarGradeText(ref strText);
                            TextAlignType(dText.wdAlign, fsText);
                            Hi_TPara.SetParaValue(fsText, "第一行", strText);
                        }
                        else
                        {
                            if (dText.strMtValue == null)
                            { continue; }
                            // The family provides only ten line parameters, so lines after the
                            // tenth are dropped.
                            List<string> strPyrs = new List<string>() { "第一行", "第二行", "第三行", "第四行", "第五行", "第六行", "第七行", "第八行", "第九行", "第十行" };
                            for (int mti = 0; mti < dText.strMtValue.Count; mti++)
                            {
                                if (mti <= 9)
                                { 
                                    //处理多行文字
                                    string strText = dText.strMtValue[mti].Replace(" ", "\u3000");
                                    Hi_TString.SwitchRebarGradeText(ref strText);
                                    TextAlignType(dText.wdAlign, fsText);
                                    Hi_TPara.SetParaValue(fsText, strPyrs[Math.Min(dText.strMtValue.Count, strPyrs.Count) - mti - 1], strText); 
                                }
                            }
                        }                        
                        //水平文字族角度参数不能修改，没有意义，直接转
                        if (Math.Abs(dText.dAng) > 1e-6 && faF.Id != faV.Id)
                        {
                            // The rotation axis runs vertically through the insertion point, 10
                            // units up, so the text turns in plan.
                            XYZ rotStart = new XYZ(trPt.X, trPt.Y, trPt.Z + 10);
                            //轴线
                            Autodesk.Revit.DB.Line rotLine = Autodesk.Revit.DB.Line.CreateBound(trPt, rotStart);
                            //旋转操作,绕Z轴旋转，正东方向，逆时针
                             Hi_TSystem.instance.UiApp.ActiveUIDocument.Document.Regenerate();//重新生成
                            // dAng is passed straight through as the rotation angle, in radians,
                            // as RotateElement expects.
                            ElementTransformUtils.RotateElement(m_Cmd.Doc, fsText.Id, rotLine, dText.dAng);
                        }
                        List<string> strVal = new List<string>() { m_Flag };
                        Hi_TPara.AddElementEntity(fsText, m_Flag, strVal, strVal);
                    }
                }
            }
        }

        //加载文字族垂直黑色
        private Family LoadTextFamilySymbolVb()
        {
            // Reuses the family already in the document if one has this name; otherwise it loads
            // the .rfa from the program folder.
            Family fsS = null;
            fsS = Hi_TFamily.FindFamilyByName(m_Cmd.Doc, "垂直黑色文字");
            if (fsS == null)
            {
                string strPath = Hi_TFilePath.ReturnProgramPath() + "Family\\文字族\\垂直黑色文字.rfa";
                m_Cmd.Doc.LoadFamily(strPath, out fsS);
            }
            return fsS;
        }
        //加载文字族水平黑色
        private Family LoadTextFamilySymbolHb()
        {
            Family fsS = null;
            fsS = Hi_TFamily.FindFamilyByName(m_Cmd.Doc, "水平黑色文字");
            if (fsS == null)
            {
                string strPath = Hi_TFilePath.ReturnProgramPath() + "Family\\文字族\\水平黑色文字.rfa";
                m_Cmd.Doc.LoadFamily(strPath, out fsS);
            }
            return fsS;
        }

        //文字对齐方式
        private void TextAlignType(int nAlign, FamilyInstance fsText)
        {
            // Codes and parameter names pair by index; for example, 33 sets "中中可见" to 1. An
            // unmatched code sets all nine to 0.
            int[] align = new int[9] { 16, 32, 48, 17, 33, 49, 18, 34, 50 };
            string[] style = new string[9] { "右上可见", "右中可见", "右下可见", 
                                           "中上可见", "中中可见", "中下可见", 
                                           "左上可见", "左中可见", "左下可见" };
            for (int nI = 0; nI < 9; nI++)
            {
                string strPara = style[nI];//参数字段
                if (align[nI] == nAlign)
                { Hi_TPara.SetParaValue(fsText, strPara, 1); }
                else
                { Hi_TPara.SetParaValue(fsText, strPara, 0); }
            }
        }

        //内部函数 坐标转换
        private void ChangeJdDirction(ref Mi_XYZ pt)
        {
            // For example, with Ratio 0.5 and dX 100, an X of 40 becomes 120.
            double dX = pt.X * m_Para.Ratio + m_Para.dX;
            double dY = pt.Y * m_Para.Ratio + m_Para.dY;
            pt.SetX(dX);
            pt.SetY(dY);
        }
        //线型切换
        private void ChangeCvDirction(ref Mi_Curve cv)
        {
            Mi_XYZ ptOffset = new Mi_XYZ(m_Para.dX, m_Para.dY, 0);
            // Scales by Ratio, then takes the translated curve returned by TranslateBy.
            cv.ZoomRatio(m_Para.Ratio);
            cv = cv.TranslateBy(ptOffset);
        }
        //多段线切换
        private void ChangePcDirction(ref Mi_PolyCurve pc)
        {
            Mi_XYZ ptOffset = new Mi_XYZ(m_Para.dX, m_Para.dY, 0);
            // Scales by Ratio, then shifts by (dX, dY).
            pc.ZoomRatio(m_Para.Ratio);
            pc.TranslateBy(ptOffset);
        }
        //多段线切换
        private void ChangePcDirction(ref Mi_Area pc)
        {
            Mi_XYZ ptOffset = new Mi_XYZ(m_Para.dX, m_Para.dY, 0);
            // Uses the same scale-then-offset order for areas.
            pc.ZoomRatio(m_Para.Ratio);
            pc.TranslateBy(ptOffset);
        }
    }


    /// <summary>
    /// Holds the settings that Hi_LinerMapDraw reads while drawing.
    /// </summary>
    public class Hi_LinerMapPara
    {
        public string strDwyPath;
        public double dX;
        public double dY;
        public double Angle;
        //得到所有层名
        public List<string> ReturnLayNames()
        {
            // Opens the source the same way LoadDwyInfo does, but only to list its layer names,
            // and closes it before returning.
            string showName = strDwyPath.Substring(0, strDwyPath.Length - 4);
            Hi_CstDwyInfo.OpenCstDwy(showName);
            Hi_CstDwyInfo dwyObj = Hi_CstDwyInfo.LoadCstDwyInfo();
            List<string> strLays = dwyObj.ReturnLayNames();
            Hi_CstDwyInfo.CloseCstDwy();
            return strLays;
        }
        /// <summary>
        /// Holds the layer filter checked by every Draw* method.
        /// </summary>
        public List<string> strLays = new List<string>();
        /// <summary>
        /// The default of 1 leaves coordinates unscaled.
        /// </summary>
        public double Ratio = 1;
        /// <summary>
        /// All six content categories are drawn by default, in the index order used by
        /// DrawLinerPic.
        /// </summary>
        public List<bool> bContent = new List<bool>() { true, true, true, true, true, true };
    }
}
