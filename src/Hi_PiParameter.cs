/*
 * Holds, for each wall type, floor type or family id in the open Revit document, a section record
 * (PiSection) that pairs section parameter labels with Revit parameter names or values, and
 * answers the lookups a matching dialog needs. The map m_pi is filled in one of two ways:
 * ReadMatchPara loads it from an XML file next to the project, and ReadMatchParaByLandedor
 * rebuilds it from rules applied to type and family names. SetMatchPara and DeleteMatchPara edit
 * it in memory, and ExportMatchPara writes it back to the same path that ReturnParaPath gives the
 * reader. Both fillers clear m_pi first, so the last one called decides its contents. The
 * remaining methods look up elements in m_tCmd.Doc by integer id.
 */
using Autodesk.Revit.DB;
using RevitTool;
using RevitElment;

using System.Collections.Generic;

using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Drawing;

namespace RevitModel
{
    public class Hi_PiParameter
    {
        /// <summary>
        /// Source of the Revit document (Doc) and command data (commandData) used by every lookup
        /// and by the element-walking helpers.
        /// </summary>
        Hi_TCommandData m_tCmd;
        /// <summary>
        /// Keyed by the IntegerValue of a wall type, floor type or family id. Entries live only in
        /// memory until ExportMatchPara writes them.
        /// </summary>
        Dictionary<int, PiSection> m_pi = new Dictionary<int, PiSection>();
        public Hi_PiParameter(Hi_TCommandData cmd)
        {
            m_tCmd = cmd;
        }


        /// <summary>
        /// Gives the display label for a category value. Any value without a case returns an empty
        /// string.
        /// </summary>
        public string GetNameByEnum(EN_PIRVTTYPE enumType)
        {
            switch(enumType)
            {
                case EN_PIRVTTYPE.PI_BASEWALL:
                    return "基本墙";
                case EN_PIRVTTYPE.PI_STRUCTCOLUMN:
                    return "结构柱";
                case EN_PIRVTTYPE.PI_STRUCTFRAMING:
                    return "结构框架";
                case EN_PIRVTTYPE.PI_DOOR:
                    return "门";
                case EN_PIRVTTYPE.PI_WINDOWS:
                    return "窗";
                case EN_PIRVTTYPE.PI_OPENING:
                    return "洞口";
                case EN_PIRVTTYPE.PI_SLAB:
                    return "楼板";
                default:
                    return "";
            }
        }


        /// <summary>
        /// Builds the pickable list for one category. Walls and slabs carry type ids, openings
        /// carry built ids, and columns, framing, windows and doors carry family ids. This is why
        /// ReturnSymbolList and ReturnSymbolLenPara also accept a family id.
        /// </summary>
        public List<PiRvttype> GetRevitType(EN_PIRVTTYPE enType)
        {
            List<PiRvttype> rvtTypeList = new List<PiRvttype>();

            Hi_RcTravelElement revitTravel = new Hi_RcTravelElement(m_tCmd.commandData);
            List<Hi_RcFamily> listFamily = new List<Hi_RcFamily>();
            // Walls, openings and slabs each return from their own branch. Only the four family
            // categories reach the shared loop at the end.
            if (enType == EN_PIRVTTYPE.PI_BASEWALL)
            {
                //墙类型
                List<Hi_RcWallType> listWallType = revitTravel.ReturnExistWallType();
                foreach (Hi_RcWallType rc in listWallType)
                {
                    PiRvttype rvtType = new PiRvttype();
                    rvtType.elemID = rc.wallType.Id;
                    rvtType.type = enType;
                    rvtType.strName = rc.Name;
                    rvtTypeList.Add(rvtType);
                }
                return rvtTypeList;
            }

            else if (enType == EN_PIRVTTYPE.PI_OPENING)
            {
                //洞口
                List<int> nWidthList = new List<int>();
                List<int> nHeightList = new List<int>();
                // Fills two parallel lists. The loop indexes both by position, so they are
                // expected to have the same length.
                revitTravel.ReturnOpeningSymbol(ref nWidthList, ref nHeightList);
                for (int i = 0; i < nWidthList.Count; i++)
                {
                    PiRvttype rvtType = new PiRvttype();
                    // The id packs the size as width * 10000 + height, so 900 by 2100 gives
                    // 9002100. The pair can be read back as id / 10000 and id % 10000 only while
                    // the height stays below 10000.
                    rvtType.elemID = new ElementId(nWidthList[i] * 10000 + nHeightList[i]);
                    rvtType.type = enType;
                    rvtType.strName = nWidthList[i].ToString() + "X" + nHeightList[i].ToString();
                    rvtTypeList.Add(rvtType);
                }

                return rvtTypeList;
            }

            else if (enType == EN_PIRVTTYPE.PI_SLAB)
            {
                List<Hi_RcFloorType> listFloorType = revitTravel.ReturnExistFloorType();
                foreach (Hi_RcFloorType rc in listFloorType)
                {
                    PiRvttype rvtType = new PiRvttype();
                    rvtType.elemID = rc.floorType.Id;
                    rvtType.type = enType;
                    rvtType.strName = rc.Name;
                    rvtTypeList.Add(rvtType);
                }
                return rvtTypeList;
            }
            else if (enType == EN_PIRVTTYPE.PI_STRUCTCOLUMN)
                listFamily = revitTravel.ReturnExistStructColumnFamily();
            else if (enType == EN_PIRVTTYPE.PI_STRUCTFRAMING)
                listFamily = revitTravel.ReturnExistStructFramingFamily();
            else if (enType == EN_PIRVTTYPE.PI_WINDOWS)
                listFamily = revitTravel.ReturnExistWindowFamily();
            else if (enType == EN_PIRVTTYPE.PI_DOOR)
                listFamily = revitTravel.ReturnExistDoorFamily();

            foreach (Hi_RcFamily rc in listFamily)
            {
                PiRvttype rvtType = new PiRvttype();
                rvtType.elemID = rc.family.Id;
                rvtType.type = enType;
                rvtType.strName = rc.Name;
                rvtTypeList.Add(rvtType);
            }
            return rvtTypeList;
        }

        /// <summary>
        /// -1 is the integer value of ElementId.InvalidElementId. Returning null lets the caller
        /// show no picture instead of asking for a thumbnail. Any other id gives a 215 by 203
        /// bitmap from the helper.
        /// </summary>
        public System.Drawing.Bitmap ReturnSymbolPic(ElementId elemid)
        {
            if(elemid.IntegerValue == -1)
            {
                return null;
            }

            Bitmap bm = Hi_TElement.ReturnElementBmp(m_tCmd.Doc, elemid, new Size(215, 203));
            return bm;
        }

        /// <summary>
        /// Loads a preview image named after the section kind from the Images\NORRATROSection
        /// folder under the program path.
        /// </summary>
        public System.Drawing.Image ReturnNorratroImage(int nSecType)
        {
            System.Drawing.Image img = null;
            string strName = "";
            // -1, -2 and -3 are reserved for the wall, opening and slab images. Every other value must
            // be a valid EN_SECTIONTYPE, or the image file name will not match.
            if(nSecType == -1)
            {
                strName = "墙";
            }
            else if (nSecType == -2)
            {
                strName = "洞口";
            }
            else if (nSecType == -3)
            {
                strName = "楼板";
            }
            else
            {
                strName = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)nSecType);
            }

            string strPath = Hi_TFilePath.ReturnProgramPath() + "Images\\NORRATROSection\\" + strName + ".png";
            // Backslashes are turned into the platform separator before loading. Image.FromFile
            // throws if the file is missing, and it keeps the file open until the returned Image
            // is disposed.
            img = Image.FromFile(strPath.Replace('\\', Path.DirectorySeparatorChar));

            return img;
                                                                  
        }

        /// <summary>
        /// Accepts either a family symbol id or a family id. It returns null when no element has
        /// the id, and an empty list when no symbol can be found. Otherwise it returns the names of
        /// the symbol's length parameters.
        /// </summary>
        public List<string> ReturnSymbolLenPara(int nElemID)
        {
            //type转换
            ElementId rvtID = new ElementId(nElemID);
            Element elem = m_tCmd.Doc.GetElement(rvtID);
            if(elem == null)
            {
                return null;
            }
            FamilySymbol symbol = elem as FamilySymbol;
            if(symbol == null)
            {
                Family family = elem as Family;
                if (family != null)
                {
                    // For a family, the first symbol id in the order GetFamilySymbolIds returns
                    // stands in for the whole family. A family with no symbols falls through to
                    // the empty-list return.
                    List<ElementId> eleList = family.GetFamilySymbolIds().ToList();
                    if(eleList.Count != 0)
                    {
                        symbol = m_tCmd.Doc.GetElement(eleList[0]) as FamilySymbol;
                    }
                }
            }
            if(symbol == null)
            {
                return new List<string>();
            }
            // Only the keys are kept, and the length values in the dictionary are dropped.
            Dictionary<string, double> dict = Hi_TPara.FindElementLengthPara(m_tCmd.Doc, symbol.Id, false);
            List<string> listKey = dict.Keys.ToList();

            return listKey;
        }

        /// <summary>
        /// Returns null when the id names no element, and an empty list when the element exists but
        /// is not a Family, such as a wall type id.
        /// </summary>
        public List<ElementId> ReturnSymbolList(int nElemID)
        {
            List<ElementId> list = new List<ElementId>();
            //type转换
            ElementId rvtID = new ElementId(nElemID);
            Element elem = m_tCmd.Doc.GetElement(rvtID);
            if (elem == null)
            {
                return null;
            }            
            Family family = elem as Family;
            if (family != null)
            {
                list = family.GetFamilySymbolIds().ToList();
            }
            
            return list;
        }


        /// <summary>
        /// The id must name an existing element. This method has no null check, so an unknown id
        /// ends in an exception.
        /// </summary>
        public string ReturnElementName(int nElemID)
        {
            //type转换
            ElementId rvtID = new ElementId(nElemID);
            return m_tCmd.Doc.GetElement(rvtID).Name;            
        }

        /// <summary>
        /// Returns -1 when the id is missing or is not a WallType. Otherwise it returns the
        /// thickness computed by Hi_RcWallType.
        /// </summary>
        public int ReturnWallThick(int nElemID)
        {
            //type转换
            ElementId rvtID = new ElementId(nElemID);

            Element elem = m_tCmd.Doc.GetElement(rvtID);
            if(elem == null)
            {
                return -1;
            }
            WallType symbol = elem as WallType;
            if(symbol == null)
            {
                return -1;
            }
            Hi_RcWallType rcWall = new Hi_RcWallType(m_tCmd.commandData, symbol);
            // Abs makes the result non-negative, so it can never be confused with the -1 failure
            // value.
            int nThick = System.Math.Abs(rcWall.Thick);
            return nThick;
        }

        /// <summary>
        /// Mirrors ReturnWallThick for FloorType. It returns -1 for a missing or non-floor element,
        /// otherwise the absolute thickness.
        /// </summary>
        public int ReturnSlabThick(int nElemID)
        {
            //type转换
            ElementId rvtID = new ElementId(nElemID);

            Element elem = m_tCmd.Doc.GetElement(rvtID);
            if (elem == null)
            {
                return -1;
            }
            FloorType floorType = elem as FloorType;
            if (floorType == null)
            {
                return -1;
            }
            Hi_RcFloorType rcFloor = new Hi_RcFloorType(m_tCmd.commandData, floorType);
            int nThick = System.Math.Abs(rcFloor.Thick);
            return nThick;
        }

        /// <summary>
        /// Returns an empty string when the element is missing. Otherwise it returns the named
        /// parameter's value as text through Hi_TPara.
        /// </summary>
        public string ReturnSymbolValue(int nElemID, string paraName)
        {
            ElementId rvtID = new ElementId(nElemID);
            Element elem = m_tCmd.Doc.GetElement(rvtID);
            if (elem == null)
            {
                return "";
            }

            string strValue = Hi_TPara.GetParaString(elem, paraName);
            return strValue;
        }

        /// <summary>
        /// Shows a message box and returns false when the match file is missing. For an unsaved
        /// document the path is empty and File.Exists is false, so the message also appears then.
        /// </summary>
        public bool bFileExist()
        {
            //读取匹配信息
            string strPath = ReturnParaPath();
            if (!File.Exists(strPath))
            {
                System.Windows.Forms.MessageBox.Show("未找到截面匹配文件，请在项目信息中匹配项目截面!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null for an id with no entry, so callers must check before using the record.
        /// </summary>
        public PiSection ReturnMatchPara(int nElement)
        {
            if(!m_pi.ContainsKey(nElement))
            {
                return null;
            }
            return m_pi[nElement];
        }

        /// <summary>
        /// Inserts the record, or replaces the one already stored under the id.
        /// </summary>
        public void SetMatchPara(int nElement, PiSection pi)
        {
            if (m_pi.ContainsKey(nElement))
            {
                m_pi[nElement] = pi;
            }
            else
            {
                m_pi.Add(nElement, pi);
            }
        }

        /// <summary>
        /// Removing an id that has no entry does nothing.
        /// </summary>
        public void DeleteMatchPara(int nElement)
        {
            if (m_pi.ContainsKey(nElement))
            {
                m_pi.Remove(nElement);
            }            
        }

        public string ReturnParaPath()
        {
            // Cuts the last four characters off the project path, which assumes a three-letter
            // extension such as ".rvt". "C:\\a\\b.rvt" becomes "C:\\a\\b_PI.ini". A path shorter
            // than four characters, as for an unsaved document, gives an empty string.
            if (m_tCmd.Doc.PathName.Length < 4)
            {
                return "";
            }
            string strPath =m_tCmd.Doc.PathName.Substring(0, m_tCmd.Doc.PathName.Length - 4)+"_PI.ini";
            return strPath;
        }
        
        /// <summary>
        /// Writes m_pi as XML. The root is ParaInfo, with one Section per entry carrying ID and
        /// Type, and under it one MatchInfo per pair with NorratroPara and RevitPara attributes.
        /// This is the shape ReadMatchPara expects. For an unsaved document it returns without
        /// writing.
        /// </summary>
        public void ExportMatchPara()
        {
            //写匹配信息
            string strPath = ReturnParaPath();
            if (strPath == "")
            {
                return;
            }
            // The old file is deleted before the new document is built and saved.
            if (File.Exists(strPath))
            {
                File.Delete(strPath);
            }
            
            //写xml文档
            XDocument xDoc = new XDocument(); //xml文档
            
            //根元素
            XElement xRoot = new XElement("ParaInfo");  
            foreach (KeyValuePair<int, PiSection> pp in m_pi)
            {
                XAttribute xID = new XAttribute("ID", pp.Key);
                XAttribute xType = new XAttribute("Type", pp.Value.secType);

                XElement xSection = new XElement("Section", xID, xType);
                PiSection section = pp.Value;
                foreach(KeyValuePair<string, string> ss in pp.Value.paraValue)
                {
                    XElement xInfo = new XElement("MatchInfo", 
                        new XAttribute("NorratroPara", ss.Key),
                        new XAttribute("RevitPara", ss.Value));
                    xSection.Add(xInfo);
                }
                
                xRoot.Add(xSection);
            }

            xDoc.Add(xRoot);
            // The root is added just above, so an empty m_pi still saves a file holding only an
            // empty ParaInfo element.
            if (xDoc.Elements().Count() != 0)
            {
                xDoc.Save(strPath);
            }
        }

        /// <summary>
        /// Clears m_pi before anything else, so a missing file returns false and leaves the map
        /// empty. If the file has no ParaInfo root, xRoot is null and the loop throws.
        /// </summary>
        public bool ReadMatchPara()
        {
            m_pi.Clear();
            string strPath = ReturnParaPath();
            if (!File.Exists(strPath))
            {
                return false;
            }

            XDocument xDoc = XDocument.Load(strPath);
            XElement xRoot = xDoc.Element("ParaInfo");
            // Only child elements named "Section" are read, and others are skipped. A Section
            // missing its ID or Type attribute, or holding a non-numeric value, throws. A
            // duplicate ID, or a duplicate NorratroPara inside one Section, also throws on Add.
            foreach (XElement node in xRoot.Elements())
            {
                if (node.Name.ToString() == "Section")
                {
                    //解析节点
                    int nElementID = System.Convert.ToInt32(node.Attribute("ID").Value.ToString());
                    PiSection pi = new PiSection();
                    pi.secType = System.Convert.ToInt32(node.Attribute("Type").Value.ToString());

                    
                    //找到匹配信息
                    foreach (XElement sub in node.Elements())
                    {
                        // Every child of a Section is read as a match pair, whatever its element
                        // name, and a missing attribute throws.
                        string strNorratroPara = sub.Attribute("NorratroPara").Value.ToString();
                        string strRevitPara = sub.Attribute("RevitPara").Value.ToString();
                        pi.paraValue.Add(strNorratroPara, strRevitPara);
                    }
                    m_pi.Add(nElementID, pi);
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces m_pi with defaults inferred from names in the model, with no file involved.
        /// Walls and floors come from ReturnWallType and ReturnFloorType, which are not the Exist
        /// methods that GetRevitType uses.
        /// </summary>
        public void ReadMatchParaByLandedor()
        {
            //设置墙数值
            m_pi.Clear();
            Hi_RcTravelElement rcTra = new Hi_RcTravelElement(m_tCmd.commandData);
            List<Hi_RcWallType> listWallType = rcTra.ReturnWallType();
            foreach(Hi_RcWallType rc in listWallType)
            {
                // Only wall types whose name contains one of two keywords get an entry, and all
                // other wall types are skipped.
                if(rc.Name.Contains("剪力墙") || rc.Name.Contains("挡土墙"))
                {
                    PiSection pi = new PiSection();
                    // The negative secType values used here and below (-1 for walls, -3 for slabs,
                    // -14 for the outer box) are not real section types. ReturnNorratroImage maps only
                    // -1, -2 and -3 to image names and casts every other value to EN_SECTIONTYPE.
                    pi.secType = -1;
                    pi.paraValue.Add("截面类型", "矩形");
                    // Wall and slab entries store the thickness number itself as text. The family
                    // entries below store short letter strings instead.
                    pi.paraValue.Add("厚度(mm)", rc.Thick.ToString());
                    pi.paraValue.Add("材料类别", "混凝土");
                    // Dictionary.Add throws if the same id was already added earlier in this
                    // rebuild.
                    m_pi.Add(rc.wallType.Id.IntegerValue, pi);
                }
            }

            List<Hi_RcFloorType> listFloorType = rcTra.ReturnFloorType();
            foreach (Hi_RcFloorType rc in listFloorType)
            {
                if (rc.Name.Contains("结构"))
                {
                    PiSection pi = new PiSection();
                    pi.secType = -3;
                    pi.paraValue.Add("截面类型", "矩形");
                    pi.paraValue.Add("厚度(mm)", rc.Thick.ToString());
                    pi.paraValue.Add("材料类别", "混凝土");
                    m_pi.Add(rc.floorType.Id.IntegerValue, pi);
                }
            }

            // The first pass covers structural column families and the second covers structural
            // framing families. Both apply the same name rules.
            for (int m = 0; m < 2; m++)
            {
                List<Hi_RcFamily> listFamily = null;
                if (m == 0)
                    listFamily = rcTra.ReturnExistStructColumnFamily();
                else if(m == 1)
                    listFamily = rcTra.ReturnExistStructFramingFamily(); 

                foreach (Hi_RcFamily rc in listFamily)
                {
                    if (rc.Name.Contains("混凝土"))
                    {
                        PiSection pi = new PiSection();

                        // Spaces are removed only for the nested tests under the first branch. The
                        // later rectangle and circle tests check rc.Name as it is.
                        string strName = rc.Name.Replace(" ", "");
                        // Each chain of tests stops at the first keyword found, so order decides
                        // the result. For example, a name containing both 外箱形 and 十字形 gets secType
                        // -14.
                        if(strName.Contains("型钢"))
                        {
                            if(strName.Contains("矩形"))
                            {
                                if (strName.Contains("外箱形"))
                                {
                                    pi.secType = -14;
                                    pi.paraValue.Add("截面类型", "箱形劲");
                                    pi.paraValue.Add("截面总宽度B", "b");
                                    pi.paraValue.Add("截面总高度H", "h");
                                    pi.paraValue.Add("箱形截面总宽度U", "u");
                                    pi.paraValue.Add("箱形截面总高度T", "t");
                                    pi.paraValue.Add("箱形上下壁厚D", "d");
                                    pi.paraValue.Add("箱形左右壁厚F", "f");
                                }
                                else if (strName.Contains("内箱形"))
                                {
                                    pi.secType = 14;
                                    pi.paraValue.Add("截面类型", "箱形劲");
                                    pi.paraValue.Add("截面总宽度B", "b");
                                    pi.paraValue.Add("截面总高度H", "h");
                                    pi.paraValue.Add("箱形截面总宽度U", "u");
                                    pi.paraValue.Add("箱形截面总高度T", "t");
                                    pi.paraValue.Add("箱形上下壁厚D", "d");
                                    pi.paraValue.Add("箱形左右壁厚F", "f");
                                }
                                else if(strName.Contains("十字形"))
                                {
                                    pi.secType = 15;
                                    pi.paraValue.Add("截面类型", "十字劲");
                                    pi.paraValue.Add("截面总宽度B", "b");
                                    pi.paraValue.Add("截面总高度H", "h");                            
                                    pi.paraValue.Add("纵向工形腹板厚度U", "u");
                                    pi.paraValue.Add("纵向工形翼缘厚度T", "t");
                                    pi.paraValue.Add("纵向工形截面总高D", "d");
                                    pi.paraValue.Add("纵向工形翼缘宽度F", "f");
                                }
                                else if(strName.Contains("H形"))
                                {                                    
                                    pi.secType = 13;
                                    pi.paraValue.Add("截面类型", "工形劲");
                                    pi.paraValue.Add("截面总宽度B", "b");
                                    pi.paraValue.Add("截面总高度H", "h");
                                    pi.paraValue.Add("工形腹板厚度U", "u");
                                    pi.paraValue.Add("工形总高度T", "t");
                                    pi.paraValue.Add("工形翼缘宽度D", "d");
                                    pi.paraValue.Add("工形翼缘厚度F", "f");
                                }
                            }
                            else if(strName.Contains("圆形"))
                            {
                                // The inner-circle test runs before the outer-circle test. A name
                                // containing both 内圆形 and 外圆形 therefore becomes type 104, not 12.
                                if(strName.Contains("十字形"))
                                {
                                    pi.secType = 105;
                                    pi.paraValue.Add("截面类型", "外圆内十字劲");
                                    pi.paraValue.Add("圆形直径B", "b");                         
                                    pi.paraValue.Add("纵向工形腹板厚度U", "u");
                                    pi.paraValue.Add("纵向工形翼缘厚度T", "t");
                                    pi.paraValue.Add("纵向工形截面总高D", "d");
                                    pi.paraValue.Add("纵向工形翼缘宽度F", "f");
                                    pi.paraValue.Add("横向工形腹板厚度U1", "u1");
                                    pi.paraValue.Add("横向工形翼缘厚度T1", "t1");                         
                                    pi.paraValue.Add("横向工形截面总高D1", "d1");
                                    pi.paraValue.Add("横向工形翼缘宽度F1", "f1");
                                }
                                else if(strName.Contains("内圆形"))
                                {
                                    pi.secType = 104;
                                    pi.paraValue.Add("截面类型", "外圆内圆形劲");
                                    pi.paraValue.Add("截面直径B", "b");
                                    pi.paraValue.Add("钢管外径H", "h");
                                    pi.paraValue.Add("钢管内径U", "u");
                                }
                                else if(strName.Contains("H形"))
                                {
                                    pi.secType = 103;
                                    pi.paraValue.Add("截面类型", "外圆内工形劲");
                                    pi.paraValue.Add("圆形直径B", "b");
                                    pi.paraValue.Add("工形腹板厚度U", "u");
                                    pi.paraValue.Add("工形翼缘厚度T", "t");
                                    pi.paraValue.Add("工形截面总高D", "d");
                                    pi.paraValue.Add("工形翼缘厚度F", "f");
                                }
                                else if (strName.Contains("外圆形"))
                                {
                                    pi.secType = 12;
                                    pi.paraValue.Add("截面类型", "圆形劲");
                                    pi.paraValue.Add("截面直径B", "b");
                                    pi.paraValue.Add("钢管外径H", "h");
                                }
                            }
                        }
                        else if (rc.Name.Contains("矩形"))
                        {
                            pi.secType = 1;
                            pi.paraValue.Add("截面类型", "矩形");
                            // The L-shaped case stores upper-case B and H, while every other
                            // rectangle stores lower-case b and h.
                            if (rc.Name.Contains("L形"))
                            {
                                pi.paraValue.Add("截面总宽度B", "B");
                                pi.paraValue.Add("截面总高度H", "H");
                            }
                            else
                            {
                                pi.paraValue.Add("截面总宽度B", "b");
                                pi.paraValue.Add("截面总高度H", "h");
                            }
                            
                        }
                        else if (rc.Name.Contains("圆形"))
                        {
                            pi.secType = 2;
                            pi.paraValue.Add("截面类型", "圆形");
                            pi.paraValue.Add("圆形直径B", "b");
                        }
                        // Every concrete family reaches this point, including ones that no shape
                        // test matched. Those entries carry only this material pair and whatever
                        // secType a new PiSection starts with.
                        pi.paraValue.Add("材料类别", "混凝土");
                        // Add throws if the same family id was already added earlier in this
                        // rebuild, including from the other pass.
                        m_pi.Add(rc.family.Id.IntegerValue, pi);
                    }
                }
            }
        }
    }
}
