/*
 * Copies reinforcement descriptions from the structural design data into text parameters on Revit
 * columns, beams, walls, floors and direct shapes. The Return…ParaName methods list the rebar item
 * names for each member kind. The matching Bind…PreShareParamter method turns such a list into
 * shared text parameters and binds them to one Revit category. Each Insert… method opens one
 * transaction and loads design data located from the document path. It then walks the Revit
 * elements, converts their geometry into design coordinates through m_Bopera, looks up the design
 * member, and writes one value per key through the Return…Value helpers and m_OpInsert. keyList
 * and valueList are parallel: keyList[i] names the rebar item, valueList[i] names the element
 * parameter that receives it, and elements lacking that parameter are skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using RevitElment;
using RevitGeo;
using RevitTool;
using RevitData;

using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace RevitModel
{
    /// <summary>
    /// 插入钢筋信息
    /// 柱 梁 墙体 墙梁 边缘构件 楼板 通用构件
    /// </summary>
    public class Hi_OperaInsertRebarInfo
    {
        //属性
        private Hi_TCommandData m_Cmd; ///通用命令数据
        /// <summary>
        /// Built in the constructor from the same command data and BP operation; every Insert…
        /// method writes values through its InsertParaValue, passing the element and the parameter
        /// found on it.
        /// </summary>
        private Hi_OperaInsertPreInfo m_OpInsert;//插入信息类
        /// <summary>
        /// Converts between Revit coordinates and the design model's: CvR2Y moves Revit points and
        /// curves into design coordinates before lookups, CvY2R moves design points into Revit, and
        /// EccZR2Y converts a height.
        /// </summary>
        public Hi_BpOperation m_Bopera;///构件BP的操作类


        /// <summary>
        /// The insert helper receives the same cmd and pera, so both objects act on the same
        /// document and the same coordinate conversion.
        /// </summary>
        public Hi_OperaInsertRebarInfo(Hi_TCommandData cmd, Hi_BpOperation pera)
        {
            m_Cmd = cmd;
            m_Bopera = pera;
            m_OpInsert = new Hi_OperaInsertPreInfo(cmd, pera);
        }

        /// <summary>
        /// 返回柱钢筋信息参数列表
        /// </summary>
        public List<string> ReturnColumnParaName()
        {
            // Each call builds a new list, so a caller may trim or reorder its copy; the names
            // must stay identical to the case labels in ReturnColumnValue or the lookup yields an
            // empty string.
            List<string> paraName = new List<string> 
            { 
              "柱截面",
              "柱名称",
              "角筋",
              "B边纵筋",
              "H边纵筋",  
              "箍筋肢数",
               "节点核心区箍筋",
            };
            return paraName;
        }

        /// <summary>
        /// 返回梁钢筋信息参数列表
        /// </summary>
        public List<string> ReturnBeamParaName()
        {
            // ReturnBeamValue casts the position of a name in this list straight to
            // ENUM_RCBEAMLABEL, so inserting or reordering entries changes which label is
            // formatted for a given name.
            List<string> paraName = new List<string> 
            { 
              "下筋",
              "左支座筋",
              "右支座筋",
              "通长筋与架立筋",
              "箍筋",
              "腰筋", 
              "腰筋拉结筋",
               "截面尺寸",
               "高差",
               "梁名称",
            };
            return paraName;
        }
        /// <summary>
        /// 返回墙体钢筋信息参数列表
        /// </summary>
        ///
        public List<string> ReturnWallBodyParaName()
        {
            // Names must match the case labels in ReturnWallBodyValue; for each name the wall
            // insert joins the values of the wall pieces found on either side of an opening.
            List<string> paraName = new List<string> 
            { 
              "墙身名称",
              "水平分布筋",
              "外皮水平分布筋",
              "内皮水平分布筋",
              "内部水平分布筋",
              "竖向分布筋",
              "外皮竖向分布筋",
              "内皮竖向分布筋",
              "内部竖向分布筋",
              "拉筋",
              "拉筋类型",
              "分布筋排数",
            };
            return paraName;
        }
        /// <summary>
        /// 返回墙梁钢筋信息参数列表
        /// </summary>
        /// 
        public List<string> ReturnWallBeamParaName()
        {
            // As with the beam list, ReturnWallBeamValue casts each name's index here to
            // EnumRcWallBeamLabel, so the order of entries is part of how values are chosen.
            List<string> paraName = new List<string> 
            { 
              "下筋",
              "上筋",
              "箍筋",
              "腰筋",
              "对角斜筋",
              "对角暗撑的箍筋",
              "截面尺寸",
              "高差",
              "墙梁名称",
            };
            return paraName;
        }
        /// <summary>
        /// 返回边缘构件钢筋信息参数列表
        /// </summary>
        /// 
        public List<string> ReturnEdgeMemberParaName()
        {
            // Matched by the switch in ReturnEdgeMemberValue; the same names serve both the
            // column-shaped and the direct-shape edge members in InsertRebarInfoToEdgeMember.
            List<string> paraName = new List<string> 
            { 
                 "边缘构件名称",
                 "纵筋",
                 "箍筋",
            };
            return paraName;
        }

        /// <summary>
        /// 返回板钢筋信息参数列表
        /// </summary>
        /// 
        public List<string> ReturnSlabParaName()
        {
            // Each name selects one of the four text fields of an RcSlab_BOTTOMCALTYPE record in
            // ReturnSlabValue.
            List<string> paraName = new List<string> 
            { 
                "板底X向",
                "板底Y向",
                "板顶X向",
                "板顶Y向",
            };
            return paraName;
        }


        /// <summary>
        /// 返回柱钢筋信息参数列表对应的值
        /// </summary>
        public string ReturnColumnValue(string strName, Hi_ColSpan colSpan)
        {
            // Dispatches on the display name; a name outside ReturnColumnParaName takes the
            // default and returns an empty string, which the callers still write into the
            // parameter.
            switch (strName)
            {
                case ("柱截面"):
                    return colSpan.FormatSeciton();
                case ("柱名称"):
                    return colSpan.Name();
                case ("角筋"):
                    return colSpan.MainBarCorner();
                case ("B边纵筋"):
                    return colSpan.MainBarB();
                case ("H边纵筋"):
                    return colSpan.MainBarH();
                case ("箍筋肢数"):
                    return colSpan.FormatHoopBarNum();
                case ("节点核心区箍筋"):
                    return colSpan.FormatHoopBar();
                default:
                    return "";

            }
        }

        /// <summary>
        /// 返回梁钢筋信息参数列表对应的值
        /// </summary>
        public string ReturnBeamValue(string strName, Hi_BeamSpan beamSpan)
        {
            // The name's index in the beam list becomes the label enum, so this method depends on
            // ReturnBeamParaName keeping its order.
            List<string> paraName = ReturnBeamParaName();
            int i = paraName.IndexOf(strName);

            ENUM_RCBEAMLABEL en = (ENUM_RCBEAMLABEL)i;

            string strValue = beamSpan.FormatLabelModify(en);
            if (en == ENUM_RCBEAMLABEL.BEAM_NAME)///梁名称后续追加贯通跨数量
            {
                // Example: if FormatLabelModify gives KL1 for a beam whose CntBeam has 3 spans,
                // the written value is KL1(3).
                strValue += "(" + beamSpan.CntBeam.NumSpan().ToString() + ")";
            }
            return strValue;
        }
        /// <summary>
        /// 返回墙体钢筋信息参数列表对应的值
        /// </summary>
        /// 
        public string ReturnWallBodyValue(string strName, Hi_RcWallBody wbSpan)
        {
            // A name not listed returns an empty string; the wall insert concatenates one result
            // per wall piece, so an empty result adds nothing to the joined text.
            switch (strName)
            {
                case ("墙身名称"):
                    return wbSpan.Name();
                case ("水平分布筋"):
                    return wbSpan.HoriBar();
                case ("外皮水平分布筋"):
                    return wbSpan.HoriBarOS();
                case ("内皮水平分布筋"):
                    return wbSpan.HoriBarIS();
                case ("内部水平分布筋"):
                    return wbSpan.HoriBarIn();
                case ("竖向分布筋"):
                    return wbSpan.VertBar();
                case ("外皮竖向分布筋"):
                    return wbSpan.VertBarOS();
                case ("内皮竖向分布筋"):
                    return wbSpan.VertBarIS();
                case ("内部竖向分布筋"):
                    return wbSpan.VertBarIn();
                case ("拉筋"):
                    return wbSpan.TieBarSpec();
                case ("拉筋类型"):
                    return wbSpan.TieBarType();
                case ("分布筋排数"):
                    // The row count is the only numeric item and is turned into text here so every
                    // result is a string.
                    return wbSpan.NumRow().ToString();
                default:
                    return "";

            }
        }
        /// <summary>
        /// 返回墙梁钢筋信息参数列表对应的值
        /// </summary>
        /// 
        public string ReturnWallBeamValue(string strName, Hi_RcWallBeam wbSpan)
        {
            // Same index-to-enum pattern as the beam lookup, but with no span-count suffix added.
            List<string> paraName = ReturnWallBeamParaName();
            int i = paraName.IndexOf(strName);
            EnumRcWallBeamLabel en = (EnumRcWallBeamLabel)i;
            return wbSpan.FormatLabel(en);
        }
        /// <summary>
        /// 返回边缘构件钢筋信息参数列表对应的值
        /// </summary>
        /// 
        public string ReturnEdgeMemberValue(string strName, Hi_RcEdgeM emSpan)
        {
            // Names other than the three listed fall through to the empty string after the switch.
            switch (strName)
            {
                case ("边缘构件名称"):
                    return emSpan.Name();
                case ("纵筋"):
                    return emSpan.FormatMainBar();
                case ("箍筋"):
                    return emSpan.FormatLsHoopBar();
            }
            return "";
        }

        /// <summary>
        /// 返回楼板钢筋信息参数列表对应的值
        /// </summary>
        /// 
        public string ReturnSlabValue(string strName,RcSlab_BOTTOMCALTYPE  sbRebar)
        {
            // Returns the stored strings as they are; the record itself is chosen by slab ID in
            // InsertRebarInfoToSlab.
            switch (strName)
            {
                case ("板底X向"):
                    return sbRebar.strInfoX;
                case ("板底Y向"):
                    return sbRebar.strInfoY;
                case ("板顶X向"):
                    return sbRebar.strInfo_TopX;
                case ("板顶Y向"):
                    return sbRebar.strInfo_TopY;
            }
            return "";
        }

        /// <summary>
        ///预绑定柱钢筋信息参数
        /// </summary>
        public void BindColumnPreShareParamter(List<string> paraList)
        {
            //事务处理开始 
           Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

           // Adds the text definitions to the shared-parameter group before the binding step
           // attaches the same names to the category, all inside the one transaction.
           BindRebarShareParamter(paraList);
           //绑定共享参数 
           Category beamCategory = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns);
           // Column binding also covers InsertRebarInfoToEdgeMember and InsertRebarInfoToBKZ,
           // which write into structural column instances as well.
           Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, beamCategory, "钢筋信息", paraList, BuiltInParameterGroup.PG_STRUCTURAL);
            //事务处理结束
           Hi_TSystem.TransEnd(trans);
        }
     
        /// <summary>
        ///预绑定梁钢筋信息参数
        /// </summary>
        public void BindBeamPreShareParamter(List<string> paraList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // Same two steps as the column binding, applied to structural framing.
            BindRebarShareParamter(paraList);
            //绑定共享参数 
            Category beamCategory = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming);
            // Framing is the category whose instances InsertRebarInfoToBeam collects with
            // ReturnFamilyInstance.
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, beamCategory, "钢筋信息", paraList, BuiltInParameterGroup.PG_STRUCTURAL);
            //事务处理结束
            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        ///预绑定墙钢筋信息参数
        /// </summary>
        public void BindWallPreShareParamter(List<string> paraList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // Same two steps, applied to walls.
            BindRebarShareParamter(paraList);
            //绑定共享参数 
            Category beamCategory = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Walls);
            // Walls carry both wall-body and wall-beam values, so this one binding serves
            // InsertRebarInfoToWallBody and InsertRebarInfoToWallBeam.
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, beamCategory, "钢筋信息", paraList, BuiltInParameterGroup.PG_STRUCTURAL);
            //事务处理结束
            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        ///预绑定楼板钢筋信息参数
        /// </summary>
        public void BindSlabPreShareParamter(List<string> paraList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // Same two steps, applied to floors.
            BindRebarShareParamter(paraList);
            //绑定共享参数 
            Category beamCategory = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Floors);
            // Floors receive the slab values written by InsertRebarInfoToSlab.
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, beamCategory, "钢筋信息", paraList, BuiltInParameterGroup.PG_STRUCTURAL);
            //事务处理结束
            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        ///预绑定通用模型钢筋信息参数
        /// </summary>
        public void BindGeneralPreShareParamter(List<string> paraList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // Same two steps, applied to generic models.
            BindRebarShareParamter(paraList);
            //绑定共享参数 
            Category beamCategory = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_GenericModel);
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, beamCategory, "钢筋信息", paraList, BuiltInParameterGroup.PG_STRUCTURAL);
            //事务处理结束
            Hi_TSystem.TransEnd(trans);
        }
       
        /// <summary>
        ///根据参数列表中对应的值给结构柱插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToColumn(List<string> keyList, List<string> valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // The design data file is derived from the Revit document's own path through
            // Hi_TFilePath.
            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            Hi_LoadRcData rcData = Hi_LoadRcData.LoadRcData(strFile);

            // Columns are loaded once for the whole model rather than per floor; if loading fails
            // the transaction is ended and nothing is written.
            bool b = rcData.LoadRcColumnData();//柱数据
            if (!b)
            {
                Hi_TSystem.TransEnd(trans);
                return;
            }
            Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);
            // Every structural column in the document is checked against the loaded column data.
            List<FamilyInstance> colList = travelEle.ReturnFamilyInstance(BuiltInCategory.OST_StructuralColumns);


            for (int i = 0; i < colList.Count; i++)
            {
                Hi_RcColumn rcCol = new Hi_RcColumn(m_Cmd.commandData, (FamilyInstance)colList[i]);
                // Columns without a location point cannot be matched and are skipped.
                if (rcCol.Point != null)
                {
                   //截取中点数据找构建数据
                    double dbZ=(rcCol.TopLevel.Elevation+rcCol.TopOffset+rcCol.BaseLevel.Elevation+rcCol.BaseOffset)*0.5;
                    // The lookup point sits at mid height, the mean of top and base (level
                    // elevation plus offset); e.g. base 0+0 and top 3000+0 give 1500, a height
                    // between that column's base and top.
                    Mi_XYZ geoPoint = new Mi_XYZ(rcCol.Point.X,rcCol.Point.Y,dbZ);

                    // The point is converted into design coordinates, where FindColSpanByColSegGeo
                    // searches.
                    Mi_XYZ cvChgPoint=m_Bopera.CvR2Y(geoPoint.Copy());
                   
                    //通过几何点得到构件的构建数据
                    Hi_ColSpan colSpan = rcData.FindColSpanByColSegGeo(cvChgPoint);
                    if (colSpan != null)
                    {
                        // keyList and valueList are walked together by index, so valueList needs
                        // at least keyList.Count entries.
                        for (int j = 0, cnt = keyList.Count; j < cnt; j++)
                        {
                            // The target parameter is found by name on the instance; a null result
                            // means this column lacks it, and that pair is skipped.
                            Parameter para = rcCol.Instance.LookupParameter(valueList[j]);
                            if (para != null)
                            {
                                string strValue = ReturnColumnValue(keyList[j], colSpan);
                                m_OpInsert.InsertParaValue(rcCol.Instance,para, strValue);
                            }
                        }
                    }
                }
            }
            // All writes happen inside the single transaction opened at the start.
            Hi_TSystem.TransEnd(trans);
        }
        /// <summary>
        ///根据参数列表中对应的值给结构梁插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToBeam(List<string>keyList,List<string>valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            Hi_LoadRcData rcData = Hi_LoadRcData.LoadRcData(strFile);
            // Beams are matched floor by floor, loading each floor's beam data in turn.
            for (int i = 0; i < rcData.FloorNum();i++ )
            {
                Hi_LoadFlrRcData flrRcData=rcData.FlrRcDataAt(i);

                flrRcData.LoadRcBeamData(true);//梁数据
                Hi_BuildFloor flrGeo = flrRcData.LoadFloorInfo();
                // A beam belongs to this floor when its reference level elevation is within 100 of
                // the floor top.
                double dbZ = flrGeo.FloorInfo().LevelTop;
                Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);
                // The full framing list is fetched again for every floor, so every beam is tested
                // against every floor.
                List<FamilyInstance> beamList = travelEle.ReturnFamilyInstance(BuiltInCategory.OST_StructuralFraming);
                for (int j = 0; j < beamList.Count; j++)
                {
                    Hi_RcFraming beam = new Hi_RcFraming(m_Cmd.commandData, (FamilyInstance)beamList[j]);
                    // Besides the level test, a beam needs an instance and a curve before its
                    // actual curve is converted.
                    if (beam.Instance != null && beam.Curve != null && Math.Abs(dbZ-beam.RefLevel.Elevation)<=100)
                    {
                        //通过几何线得到构件的构建数据
                       Mi_Curve cv=m_Bopera.CvR2Y(beam.ActrualCurve.Copy());
                        //查找构件
                        Hi_BeamSpan beamSpan=flrRcData.FindBeamSpanBySegGeo(cv);
                        // A beam with no design span at that location is left unchanged.
                        if (beamSpan != null)
                        {
                            for (int t = 0, cnt = keyList.Count; t < cnt; t++)
                            {
                                Parameter para = beam.Instance.LookupParameter(valueList[t]);
                                if (para != null)
                                {
                                    // Name values get the span count appended inside
                                    // ReturnBeamValue.
                                    string strValue = ReturnBeamValue(keyList[t], beamSpan);
                                    m_OpInsert.InsertParaValue(beam.Instance, para, strValue);                                   
                                }
                            }
                            
                        }                        
                    }
                }
            }
            Hi_TSystem.TransEnd(trans);           
        }
        /// <summary>
        ///根据参数列表中对应的值给结构墙插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToWallBody(List<string> keyList, List<string> valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            Hi_LoadRcData rcData = Hi_LoadRcData.LoadRcData(strFile);

            // Wall bodies are matched per floor after that floor's wall data is loaded.
            for (int i = 0; i < rcData.FloorNum(); i++)
            {
                Hi_LoadFlrRcData flrRcData = rcData.FlrRcDataAt(i);

                flrRcData.LoadRcWallData();//墙体数据
                Hi_BuildFloor flrGeo = flrRcData.LoadFloorInfo();///构建数据
                double dbZ = flrGeo.FloorInfo().LevelTop;
                // Top and bottom of the floor bound the wall's mid height in the test below.
                double dbZ1 = flrGeo.FloorInfo().LevelBottom;
                Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);
                List<Hi_RcWall> wallList = travelEle.ReturnWall();
               
                for (int j = 0; j < wallList.Count; j++)
                {
                    
                    Hi_RcWall rcWall = wallList[j];
                    if (rcWall.wall != null)
                    {
                        // Example: base level 3000, offset 0 and height 3600 give 3000 + 0 + 1800
                        // = 4800, which passes for a floor from 3000 to 6600; both bounds are
                        // inclusive.
                        double middleZ = rcWall.BaseConstraint.Elevation + rcWall.BaseOffset + rcWall.Height * 0.5;

                        if (dbZ >= middleZ && dbZ1 <= middleZ)
                        {
                            if (rcWall.Curve != null)
                            {
                                // Yields the whole location curve, or two pieces around the first
                                // hosted opening in an order GetWallBodyCv fixes.
                                List<Mi_Curve> bpCvList = GetWallBodyCv(m_Cmd.Doc, rcWall.wall);
                                List<Hi_RcWallBody> rcWBody = new List<Hi_RcWallBody>();
                                for (int k = 0; k < bpCvList.Count; k++)
                                {
                                    // Each piece is converted into design coordinates before the
                                    // wall-body lookup.
                                    Mi_Curve cv = m_Bopera.CvR2Y(bpCvList[k].Copy());
                                    Hi_WallBody body = flrRcData.FindWallbodyByGeo(cv);
                                    if (body != null)
                                    {
                                        // Pieces with no wall body, or with no reinforcement
                                        // record, are dropped, so rcWBody can hold fewer entries
                                        // than there were curves.
                                        Hi_RcWallBody rcWallBody = flrRcData.ReturnRcWallBody(body.RcWallBodyIdx());
                                        if (rcWallBody != null)
                                        {
                                            rcWBody.Add(rcWallBody);
                                        }
                                    }
                                }
                                for (int t = 0, cnt = keyList.Count; t < cnt; t++)
                                {
                                    Parameter para = rcWall.wall.LookupParameter(valueList[t]);
                                    if (para != null)
                                    {                                      
                                        // The text is built across the found bodies: one body
                                        // gives a, two give a|b; with none the empty string is
                                        // still written.
                                        String strTotal="";
                                        for (int y = 0; y < rcWBody.Count;y++ )
                                        {
                                            if (y == 1)
                                            {
                                                //和yjk一样要分开对外和对内
                                                strTotal += "|";
                                            }
                                            Hi_RcWallBody rbBody=rcWBody[y];                                       
                                            string strTep = ReturnWallBodyValue(keyList[t], rbBody);
                                            strTotal+=strTep;
                                        }
                                        
                                        m_OpInsert.InsertParaValue(rcWall.wall,para, strTotal);
                                        
                                    }
                                }
                                
                            }
                        }
                    }
                   
                }
               
            }
            Hi_TSystem.TransEnd(trans);           
        }
        /// <summary>
        ///根据参数列表中对应的值给墙梁插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToWallBeam(List<string> keyList, List<string> valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // Wall beams are matched per floor after that floor's wall data is loaded.
            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            Hi_LoadRcData rcData = Hi_LoadRcData.LoadRcData(strFile);

            for (int i = 0; i < rcData.FloorNum(); i++)
            {
                Hi_LoadFlrRcData flrRcData = rcData.FlrRcDataAt(i);

                flrRcData.LoadRcWallData();//墙形数据
                Hi_BuildFloor flrGeo = flrRcData.LoadFloorInfo();///构建数据
                // Only the floor top is used; wall beams are placed at the top of a floor.
                double dbZ = flrGeo.FloorInfo().LevelTop;
                Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);

                //找墙梁
                List<Hi_RcWall> wallList = travelEle.ReturnWall();
                for (int j = 0; j < wallList.Count; j++)
                {
                    Hi_RcWall rcWall = wallList[j];

                    // A wall counts for this floor when its HightType elevation is within 50 of
                    // the floor top.
                    if (rcWall.wall != null && Math.Abs(dbZ - rcWall.HightType.Elevation) <= 50)
                    {
                        
                        if (rcWall.Curve != null)
                        {
                            // Only walls that host an opening yield a curve; the rest return null
                            // and are skipped.
                            Mi_Curve bpCv = GetWallBeamCurve(m_Cmd.Doc, rcWall.wall);
                            if (bpCv != null)
                            {         
                               // The curve over the opening is converted into design coordinates
                               // for FindWallbeamByGeo.
                               Mi_Curve cv= m_Bopera.CvR2Y(bpCv.Copy());                               

                               Hi_WallBeam beam = flrRcData.FindWallbeamByGeo(cv);
                               if (beam != null)
                               {
                                   // The found wall beam only gives an index; the values come from
                                   // the reinforcement record it points to.
                                   Hi_RcWallBeam rcWBeam = flrRcData.ReturnRcWallBeam(beam.RcWallBeamIdx());
                                   if (rcWBeam != null)
                                   {
                                       for (int k = 0, cnt = keyList.Count; k < cnt; k++)
                                       {
                                           Parameter para = rcWall.wall.LookupParameter(valueList[k]);
                                           if (para != null)
                                           {
                                               // Each key is formatted through the wall-beam label
                                               // enum.
                                               string strValue = ReturnWallBeamValue(keyList[k], rcWBeam);
                                               m_OpInsert.InsertParaValue(rcWall.wall, para, strValue);
                                           }
                                       }
                                   }
                               }                             
                                
                            }

                        }
                    }
                    
                }
               
            }
            Hi_TSystem.TransEnd(trans);           
        }

        /// <summary>
        ///根据参数列表中对应的值给边缘构建插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToEdgeMember(List<string> keyList, List<string> valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            Hi_LoadRcData rcData = Hi_LoadRcData.LoadRcData(strFile);

            for (int i = 0; i < rcData.FloorNum(); i++)
            {
                Hi_LoadFlrRcData flrRcData = rcData.FlrRcDataAt(i);

                // Edge-member data is loaded together with this floor's wall data.
                flrRcData.LoadRcWallData();//墙体数据
                Hi_BuildFloor flrGeo = flrRcData.LoadFloorInfo();///构建数据
                double dbZ = flrGeo.FloorInfo().LevelTop;
                double dbZ1 = flrGeo.FloorInfo().LevelBottom;
                Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);

                //找柱/墙 转化几何(构件到执行点)再找用构件的构建
                List<FamilyInstance> colList = travelEle.ReturnFamilyInstance(BuiltInCategory.OST_StructuralColumns);
                for (int j = 0; j < colList.Count; j++)
                {
                    Hi_RcColumn rcCol = new Hi_RcColumn(m_Cmd.commandData, (FamilyInstance)colList[j]);
                    if (rcCol.Point != null)
                    {
                        //截取中点数据判断是否在范围内
                        double dbZ3 = (rcCol.TopLevel.Elevation + rcCol.TopOffset + rcCol.BaseLevel.Elevation + rcCol.BaseOffset) * 0.5;
                        // Columns whose mid height lies outside this floor's bottom-to-top range
                        // are skipped; a value equal to either bound counts as inside.
                        if (dbZ3 > dbZ || dbZ3 < dbZ1)
                        {
                            continue;
                        }

                        
                        // Unlike the column insert, the column's location point is converted
                        // directly rather than a rebuilt mid-height point.
                        Mi_XYZ pt = m_Bopera.CvR2Y(rcCol.Point.Copy());
                        //再找构件得到构建
                        Hi_CntEdgeM cntEm = flrRcData.FindEdgeMemberByGeo(pt);
                        if (cntEm != null)
                        {
                            // The connecting edge member only provides an index into this floor's
                            // reinforcement records.
                            Hi_RcEdgeM rcCntEm = flrRcData.ReturnRcCntEdgeM(cntEm.RcEmIdx());
                            if (rcCntEm != null)
                            {
                                for (int t = 0, cnt = keyList.Count; t < cnt; t++)
                                {
                                    Parameter para = rcCol.Instance.LookupParameter(valueList[t]);
                                    if (para != null)
                                    {
                                        string strValue = ReturnEdgeMemberValue(keyList[t], rcCntEm);
                                        // The grade text is rewritten by
                                        // SwitchRebarGradeTextLtABCD before writing, both here and
                                        // in the direct-shape pass.
                                        Hi_TString.SwitchRebarGradeTextLtABCD(ref strValue);
                                        m_OpInsert.InsertParaValue(rcCol.Instance,para, strValue);
                                    }
                                }
                            }
                        }
                    }
                }

                FilteredElementCollector collector = new FilteredElementCollector(m_Cmd.Doc);
                // All DirectShape elements in the document are tested again for every floor.
                ICollection<Element> directList = collector.OfClass(typeof(DirectShape)).ToElements();
                foreach(Element e in directList)
                {
                    // The base face supplies both the height test and the containment test below.
                    Mi_Area mArea = Hi_TGeo.ReturnElementBaseFace(e);
                    // A direct shape takes the edge members of the floor it stands on.
                    if (mArea.Curves.Exists(c => Math.Abs(m_Bopera.EccZR2Y(c.EndPoint1.Z) - dbZ1) > 50))
                    {
                        // A single base curve endpoint more than 50 away in design Z from the
                        // floor bottom is enough to skip the shape for this floor.
                        continue;
                    }

                    //找构件得到构件的构建
                    for (int k = 0; k < flrRcData.NumRcCntEdgeM(); k++)
                    {
                        Hi_RcEdgeM cntEm = flrRcData.ReturnRcCntEdgeM(k);
                        bool bFind = false;
                        foreach (Hi_CntEdgeM cm in cntEm.CntEdgeM())
                        {
                            // The anchor is in the structural model's coordinates, the face in Revit's.
                            Mi_XYZ pt = m_Bopera.CvY2R(cm.PointAnchor().Copy());
                            // The anchor must fall within the face with a tolerance of 50.
                            bool b = mArea.PtIn(pt, 50.00);
                            if (b)
                            {
                                for (int t = 0, cnt = keyList.Count; t < cnt; t++)
                                {
                                    Parameter para = e.LookupParameter(valueList[t]);
                                    if (para != null)
                                    {
                                        string strValue = ReturnEdgeMemberValue(keyList[t], cntEm);
                                        Hi_TString.SwitchRebarGradeTextLtABCD(ref strValue);
                                        m_OpInsert.InsertParaValue(e,para, strValue);
                                    }
                                }
                                // Both loops stop after the first match, so a direct shape
                                // receives at most one edge member per floor.
                                bFind = true;
                                break;
                            
                            }
                        }
                        if (bFind == true)
                        {
                            break;
                        }
                    }
                }
            }
            Hi_TSystem.TransEnd(trans);
        }
        /// <summary>
        ///根据参数列表中对应的值给暗柱（边缘构件主要是端柱）插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToBKZ(List<string> keyList, List<string> valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            // Same per-floor walk as the edge-member column pass.
            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            Hi_LoadRcData rcData = Hi_LoadRcData.LoadRcData(strFile);

            for (int i = 0; i < rcData.FloorNum(); i++)
            {
                Hi_LoadFlrRcData flrRcData = rcData.FlrRcDataAt(i);

                flrRcData.LoadRcWallData();//墙体数据
                Hi_BuildFloor flrGeo = flrRcData.LoadFloorInfo();///构建数据
                double dbZ = flrGeo.FloorInfo().LevelTop;
                double dbZ1 = flrGeo.FloorInfo().LevelBottom;
                Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);

                //找柱/墙 转化几何(构件到执行点)再找用构件的构建
                List<FamilyInstance> colList = travelEle.ReturnFamilyInstance(BuiltInCategory.OST_StructuralColumns);
                for (int j = 0; j < colList.Count; j++)
                {
                    Hi_RcColumn rcCol = new Hi_RcColumn(m_Cmd.commandData, (FamilyInstance)colList[j]);
                    if (rcCol.Point != null)
                    {
                        //截取中点数据判断是否在范围内
                        double dbZ3 = (rcCol.TopLevel.Elevation + rcCol.TopOffset + rcCol.BaseLevel.Elevation + rcCol.BaseOffset) * 0.5;
                        if (dbZ3 > dbZ || dbZ3 < dbZ1)
                        {
                            continue;
                        }

                        // Same floor filter and point conversion as the edge-member pass, but the
                        // lookup is FindBKZBySegGeo and returns a column span.
                        Mi_XYZ cvChgPoint = m_Bopera.CvR2Y(rcCol.Point.Copy());

                        //通过几何点得到构件的构建数据
                        Hi_ColSpan colSpan = flrRcData.FindBKZBySegGeo(cvChgPoint);
                        if (colSpan != null)
                        {
                            for (int j1 = 0, cnt = keyList.Count; j1 < cnt; j1++)
                            {
                                Parameter para = rcCol.Instance.LookupParameter(valueList[j1]);
                                if (para != null)
                                {
                                    // Uses ReturnColumnValue, so keyList here holds column item
                                    // names, and no grade text rewrite is applied.
                                    string strValue = ReturnColumnValue(keyList[j1], colSpan);
                                    m_OpInsert.InsertParaValue(rcCol.Instance,para, strValue);
                                }
                            }
                        }
                    }
                }              
            }
            Hi_TSystem.TransEnd(trans);
        }
        /// <summary>
        ///根据参数列表中对应的值给楼板插入钢筋信息
        /// </summary>
        public void InsertRebarInfoToSlab(List<string> keyList, List<string> valueList)
        {
            //事务处理开始 
            Transaction trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            string strFile = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);

            ///得到楼层实体对象哈希表
            Dictionary<int, int> floorTable = new Dictionary<int, int>();
            #region

            // The model database path is derived from the design data path; if that file is
            // missing the transaction is ended and nothing is written.
            string strRevit = Hi_TFilePath.ReturnFilePath(strFile, EN_FILETYPE.EN_REVIT_MODEL);
            if (!File.Exists(strRevit))
            {
                Hi_TSystem.TransEnd(trans);
                return;
            }

            // Reads floors and slabs of the design model; the database is closed once the mapping
            // has been built.
            Hi_DbReadInfo dm = new Hi_DbModelReadInfo();
            dm.OpenDataBase(strFile);
            dm.ReadDataBase();

            Hi_DbModelData dbDtl = dm.ReturnDtlModel();//从数据库中读出楼板信息

            Hi_RcTravelElement travelEle = new Hi_RcTravelElement(m_Cmd.commandData);
            List<Hi_RcFloor> rcFloorList = travelEle.ReturnFloor();
            // Builds floorTable, which maps a Revit floor element id to a design slab ID.
            for (int i = 0; i < dbDtl.m_Floor.Count;i++ )
            {
                Mdl_Floor mdlF=dbDtl.m_Floor[i];
                // A design floor's slab level is its Height plus LevelB; Revit floors whose level
                // elevation is within 50 of it belong to that floor.
                double dSlabFlrLevel = mdlF.Height + mdlF.LevelB;

                for (int m = 0; m < rcFloorList.Count;m++ )
                {
                    Hi_RcFloor rcFloor = rcFloorList[m];
                    if (rcFloor.Instance != null)
                    {
                        // Floors with no plan boundary are skipped; only the first boundary area
                        // is used for the containment test.
                        List<Mi_Area> cvList = rcFloor.BoundaryPlan();
                        if (cvList.Count == 0)
                        {
                            continue;
                        }
                        if (Math.Abs(dSlabFlrLevel - rcFloor.Level.Elevation) > 50)
                        {
                            continue;
                        }

                        for (int j = 0; j < dbDtl.m_Slab.Count; j++)
                        {
                            Mdl_Slab dbSlab = dbDtl.m_Slab[j];
                            // Only slabs of the same standard floor as mdlF are candidates.
                            if (dbSlab.StdFlrID == mdlF.StdFlrID)
                            {
                                // VertexX and VertexY are parallel comma-separated coordinate
                                // lists, read by the same index.
                                List<string> xVertex = dbSlab.VertexX.Split(',').ToList();
                                List<string> yVertex = dbSlab.VertexY.Split(',').ToList();
                                List<Mi_Curve> bpList = new List<Mi_Curve>();
                                // The last split entry is never used as a vertex, and the edge
                                // from the second-to-last entry closes back to entry 0; e.g. five
                                // entries give edges 0-1, 1-2, 2-3 and 3-0, and one entry gives no
                                // edges.
                                for (int k = 0; k < xVertex.Count - 1;k++ )
                                {
                                    Mi_XYZ pt1 = new Mi_XYZ(Convert.ToDouble(xVertex[k]), Convert.ToDouble(yVertex[k]), 0);
                                    Mi_XYZ pt2 = null;
                                    if (k == xVertex.Count - 2)
                                    {
                                        pt2 = new Mi_XYZ(Convert.ToDouble(xVertex[0]), Convert.ToDouble(yVertex[0]), 0);
                                    }
                                    else
                                    {
                                        pt2 = new Mi_XYZ(Convert.ToDouble(xVertex[k + 1]), Convert.ToDouble(yVertex[k + 1]), 0);
                                    }
                                    Mi_Line line = new Mi_Line(pt1,pt2);
                                    bpList.Add(line);
                                }

                                // The closed edge list becomes an area whose barycentre is the
                                // slab's reference point.
                                Mi_Area bpArea = new Mi_Area(bpList);

                                // The design slab's centroid is moved into Revit coordinates,
                                // which is the opposite direction to the CvR2Y calls used for
                                // other members. A slab given by its grids alone (no vertices, as
                                // the export writes it) has its centre in xc, yc.
                                Mi_XYZ ptCentre = bpList.Count > 0 ? bpArea.BaryCenter() : new Mi_XYZ(dbSlab.xc, dbSlab.yc, 0);
                                Mi_XYZ gtArea1 = m_Bopera.CvY2R(ptCentre.Copy());

                                // The first slab whose centre lies in the Revit floor boundary,
                                // within 50, is recorded, and the slab search ends for that floor.
                                if (cvList[0].PtIn(gtArea1, 50.00))
                                {
                                    floorTable.Add(rcFloor.Instance.Id.IntegerValue, dbSlab.ID);
                                    break;
                                }
                            }
                        }
                    }                  
                }
            }
            dm.CloseDataBase();
            
            #endregion

            ///从数据库中读出楼板施工图钢筋信息
            #region

            Hi_DbReadInfo reader = new Hi_DbCstSlabReadInfo();
            // Slab construction drawing data; if it has not been generated the user is told and
            // nothing is written.
            string strCstSlabFile = Hi_TFilePath.ReturnFilePath(strFile, EN_FILETYPE.EN_CST_RCSLAB);

            if (!File.Exists(strCstSlabFile))
            {
                TaskDialog.Show("提示","未生成楼板施工图，请查看");
                Hi_TSystem.TransEnd(trans);
                return;
            }
           
            reader.OpenDataBase(strCstSlabFile);
            reader.ReadDataBase();
            reader.ReadTable(2);
            // Holds the bottom-reinforcement records searched by slab ID below.
            Hi_DbCstSlabData dbCstSlab = reader.ReturnDtlRcSlab();




            for (int j = 0; j < rcFloorList.Count; j++)
            {
                Hi_RcFloor rcFloor = rcFloorList[j];
                if (rcFloor.Instance != null)
                {
                    int nInt=rcFloor.Instance.Id.IntegerValue;
                    if (floorTable.ContainsKey(nInt))
                    {
                        int SlabID = floorTable[nInt];
                        // The record is found by the ID stored in floorTable; floors without a
                        // mapping or a record are left unchanged.
                        RcSlab_BOTTOMCALTYPE dbBottom = dbCstSlab.m_RsBOTTOMCALTYPE.FirstOrDefault(e => e.id == SlabID);
                        if (dbBottom != null)
                        {
                            for (int t = 0, cnt = keyList.Count; t < cnt; t++)
                            {
                                Parameter para = rcFloor.Instance.LookupParameter(valueList[t]);
                                if (para != null)
                                {
                                    string strValue = ReturnSlabValue(keyList[t], dbBottom);
                                    m_OpInsert.InsertParaValue(rcFloor.Instance, para, strValue);
                                }
                            }
                        }
                    }
                }                
            }
            // The drawing database stays open until every floor has been written.
            reader.CloseDataBase();
            #endregion
            Hi_TSystem.TransEnd(trans);
        }


        //帮助方法
        /// <summary>
        ///绑定预共享参数
        /// </summary>
        private void BindRebarShareParamter(List<string> paraName)
        {
            // Adds one text definition per name to the group returned by
            // CreateShareParameterGroup; each Bind… method then binds the same names to its
            // category.
            DefinitionGroup myDefinitionBindings = Hi_TPara.CreateShareParameterGroup(m_Cmd.Apc, "钢筋信息");

            for (int i = 0; i < paraName.Count; i++)
            {
                string strFaceName = paraName[i];

                Hi_TPara.CreateShareParamterRow((DefinitionGroup)myDefinitionBindings, strFaceName, ParameterType.Text, true);
            }
        }

       /// <summary>
        ///得到结构墙的墙梁的宏线
        /// </summary>
        public Mi_Curve GetWallBeamCurve(Document doc, Element wall)
        {
            Mi_Curve bpCv = new Mi_Curve();
            FilteredElementCollector learningCollector = new FilteredElementCollector(doc);
            // Scans every Opening in the document for the first one hosted by this wall; only that
            // opening is used, even if the wall hosts several.
            ICollection<Element> OpenningList = learningCollector.OfClass(typeof(Opening)).ToElements();
            Opening wallOpe = null;//宏
            foreach (Element e in OpenningList)
            {
                Opening Ope=e as Opening;
                if (Ope.Host != null && Ope.Host.Id == wall.Id)
                {
                    wallOpe = Ope;
                    break;
                   
                }
            }
            if (wallOpe == null)
            {
                // Walls without a hosted opening have no wall-beam curve, and callers skip them.
                return null;
            }

            IList<XYZ> xyzS = wallOpe.BoundaryRect;

           // The first two BoundaryRect corners are flattened to Z = 0 and scaled by 304.8 from
           // Revit feet to millimetres; e.g. 10 ft becomes 3048.
           Mi_XYZ pt1=new Mi_XYZ(xyzS[0].X,xyzS[0].Y,0) * 304.8;
           Mi_XYZ pt2 = new Mi_XYZ(xyzS[1].X, xyzS[1].Y, 0) * 304.8;

           LocationCurve wallCure=wall.Location as LocationCurve;

           // The wall's location curve is read only to tell whether it is an arc and to take its
           // EndPointC.
           Mi_Curve cvWll =Hi_TGeo.TransCv(wallCure.Curve);

           // For a curved wall the beam curve is an arc through the two corners using the wall
           // arc's EndPointC; otherwise it is a straight line between them.
           if (cvWll.IsArc)
           {
               Mi_XYZ pt3 = ((Mi_Arc)cvWll).EndPointC;
               bpCv= new Mi_Arc(pt1, pt2, pt3);
           }
           else
           {
               bpCv = new Mi_Line(pt1, pt2);
           }

            return bpCv;
        }
        /// <summary>
        /// 由于墙体的body和boundbody无高度值且定位曲线和body边缘曲线不重合
        ///使用方法：1.拿到墙的定位曲线2.判断墙上是否有开洞，若有拿开洞的边界线（如果变窄的问题就要改为使用Nomalized）3.定位曲线和边界线左右移动找body4.获取曲线是直线或者弧线
        ///注意：不能用于比较墙长度很短，通过开门留下一个很小的窗间墙
        /// </summary>
        public List<Mi_Curve> GetWallBodyCv(Document doc, Element wall)
        {
            List<Mi_Curve> bpCv = new List<Mi_Curve>();
            Wall curwall = wall as Wall;
            LocationCurve theWallLocationCurve = curwall.Location as LocationCurve;
            Curve curve = theWallLocationCurve.Curve;
            // The location curve is converted to the geometry types used for the design lookups.
            Mi_Curve bpCvLocation = Hi_TGeo.TransCv(curve);

            ///获取洞口矩形的起点四个点的坐标
            FilteredElementCollector learningCollector = new FilteredElementCollector(doc);
            ICollection<Element> OpenningList = learningCollector.OfClass(typeof(Opening)).ToElements();
            Opening wallOpe = null;
            foreach (Element e in OpenningList)
            {
                Opening Ope = e as Opening;
                if (Ope.Host != null && Ope.Host.Id == wall.Id)
                {
                    wallOpe = Ope;
                    break;
                }
            }
            // No hosted opening: the whole location curve is the single body curve.
            if (wallOpe == null)
            {
                bpCv.Add(bpCvLocation);
            }
            else
            {
                XYZ xyzF = wallOpe.BoundaryRect[0];
                XYZ xyzE = wallOpe.BoundaryRect[1];


                // Unlike GetWallBeamCurve, these corners keep their Z, and all three coordinates
                // are scaled by 304.8.
                Mi_XYZ geoStartPoint = new Mi_XYZ(xyzF.X, xyzF.Y, xyzF.Z) * 304.8;
                Mi_XYZ geoEndPoint = new Mi_XYZ(xyzE.X, xyzE.Y, xyzE.Z) * 304.8;

                Mi_XYZ locStartPoint = bpCvLocation.EndPoint1.Copy();
                Mi_XYZ locEndPoint = bpCvLocation.EndPoint2.Copy();

                Mi_Curve bpCv1 = new Mi_Curve();
                Mi_Curve bpCv2 = new Mi_Curve();


                Mi_XYZ newStartPoint = new Mi_XYZ();
                Mi_XYZ newEndPoint = new Mi_XYZ();
                // Pairs each wall end with an opening corner by Distance2D from the location
                // start: if corner 0 is nearer, start goes with corner 0 and end with corner 1;
                // otherwise they cross, and the swap keeps geoStartPoint as the corner on the
                // start side.
                if (locStartPoint.Distance2D(geoStartPoint) < locStartPoint.Distance2D(geoEndPoint))
                {
                    // The midpoints of each end and its paired corner give a reference curve used
                    // only to order the two pieces.
                    newStartPoint = (locStartPoint + geoStartPoint) * 0.5;
                    newEndPoint = (locEndPoint + geoEndPoint) * 0.5;
                }
                else
                {
                    newStartPoint = (locStartPoint + geoEndPoint) * 0.5;
                    newEndPoint = (locEndPoint + geoStartPoint) * 0.5;
                    Mi_XYZ swapPoint = geoStartPoint;
                    geoStartPoint = geoEndPoint;
                    geoEndPoint = swapPoint;
                }

                Mi_Curve newLocCv = null;
                if (bpCvLocation.IsArc)
                {
                    Mi_XYZ centerPoint = ((Mi_Arc)bpCvLocation).EndPointC;
                    // Each piece runs from a wall end to the opening corner on its side, so
                    // together they cover the wall on both sides of the opening.
                    bpCv1 = new Mi_Arc(locStartPoint, geoStartPoint, centerPoint);
                    bpCv2 = new Mi_Arc(locEndPoint, geoEndPoint, centerPoint);

                    // For arcs the reference line runs from newEndPoint to newStartPoint, the
                    // reverse of the straight case.
                    newLocCv = new Mi_Line(newEndPoint, newStartPoint);
                }
                else
                {
                    bpCv1 = new Mi_Line(locStartPoint, geoStartPoint);
                    bpCv2 = new Mi_Line(locEndPoint, geoEndPoint);

                    newLocCv = new Mi_Line(newStartPoint, newEndPoint);
                }

                // IsLeftToRigth on the reference line sets the order of the two pieces, which
                // decides whose values come before the | in InsertRebarInfoToWallBody.
                if (newLocCv.IsLeftToRigth())
                {
                    bpCv.Add(bpCv1);
                    bpCv.Add(bpCv2);
                }
                else
                {
                    bpCv.Add(bpCv2);
                    bpCv.Add(bpCv1);

                }
            }
          
            // Holds one curve without an opening, or two with one.
            return bpCv;
        }

    }


}
