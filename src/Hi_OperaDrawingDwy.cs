/*
 * Prepares the choices for a dialog that draws structural construction drawings (.dwy files) into
 * Revit plan views, and runs the drawing and deleting for it. The constructor loads the project
 * information from the document's path, creates one layer-parameter object per floor, and reads
 * the base-map layer names from an XML settings file. IntiParaPathValue then uses those base-map
 * names to filter each floor's layers. Type codes 0 to 3 mean beam, column, wall and slab alike in
 * ReturnTypeName, GetDwyFilePath, GetShowDwyInfo, OnDraw and DeleteDraw. m_lnPara is indexed from
 * zero, while OnDraw receives floor numbers from one, so floor n uses entry n-1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit;
using Autodesk.Revit.ApplicationServices;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.Exceptions;

using RevitTool;
using RevitData;

namespace RevitModel
{
    public class Hi_OperaDrawingDwy
    {
        /// <summary>
        /// Supplies the Revit document (Doc) and UI document (uiDoc) that every method reads paths,
        /// levels and views from.
        /// </summary>
        private Hi_TCommandData m_tCmd; //基础信息
        /// <summary>
        /// Project structure loaded in the constructor; it supplies the floor count and each
        /// floor's top elevation.
        /// </summary>
        private Hi_BuildProject m_bdrPrj;//土建结构
        //获取所有视图名
        private List<Hi_LinerMapPara> m_lnPara = new List<Hi_LinerMapPara>();
        //基图层
        private List<String> m_bpList = new List<String>();
        /// <summary>
        /// The order matters: m_bdrPrj must be loaded before ReturnFloorNum is called in the loop,
        /// and m_bpList is filled last, before any call to IntiParaPathValue needs it.
        /// </summary>
        public Hi_OperaDrawingDwy(Hi_TCommandData cmd)
        {
            m_tCmd = cmd;
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_tCmd.Doc.PathName);
            m_bdrPrj = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);

            // Creates one parameter object per floor, so valid floor indices run from 0 to floor
            // count minus 1, and a floor count of zero leaves the list empty.
            for (int i = 0; i < ReturnFloorNum(); i++)
            {
                Hi_LinerMapPara linPa = new Hi_LinerMapPara();
                m_lnPara.Add(linPa);
            }

            ReturnBaseMap();
        }
        /// <summary>
        /// 返回楼层数量
        /// </summary>
        /// <returns></returns>
        public int ReturnFloorNum()
        {
            int nFlrNum = m_bdrPrj.FloorNum();
            return nFlrNum;
        }
        /// <summary>
        /// 获得绘图项目中所有视图
        /// </summary>
        /// <param name="levName"></param>
        /// <returns></returns>
        public List<String> ReturnViewList(string levName)
        {
            // The first entry is a placeholder. OnDraw creates a new view whenever the chosen name
            // matches no plan view, so picking it leads to a new view.
            List<String> vpList = new List<String>() { "新建视图" };
            List<ViewPlan> vpAll = Hi_TView.ReturnViewPlanList(m_tCmd.Doc);
            // Keeps only plan views whose generating level has exactly the given name.
            List<ViewPlan> vpSub = vpAll.Where(q => q.GenLevel.Name.Equals(levName)).Cast<ViewPlan>().ToList();

            vpList.AddRange(vpSub.ConvertAll(e => (e as Element).Name));
            return vpList;
        }
        /// <summary>
        /// 或许所有标高
        /// </summary>
        /// <returns></returns>
        public List<String> ReturnLevelList()
        {
            // The placeholder entry is the same text OnDraw checks to skip a row with no level
            // chosen.
            List<String> leList = new List<String>() { "未找到标高" };
            List<Level> lvAll = Hi_TLevel.FindDocumnetLevel(m_tCmd.Doc);
            leList.AddRange(lvAll.ConvertAll(e => (e as Element).Name));
            return leList;
        }

        /// <summary>
        /// 根据层高估计标高名称，选择一个接近的值
        /// </summary>
        /// <returns></returns>
        public string ReturnLevelNameByEve(int nFlrIdx)
        {
            Hi_BuildFloor bdrFlr = m_bdrPrj.FindBuildFloorByIdx(nFlrIdx);
            // LevelTop is compared in millimetres, while Revit stores Elevation in feet, hence the
            // factor 304.8.
            double dEve = bdrFlr.FloorInfo().LevelTop;

            List<Level> lvAll = Hi_TLevel.FindStructLevel(m_tCmd.Doc);
            // The first level within 100 mm wins. For example, a level at 10 ft is 3048 mm, and a
            // LevelTop of 3000 differs by 48, so it matches.
            Level lv = lvAll.FirstOrDefault(e => Math.Abs(e.Elevation * 304.8 - dEve) < 100);
            if (null == lv)
            {
                // Returns the same placeholder text that OnDraw treats as "no level" and skips.
                return "未找到标高";
            }
            return lv.Name;
        }

        /// <summary>
        /// 根据类型号返回名称
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        public string ReturnTypeName(int nType)
        {
            // These names build view names and drawing flag strings, so changing them changes what
            // DeleteDraw looks for.
            switch (nType)
            {
                case 0:
                    return "梁";
                case 1:
                    return "柱";
                case 2:
                    return "墙";
                case 3:
                    return "板";
            }

            // Any code other than 0 to 3 gives an empty name.
            return "";

        }
        /// <summary>
        /// 初始化参数
        /// </summary>
        /// <returns></returns>
        public void IntiParaPathValue(int nFlrIdx, string strDwy)
        {
            // nFlrIdx must lie within the per-floor list, or the indexer throws.
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_tCmd.Doc.PathName);
            string strDwyPath = Hi_TFilePath.ReturnFilePath(strNorratroPath, EN_FILETYPE.ModelDwy);
            // The stored path is the drawing folder plus the given file name; its layers replace
            // the floor's layers, those of its earlier drawing or settings.
            m_lnPara[nFlrIdx].strDwyPath = strDwyPath + strDwy;
            // Clearing first means that repeated calls replace the floor's layer list instead of
            // growing it.
            m_lnPara[nFlrIdx].strLays.Clear();

            // ReturnLayNames runs only after the new path and an emptied list are in place.
            List<string> strLay = m_lnPara[nFlrIdx].ReturnLayNames();
            for(int i=0;i< strLay.Count;i++)
            {
                string strCurLay = strLay[i];
                // Base-map layers are dropped, except that a wall drawing (file name containing
                // "Wall") keeps the "边缘构件填充" layer even when it is listed in the base map.
                if (!m_bpList.Contains(strCurLay) || (strDwy.Contains("Wall")&& strCurLay == "边缘构件填充"))
                {
                    m_lnPara[nFlrIdx].strLays.Add(strCurLay);
                }
            }
        }

        /// <summary>
        /// 获取基础版图的图层列表
        /// </summary>
        public void ReturnBaseMap()
        {
            // Cleared so that repeated calls do not duplicate names.
            m_bpList.Clear();
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_tCmd.Doc.PathName);
            string strCfgFile = Hi_TFilePath.ReturnFloderPath(strNorratroPath) + @"施工图设置\DSevData_Plan.xml";
            // Without the settings file the list stays empty, so IntiParaPathValue filters out no
            // layer.
            if(!File.Exists(strCfgFile))
            {
                return ;
            }
            XElement rootElem = XElement.Load(strCfgFile);
            IEnumerable<XElement> tNodes = rootElem.Elements();
            // Reads the Value attribute of each direct child named abcC. A child lacking that
            // attribute makes .Value throw.
            IEnumerable<string> abcCName =
                from item in tNodes
                where item.Name== "abcC"
                select item.Attribute("Value").Value;
            foreach(string str in abcCName)
            {
                // Keeps the text before the first '%'. A value containing no '%' gives IndexOf -1,
                // and Substring throws.
                string strVal = str.Substring(0, str.IndexOf('%'));
                m_bpList.Add(strVal);
            }
        }

        /// <summary>
        /// Builds candidate file names from a type prefix and a zero-padded floor number, and
        /// returns only the files that exist, so the list may be empty.
        /// </summary>
        public List<string> GetDwyFilePath(int nType,int nFlrNo)
        {
            string strDwyFilePath = "";
            string strAdd = "";
            string strF = "";
            int nFlrNum = m_bdrPrj.FloorNum();
            // With 10 to 99 floors the number is padded to two digits: floor 5 becomes "05", and
            // floor 12 stays "12".
            if(nFlrNum>9 && nFlrNum<100)
            {
                if(nFlrNo >9)
                {
                    strAdd = "";
                }
                else
                {
                    strAdd = "0";
                }
            }

            // With more than 99 floors it is padded to three digits: floor 5 becomes "005", floor
            // 42 becomes "042", and floor 100 or more is unpadded. With 9 floors or fewer there is
            // no padding.
            if(nFlrNum>99)
            {
                if(nFlrNo<10)
                {
                    strAdd = "0";
                    strF = "0";
                }
                else if(nFlrNo>=10 && nFlrNo<100)
                {
                    strAdd = "";
                    strF = "0";
                }
            }
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_tCmd.Doc.PathName);
            string strDwyPath = Hi_TFilePath.ReturnFilePath(strNorratroPath, EN_FILETYPE.ModelDwy);
            List<string> strFilePath = new List<string>();
            // Any type code other than 0 to 3 returns an empty list.
            switch (nType)
            {
                case 0:
                    strDwyFilePath = strDwyPath + "BeamPlan" + strF +strAdd + nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    { 
                        strFilePath.Add(strDwyFilePath);
                    }
                    break;
                case 1:
                    // For columns the plan file is added before the list file.
                    strDwyFilePath = strDwyPath + "ColPlan" + strF + strAdd + nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    {
                        strFilePath.Add(strDwyFilePath);
                    }

                    strDwyFilePath = strDwyPath + "ColList" + strF + strAdd + nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    {
                        strFilePath.Add(strDwyFilePath);
                    }

                    break;
                case 3:
                    // Slab file names are never padded, whatever the floor count.
                    strDwyFilePath = strDwyPath + "SlabPm" +  nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    {
                        strFilePath.Add(strDwyFilePath);
                    }
                    break;
                case 2:
                    // For walls the files are added in the order P, S, T.
                    strDwyFilePath = strDwyPath + "WallP" + strF + strAdd + nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    {
                        strFilePath.Add(strDwyFilePath);
                    }

                    strDwyFilePath = strDwyPath + "WallS" + strF + strAdd + nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    {
                        strFilePath.Add(strDwyFilePath);
                    }

                    strDwyFilePath = strDwyPath + "WallT" + strF + strAdd + nFlrNo.ToString() + ".dwy";
                    if (File.Exists(strDwyFilePath))
                    {
                        strFilePath.Add(strDwyFilePath);
                    }

                    break;
            }
            return strFilePath;
        }

        /// <summary>
        /// 返回dwy信息
        /// </summary>
        /// <param name="strContent"></param>
        /// <param name="nType"></param>
        /// <param name="Style"></param>
        /// <returns></returns>
        public string GetShowDwyInfo(List<string> strContent, int nType, int Style)
        {
            // Chooses one path from GetDwyFilePath's result for display. "图纸不存在" is the text
            // OnDraw checks to skip a missing drawing.
            switch (nType)
            {
                // Beam and slab have at most one file each, so the first path is taken.
                case 0:
                    {
                        if (strContent.Count == 0)
                        {
                            return "图纸不存在";
                        }
                        return strContent[0];
                    }
                case 3:
                    {
                        if (strContent.Count == 0)
                        {
                            return "图纸不存在";
                        }
                        return strContent[0];
                    }
                case 1:
                    {
                        // Style 0 selects the column plan, and any other style selects the column
                        // list.
                        if (Style == 0)
                        {
                            IEnumerable<string> lst0 = from q in strContent
                                                       where q.Contains("ColPlan")
                                                       select q;
                            if (lst0.Count() == 0)
                            {
                                return "图纸不存在";
                            }
                            return lst0.First();
                        }
                        else
                        {
                            IEnumerable<string> lst0 = from q in strContent
                                                       where q.Contains("ColList")
                                                       select q;
                            if (lst0.Count() == 0)
                            {
                                return "图纸不存在";
                            }
                            return lst0.First();
                        }

                    }
                case 2:
                    {
                        // Style 0 selects WallS, style 1 selects WallT, and any other value
                        // selects WallP.
                        if (Style == 0)
                        {
                            IEnumerable<string> lst0 = from q in strContent
                                                       where q.Contains("WallS")
                                                       select q;
                            if (lst0.Count() == 0)
                            {
                                return "图纸不存在";
                            }
                            return lst0.First();

                        }
                        else if (Style == 1)
                        {
                            IEnumerable<string> lst0 = from q in strContent
                                                       where q.Contains("WallT")
                                                       select q;
                            if (lst0.Count() == 0)
                            {
                                return "图纸不存在";
                            }
                            return lst0.First();
                        }
                        else
                        {
                            IEnumerable<string> lst0 = from q in strContent
                                                       where q.Contains("WallP")
                                                       select q;
                            if (lst0.Count() == 0)
                            {
                                return "图纸不存在";
                            }
                            return lst0.First();

                        }

                    }

            }

            // Any other type code gives an empty string.
            return "";
        }

        /// <summary>
        /// 弹出设置界面
        /// </summary>
        /// <param name="nFlrIdx"></param>
        public void ShowLineDialog(int nFlrIdx, string strName)
        {
            // The dialog and the drawer receive this floor's parameter object itself, so edits
            // made in the dialog persist in m_lnPara for later OnDraw calls.
            Hi_LinerMapPara linPara = m_lnPara[nFlrIdx];
            //-----------界面数据转移到绘图类中----------//
            Hi_LinerMapDraw lnDraw = new Hi_LinerMapDraw(m_tCmd, linPara);
            //施工图数据路径
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_tCmd.Doc.PathName);
            string strDwyPath = Hi_TFilePath.ReturnFilePath(strNorratroPath, EN_FILETYPE.ModelDwy);
            // The file name is joined to the drawing folder in the same way as in
            // IntiParaPathValue.
            strDwyPath += strName;

            Hi_DlgLinerMap dlg = new Hi_DlgLinerMap(linPara, lnDraw, strDwyPath);
            dlg.ShowDialog();

        }
        /// <summary>
        /// 单层施工图绘制
        /// </summary>
        /// <param name="para"></param>
        /// <param name="nType"></param>
        public void OnDraw(Hi_DlgDrawingDwy.DateGridViewPara para,int nType)
        {
            // A row is skipped when it is unselected, has the placeholder level, or has the
            // placeholder drawing. Each of these texts must match what the list methods return.
            if(!para.bSel)
            {
                return;
            }
            if(para.strLevelName == "未找到标高")
            {
                return;
            }
        
            if(para.strDrawing=="图纸不存在")
            {
                return;
            }
            // If the name matches no view, or matches a view that is not a plan, a new structural
            // plan is created on the chosen level inside its own transaction.
            ViewPlan viewPlan = Hi_TView.FindViewByName(m_tCmd.Doc, para.strViewName) as ViewPlan;
            if (null == viewPlan)
            {
                Transaction tr = Hi_TSystem.TransStart(m_tCmd.Doc, "NORRATROTrans");
                //创建一个楼层平面
                ViewFamilyType typPlanN = Hi_TView.CreateViewFamilyType(m_tCmd.Doc, "结构施工图", ViewFamily.StructuralPlan);
                Level lev = Hi_TLevel.FindLevelByName(m_tCmd.Doc, para.strLevelName);
                // For example, type 0 on floor 3 gives the view name "梁施工图3".
                string strV = ReturnTypeName(nType) + "施工图" + para.nFlrNo.ToString();
                viewPlan = Hi_TView.CreateViewFamily(m_tCmd.Doc, strV, typPlanN, lev);
                Hi_TSystem.TransEnd(tr);

            }

            // The view is made active before drawing.
            m_tCmd.uiDoc.ActiveView = viewPlan;
            // nFlrNo counts from one, so floor 1 uses entry 0.
            Hi_LinerMapPara linPara = m_lnPara[para.nFlrNo-1];
            //-----------界面数据转移到绘图类中----------//

            Hi_LinerMapDraw lnDraw = new Hi_LinerMapDraw(m_tCmd, linPara);
            //设置图层名称,作为区分
            string ChineseN = ReturnTypeName(nType) + "施工图绘制";
            // The label combines the type name with a fixed suffix. DeleteDraw builds the same
            // label for the same type code, so the two must stay identical.
            lnDraw.SetFlagString(ChineseN);
            //绘制数据
            lnDraw.DrawLinerPic(viewPlan);
        }
        /// <summary>
        /// 删除图元
        /// </summary>
        public void DeleteDraw(int nType)
        {
            // Works only when the active view is a plan view. Otherwise nothing is deleted.
            ViewPlan vplan = m_tCmd.Doc.ActiveView as ViewPlan;
            if (null == vplan)
            {
                return;
            }

            Hi_LinerMapDraw lnDraw = new Hi_LinerMapDraw(m_tCmd);
            // The label must match the one OnDraw set for this type, so that the deletion applies
            // to drawings of that type.
            string ChineseN = ReturnTypeName(nType) + "施工图绘制";
            lnDraw.SetFlagString(ChineseN);
            //传入视图，视图中是否存在图层
            lnDraw.SetCurrentView(vplan);
            lnDraw.DeleteLinerPic();
        }

        /// <summary>
        /// 绘制负筋——柱负筋颜色填充
        /// </summary>
        private void DrawColHatch()
        {
            
        }

    }
}
