/*
 * Builds Revit stair family instances from tabular stair data for the standard floors the user
 * picked. The constructor records which standard-floor IDs to build. The caller then loads floors,
 * slabs and stair definitions into internal lists through bdrLevel, bdrSlabSeg and bdrStairsDef,
 * and finally calls bdrStairsSeg. For each stair segment on a chosen floor, bdrStairsSeg matches
 * its definition and slab, orders the slab's corner points, and dispatches on the definition's
 * type code to a builder. Each builder loads or reuses a numbered family, places an instance along
 * a line, writes its parameters in millimetres converted to feet, and then recolours it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using RevitTool;
using RevitGeo;
using RevitElment;
using RevitData;

namespace RevitModel
{
    /// <summary>
    /// Holds the loaded model data, the running per-type counters that make family names unique,
    /// and the colour and transparency applied to every placed stair.
    /// </summary>
    public class Hi_BdrTmStairsNew : Hi_BdrTmEntity
    {
        /// <summary>
        /// Family wrapper used by the most recent builder call; each builder overwrites it, so it
        /// reflects only the last stair attempted.
        /// </summary>
        public Hi_RcFamily rcFamily
        {
            get { return m_rcFamily; }
        }

        /// <summary>
        /// Bottom level last resolved by getBottomLevel; the builders read their own local copy,
        /// and this property keeps the same value afterwards.
        /// </summary>
        public Hi_RcLevel DnLevel
        {
            get { return m_DnLevel; } set { m_DnLevel = value; }
        }

        #region 楼梯参数

        /// <summary>
        /// Filled once by the constructor; bdrStairsSeg skips any segment whose StdFlrID is not in
        /// this list, and duplicate IDs do no harm because only Contains is used.
        /// </summary>
        private List<int> m_stdFlrIds = new List<int>();                                        //需要搭建的标准层id

        /// <summary>
        /// Filled by bdrStairsDef and searched linearly by bdrStairsSeg, which matches a segment's
        /// SectionID against each entry's ID.
        /// </summary>
        private List<Mdl_StairDef> m_tmStairsDefs = new List<Mdl_StairDef>();                   //楼梯定义

        /// <summary>
        /// Filled by bdrSlabSeg; getSlabById returns the first entry with a matching ID, so
        /// duplicates added by repeated loading are never reached.
        /// </summary>
        private List<Mdl_Slab> m_tmSlabs = new List<Mdl_Slab>();                                //基础楼板

        /// <summary>
        /// Replaced inside every builder with either a wrapper around an existing family or a
        /// freshly loaded one.
        /// </summary>
        private Hi_RcFamily m_rcFamily;                                                         //族

        /// <summary>
        /// Filled by bdrLevel; searched by StdFlrID for the floor height and bottom elevation of
        /// each stair.
        /// </summary>
        private List<Mdl_Floor> m_tmFloors = new List<Mdl_Floor>();                             //层信息

        /// <summary>
        /// Backing field for DnLevel, written only by getBottomLevel.
        /// </summary>
        private Hi_RcLevel m_DnLevel;

        #region 楼梯类型计数

        /// <summary>
        /// Each counter is appended to its family name and incremented only after that builder
        /// succeeds, so successful stairs of the same type get distinct family names such as a name
        /// ending in 0, then 1.
        /// </summary>
        private int m_singleStairsNum = 0;                                                      //单跑楼梯数

        private int m_doubleStairsNum = 0;                                                      //双跑楼梯数

        private int m_TripleStairsNum = 0;                                                      //三跑楼梯数

        private int m_CrossStairsNum = 0;                                                       //交叉楼梯数

        private int m_DoubleSideStairsNum = 0;                                                  //双分边起楼梯数

        private int m_DoubleMiddleStairsNum = 0;                                                //双分中起楼梯数

        private int m_QuadrupleStairsNum = 0;                                                   //四跑楼梯数

        #endregion

        #region 楼梯颜色透明度

        /// <summary>
        /// Packed ARGB integer taken from the constructor's parameters; changeStairProperty unpacks
        /// only its red, green and blue channels.
        /// </summary>
        private int m_pStairColor;                                                             //楼梯颜色

        /// <summary>
        /// Passed unchanged to the view colour call as the transparency for every stair.
        /// </summary>
        private int m_pStairTrans;                                                             //楼梯透明度

        #endregion

        /// <summary>
        /// Delegates to the command object stored by the constructor, so it is usable only after
        /// construction.
        /// </summary>
        public Document Doc
        {
            get { return m_Cmd.Doc; }
        }

        public ExternalCommandData comData
        {
            get { return m_Cmd.commandData; }
        }

        /// <summary>
        /// Exposes the internal list itself, so callers that add to it change what bdrStairsSeg
        /// will match.
        /// </summary>
        public List<Mdl_StairDef> stairsDefs
        {
            get { return this.m_tmStairsDefs; }
        }

        public List<Mdl_Slab> slabs
        {
            get { return this.m_tmSlabs; }
        }

        public List<Mdl_Floor> floors
        {
            get { return this.m_tmFloors; }
        }

        /// <summary>
        /// The public setters let outside code change the next family name; setting a value already
        /// used makes the builder find and reuse that existing family, and rewriting its type
        /// parameters then affects the earlier stair too.
        /// </summary>
        public int singleStairsNum
        {
            get { return this.m_singleStairsNum; } set { this.m_singleStairsNum = value; }
        }

        public int doubleStairsNum
        {
            get { return this.m_doubleStairsNum; } set { this.m_doubleStairsNum = value; }
        }

        public int tripleStairsNum
        {
            get { return this.m_TripleStairsNum; } set { this.m_TripleStairsNum = value; }
        }

        public int crossStairsNum
        {
            get { return this.m_CrossStairsNum; } set { this.m_CrossStairsNum = value; }
        }

        public int doubleSideStairsNum
        {
            get { return this.m_DoubleSideStairsNum; } set { this.m_DoubleSideStairsNum = value; }
        }

        public int doubleMiddleStairsNum
        {
            get { return this.m_DoubleMiddleStairsNum; } set { this.m_DoubleMiddleStairsNum = value; }
        }

        public int quadrupleStairsNum
        {
            get { return this.m_QuadrupleStairsNum; } set { this.m_QuadrupleStairsNum = value; }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public Hi_BdrTmStairsNew(Hi_TCommandData cmd, Hi_PvTransUpModel para)
        {
            // Must be stored first, because the path lookup below and the Doc and comData
            // properties all read it.
            m_Cmd = cmd;
            m_pStairColor = para.pStairColor;
            m_pStairTrans = para.pStairTrans;

            // Project data is located from the path of the open Revit document.
            string pth = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            // The false argument is passed straight through; what it controls is decided inside
            // BdrProjectInfo.
            Hi_BuildProject buildproj = Hi_BuildProject.BdrProjectInfo(pth, false);      //各层信息

            // Keys of btnLev are treated as 1-based floor numbers, hence the minus one; key 3
            // reads floor index 2.
            foreach (int preIdx in para.btnLev.Keys)
            {
                // If no floor exists for an index, the following FloorInfo call throws and
                // construction fails.
                Hi_BuildFloor buildfloor = buildproj.FindBuildFloorByIdx(preIdx - 1);
                Hi_Floor floor = buildfloor.FloorInfo();
                // Only the standard-floor ID is kept, so several picked floors sharing one
                // standard floor add the same ID more than once.
                m_stdFlrIds.Add(floor.StdFlrID);
            }
        }
        #endregion

        #region 构造函数帮助函数

        /// <summary>
        /// 楼层基点数据
        /// </summary>
        public bool bdrLevel(List<Mdl_Floor> floors)
        {
            // Any exception returns false, but floors copied before the failure stay in the list.
            try
            {
                // An empty list copies nothing and still returns true.
                int nRow = floors.Count;

                for (int i = 0; i < nRow; i++)
                {
                    Mdl_Floor tmFloor = new Mdl_Floor();

                    // Copies each field into a fresh object so later edits to the caller's list do
                    // not reach the stored copies; only the six listed fields are carried over.
                    tmFloor.ID = floors[i].ID;
                    tmFloor.No = floors[i].No;
                    tmFloor.Name = floors[i].Name;
                    tmFloor.LevelB = floors[i].LevelB;
                    tmFloor.StdFlrID = floors[i].StdFlrID;
                    tmFloor.Height = floors[i].Height;

                    // Appends without clearing, so calling this twice doubles the list and
                    // getFloorByStdFlrID keeps returning the first copy.
                    m_tmFloors.Add(tmFloor); //保存原层信息
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 基础楼板数据
        /// </summary>
        public bool bdrSlabSeg(List<Mdl_Slab> slabs)
        {
            // Same copy-and-append pattern as bdrLevel; a failure part way leaves the slabs copied
            // so far in place.
            try
            {
                int nRow = slabs.Count;

                for (int i = 0; i < nRow; i++)
                {
                    // Vertex strings are copied as they are and only parsed later, by PurgeSlab.
                    Mdl_Slab tmRoom = new Mdl_Slab();
                    tmRoom.ID = slabs[i].ID;
                    tmRoom.No = slabs[i].No;
                    tmRoom.Ang1 = slabs[i].Ang1;
                    tmRoom.Ang2 = slabs[i].Ang2;
                    tmRoom.cc = slabs[i].cc;
                    tmRoom.dead = slabs[i].dead;
                    tmRoom.EdgeSupport = slabs[i].EdgeSupport;
                    tmRoom.GridsID = slabs[i].GridsID;
                    tmRoom.HollowSlabID = slabs[i].HollowSlabID;
                    tmRoom.live = slabs[i].live;
                    tmRoom.nEdge = slabs[i].nEdge;
                    tmRoom.RoomIsHole = slabs[i].RoomIsHole;
                    tmRoom.Shape = slabs[i].Shape;
                    tmRoom.StdFlrID = slabs[i].StdFlrID;
                    tmRoom.Thickness = slabs[i].Thickness;
                    tmRoom.TransWay = slabs[i].TransWay;
                    tmRoom.VertexX = slabs[i].VertexX;
                    tmRoom.VertexY = slabs[i].VertexY;
                    tmRoom.VertexZ = slabs[i].VertexZ;
                    tmRoom.xc = slabs[i].xc;
                    tmRoom.yc = slabs[i].yc;

                    // Appends without clearing; later lookups by ID always hit the earliest copy.
                    this.m_tmSlabs.Add(tmRoom);
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 楼梯定义
        /// </summary>
        public bool bdrStairsDef(List<Mdl_StairDef> stairsDefs)
        {
            // Copies the stair definitions that bdrStairsSeg matches by ID; must run before
            // bdrStairsSeg or no segment finds a definition.
            try
            {
                int nRow = stairsDefs.Count;

                for (int i = 0; i < nRow; i++)
                {
                    // Only ID, No and the listed Col fields are copied; every other member of the
                    // new object keeps its default value.
                    Mdl_StairDef tmstairsDef = new Mdl_StairDef();
                    tmstairsDef.ID = stairsDefs[i].ID;
                    tmstairsDef.No = stairsDefs[i].No;
                    tmstairsDef.Col10 = stairsDefs[i].Col10;
                    tmstairsDef.Col11 = stairsDefs[i].Col11;
                    tmstairsDef.Col12 = stairsDefs[i].Col12;
                    tmstairsDef.Col13 = stairsDefs[i].Col13;
                    tmstairsDef.Col14 = stairsDefs[i].Col14;
                    tmstairsDef.Col15 = stairsDefs[i].Col15;
                    tmstairsDef.Col16 = stairsDefs[i].Col16;
                    tmstairsDef.Col17 = stairsDefs[i].Col17;
                    tmstairsDef.Col18 = stairsDefs[i].Col18;
                    tmstairsDef.Col19 = stairsDefs[i].Col19;
                    tmstairsDef.Col2 = stairsDefs[i].Col2;
                    tmstairsDef.Col20 = stairsDefs[i].Col20;
                    tmstairsDef.Col21 = stairsDefs[i].Col21;
                    tmstairsDef.Col22 = stairsDefs[i].Col22;
                    tmstairsDef.Col23 = stairsDefs[i].Col23;
                    tmstairsDef.Col24 = stairsDefs[i].Col24;
                    tmstairsDef.Col25 = stairsDefs[i].Col25;
                    tmstairsDef.Col26 = stairsDefs[i].Col26;
                    tmstairsDef.Col27 = stairsDefs[i].Col27;
                    tmstairsDef.Col28 = stairsDefs[i].Col28;
                    tmstairsDef.Col29 = stairsDefs[i].Col29;
                    tmstairsDef.Col3 = stairsDefs[i].Col3;
                    tmstairsDef.Col30 = stairsDefs[i].Col30;
                    tmstairsDef.Col31 = stairsDefs[i].Col31;
                    tmstairsDef.Col32 = stairsDefs[i].Col32;
                    tmstairsDef.Col33 = stairsDefs[i].Col33;
                    tmstairsDef.Col34 = stairsDefs[i].Col34;
                    tmstairsDef.Col35 = stairsDefs[i].Col35;
                    tmstairsDef.Col36 = stairsDefs[i].Col36;
                    tmstairsDef.Col37 = stairsDefs[i].Col37;
                    tmstairsDef.Col38 = stairsDefs[i].Col38;
                    tmstairsDef.Col39 = stairsDefs[i].Col39;
                    tmstairsDef.Col4 = stairsDefs[i].Col4;
                    tmstairsDef.Col40 = stairsDefs[i].Col40;
                    tmstairsDef.Col41 = stairsDefs[i].Col41;
                    tmstairsDef.Col42 = stairsDefs[i].Col42;
                    tmstairsDef.Col43 = stairsDefs[i].Col43;
                    tmstairsDef.Col44 = stairsDefs[i].Col44;
                    tmstairsDef.Col45 = stairsDefs[i].Col45;
                    tmstairsDef.Col46 = stairsDefs[i].Col46;
                    tmstairsDef.Col47 = stairsDefs[i].Col47;
                    tmstairsDef.Col48 = stairsDefs[i].Col48;
                    tmstairsDef.Col49 = stairsDefs[i].Col49;
                    tmstairsDef.Col5 = stairsDefs[i].Col5;
                    tmstairsDef.Col50 = stairsDefs[i].Col50;
                    tmstairsDef.Col51 = stairsDefs[i].Col51;
                    tmstairsDef.Col52 = stairsDefs[i].Col52;
                    tmstairsDef.Col53 = stairsDefs[i].Col53;
                    tmstairsDef.Col54 = stairsDefs[i].Col54;
                    tmstairsDef.Col55 = stairsDefs[i].Col55;
                    tmstairsDef.Col56 = stairsDefs[i].Col56;
                    tmstairsDef.Col6 = stairsDefs[i].Col6;
                    tmstairsDef.Col60 = stairsDefs[i].Col60;
                    tmstairsDef.Col7 = stairsDefs[i].Col7;
                    tmstairsDef.Col8 = stairsDefs[i].Col8;
                    tmstairsDef.Col9 = stairsDefs[i].Col9;

                    // Appends without clearing, so a definition loaded twice sits in the list
                    // twice and a segment can match the first copy.
                    this.m_tmStairsDefs.Add(tmstairsDef);
                }
                return true;
            }
            catch
            {
                // Stops in debug builds so a copy failure is noticed; release builds just return
                // false.
                System.Diagnostics.Debug.Assert(false);
                return false;
            }
        }

        #endregion
        /// <summary>
        /// 楼梯构件
        /// </summary>
        public bool bdrStairsSeg(List<Mdl_StairSeg> stairsSegs)
        {
            try
            {
                // Requires bdrLevel, bdrSlabSeg and bdrStairsDef to have filled the lists first;
                // with empty lists no stair is built and the method still returns true.
                int nRow = stairsSegs.Count;

                for (int i = 0; i < nRow; i++)
                {
                    // Segments on standard floors the user did not pick are skipped entirely.
                    if (m_stdFlrIds.Contains(stairsSegs[i].StdFlrID))
                    {
                        // Scans definitions in list order and stops at the first one that produces
                        // a build attempt.
                        foreach (Mdl_StairDef stairsDef in this.stairsDefs)
                        {
                            if (stairsSegs[i].SectionID == stairsDef.ID)
                            {
                                // A missing slab ends the search for this segment, so nothing is
                                // built for it.
                                Mdl_Slab slab = getSlabById(stairsSegs[i].SlabID);

                                if (null == slab)
                                {
                                    break;
                                }

                                // Turns the slab's vertex strings into a cleaned closed loop of
                                // edges whose start points become the stair corners.
                                List<Mi_Curve> m_Loop = PurgeSlab(slab);
                                // May be null if no floor carries this StdFlrID; the builders then
                                // fail inside their try blocks and return null.
                                Mdl_Floor floor = getFloorByStdFlrID(stairsSegs[i].StdFlrID);

                                // Collects the loop's corner points, rotated so the segment's
                                // StartNode comes first, in the direction the segment asks for.
                                List<Mi_XYZ> LRoomPt = new List<Mi_XYZ>();//设置点顺序方向

                                // Loops with fewer than four edges are passed over without a
                                // break, so the scan continues with later definitions sharing this
                                // ID.
                                if (m_Loop.Count >= 4)
                                {
                                    Mi_XYZ point = new Mi_XYZ();

                                    // A value of 1 walks the loop forward; any other value walks
                                    // it backward.
                                    if (stairsSegs[i].AntiClockwise == 1)
                                    {
                                        for(int j = 0; j < m_Loop.Count(); j++)
                                        {
                                            // StartNode is 1-based; indices past the end wrap to
                                            // the front. With 4 edges and StartNode 3 the points
                                            // come from edges 2, 3, 0, 1.
                                            if (stairsSegs[i].StartNode + j <= m_Loop.Count())
                                            {
                                                point = m_Loop[stairsSegs[i].StartNode + j-1].EndPoint1;
                                                LRoomPt.Add(point);
                                            }
                                            else
                                            {
                                                // Wrapped index: StartNode 3, j 2, four edges gives
                                                // 3 + 2 - 1 - 4 = 0.
                                                point = m_Loop[stairsSegs[i].StartNode + j - 1 - m_Loop.Count()].EndPoint1;
                                                LRoomPt.Add(point);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Walks j downward; with 4 edges and StartNode 3 the
                                        // points come from edges 2, 1, 0, then 3.
                                        for (int j = m_Loop.Count() - 1; j >= 0; j--)
                                        {
                                            // A non-negative result is a direct index; j 3,
                                            // StartNode 3, four edges gives 2.
                                            if (stairsSegs[i].StartNode + j - m_Loop.Count() >= 0)
                                            {
                                                point = m_Loop[j + stairsSegs[i].StartNode - m_Loop.Count()].EndPoint1;  
                                                LRoomPt.Add(point);
                                            }
                                            else
                                            {
                                                // Negative case wraps to the end: j 0, StartNode 3
                                                // gives index 3.
                                                point = m_Loop[j + stairsSegs[i].StartNode].EndPoint1;
                                                LRoomPt.Add(point);
                                            }
                                        }
                                    }
                                    // Stays null when Col2 holds a code with no branch below, so
                                    // no instance is placed for such a segment.
                                    FamilyInstance fI = null;

                                    // Col2 is the type code the builder summaries list: 10, 20,
                                    // 21, 22, 23, 24, 30 and 40.
                                    if (10 == stairsDef.Col2)
                                    {
                                        fI = bdrSingleStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }
                                    else if (20 == stairsDef.Col2)
                                    {
                                        fI = bdrDoubleRunStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }
                                    else if (21 == stairsDef.Col2)
                                    {
                                        fI = bdrDoubleMiddleRunStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }
                                    else if (22 == stairsDef.Col2)
                                    {
                                        fI = bdrCrossRunStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }
                                    else if (23 == stairsDef.Col2)
                                    {
                                        // This builder takes the slab itself rather than the
                                        // ordered corner points and floor; its body returns null.
                                        fI = bdrScissorsRunStair(stairsSegs[i], stairsDef, slab);
                                    }
                                    else if (24 == stairsDef.Col2)
                                    {
                                        fI = bdrDoubleSideRunStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }
                                    else if (30 == stairsDef.Col2)
                                    {
                                        fI = bdrTripleRunStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }
                                    else if (40 == stairsDef.Col2)
                                    {
                                        fI = bdrQuadrupleRunStair(stairsSegs[i], stairsDef, LRoomPt, floor);
                                    }

                                    // Regenerates the document so the newly placed instance is up
                                    // to date before its display is changed.
                                    m_Cmd.Doc.Regenerate();
                                    // Applies the stored colour and transparency; its failure is
                                    // caught inside and does not stop the loop.
                                    changeStairProperty(fI);
                                    // Stops scanning definitions for this segment once one
                                    // produced a build attempt, whether or not it succeeded.
                                    break;
                                }
                            }
                        }
                    }
                }
                // True means the scan finished, not that every stair was built; individual
                // builders report failure only by returning null.
                return true;
            }
            catch 
            {
                // An exception here abandons the remaining segments, while stairs already built
                // stay in the model.
                return false;
            }
        }

        #region 8种类型楼梯

        /// <summary>
        /// 单跑直梯（10）
        /// </summary>
        private FamilyInstance bdrSingleStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（单跑楼梯梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-单跑直梯.rfa";
                // Name is the type prefix plus the current counter, which stays the same until
                // this build succeeds.
                string fn = "单跑直梯" + singleStairsNum.ToString();

                // One transaction covers family loading, level creation, instance placement and
                // parameter writes, so a failure rolls all of them back together.
                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                // Reuses a family already in the document under this numbered name; otherwise the
                // family file is loaded below.
                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    // Loads the family file from the program's Family folder and renames it so
                    // later lookups by the numbered name find it.
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                // Parameters are written to this symbol, which all instances of the family share,
                // which is why each stair gets its own numbered family.
                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                // An early return here rolls back the transaction opened above.
                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                // A symbol must be active before instances of it can be placed.
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                // Builds an offset of length Col3 in the direction from the first corner to the
                // second; angle goes to Math.Cos and Math.Sin, so it is treated as radians.
                // Corners (0,0) and (3000,0) with Col3 500 give (500,0).
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                // Start point is the first corner moved by that offset, e.g. (500,0); the line
                // then runs to the second corner, (3000,0).
                Mi_XYZ point2 = new Mi_XYZ(LRoomPt[0] + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                Mi_XYZ point3 = new Mi_XYZ(LRoomPt[1]);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                // Creates a new Revit level at the bottom level's elevation raised by Col52
                // millimetres, converted to feet by dividing by 304.8; each placed stair gets its
                // own new level.
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                // Places the instance along the line on that level as a non-structural element;
                // the line fixes its position and direction.
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                // Parameter failures are caught inside the setter, so the instance is kept even if
                // some values could not be written.
                if (null != fi)
                {
                   setSingleStairFamilyParams(stairsDef, floor, fi);
                }

                // Commits before the counter moves on, so the counter reflects only committed
                // stairs.
                Hi_TSystem.TransEnd(trans);

                // Advancing the counter makes the next stair of this type load a separately named
                // family.
                singleStairsNum++;

                return fi;
            }
            catch
            {
                // Rolls back only a transaction still open, so a failure after commit leaves the
                // placed stair in the model while the counter stays put.
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        /// <summary>
        /// 双跑楼梯（20）
        /// <summary>
        private FamilyInstance bdrDoubleRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（双跑楼梯梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-双跑楼梯.rfa";
                // Same naming, loading and activation steps as the single-run builder, with its
                // own counter and family file.
                string fn = "双跑楼梯" + doubleStairsNum.ToString();

                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                // Multi-run stairs are centred: the start is the midpoint of corners 0 and 3 plus
                // the Col3 offset. Corners (0,0), (3000,0), (3000,2400), (0,2400) with Col3 500
                // give (500,1200).
                Mi_XYZ point2 = new Mi_XYZ((LRoomPt[0] + LRoomPt[3]) / 2 + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                // End is the midpoint of corners 1 and 2, (3000,1200) in that example, so the line
                // runs along the room's centre.
                Mi_XYZ point3 = new Mi_XYZ((LRoomPt[1] + LRoomPt[2]) / 2);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                if (null != fi)
                {
                    setDoubleStairFamilyParams(stairsDef, floor, fi);
                }

                // The first transaction is committed before offsets are computed, because the
                // offset step reads back run lengths that depend on the values just written.
                Hi_TSystem.TransEnd(trans);

                // A second transaction holds only the offset write; if it fails, the catch rolls
                // it back but the instance from the first one stays.
                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");
                // Called without a null check; a null instance makes it throw inside its own try
                // and return false.
                setDoubleStairOffsetParams(stairsDef, fi);
                Hi_TSystem.TransEnd(trans);

                doubleStairsNum++;

                return fi;
            }
            catch
            {
                // Reaching here after the first commit means the instance exists but its counter
                // was not advanced, so the next attempt reuses the same family name.
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        /// <summary>
        /// 双分中起楼梯（21）
        /// </summary>
        private FamilyInstance bdrDoubleMiddleRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（双分中起楼梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-双分中起楼梯.rfa";
                // Same flow as the double-run builder: centred placement, a parameter transaction,
                // then a separate offset transaction.
                string fn = "双分中起楼梯" + doubleMiddleStairsNum.ToString();

                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                Mi_XYZ point2 = new Mi_XYZ((LRoomPt[0] + LRoomPt[3]) / 2 + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                Mi_XYZ point3 = new Mi_XYZ((LRoomPt[1] + LRoomPt[2]) / 2);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                if (null != fi)
                {
                    setDoubleMiddleStairFamilyParams(stairsDef, floor, fi);
                }

                Hi_TSystem.TransEnd(trans);

                // Runs after the first commit so the run widths and plate lengths it reads are
                // current.
                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");
                setDoubleMiddleStairOffsetParams(stairsDef, fi);
                Hi_TSystem.TransEnd(trans);

                doubleMiddleStairsNum++;

                return fi;
            }
            catch
            {
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        /// <summary>
        /// 交叉楼梯（22）
        /// </summary>
        private FamilyInstance bdrCrossRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（交叉楼梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-交叉楼梯.rfa";
                string fn = "交叉楼梯" + crossStairsNum.ToString();

                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                Mi_XYZ point2 = new Mi_XYZ((LRoomPt[0] + LRoomPt[3]) / 2 + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                Mi_XYZ point3 = new Mi_XYZ((LRoomPt[1] + LRoomPt[2]) / 2);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                if (null != fi)
                {
                    setCrossStairFamilyParams(stairsDef, floor, fi);
                }

                // Cross stairs have no offset step, so one transaction covers the whole build.
                Hi_TSystem.TransEnd(trans);

                // Incremented only after the commit above succeeds.
                crossStairsNum++;

                return fi;
            }
            catch
            {
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        /// <summary>
        /// 剪刀楼梯（23）
        /// </summary>
        private FamilyInstance bdrScissorsRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, Mdl_Slab slab)
        {
            try
            {
                // Always returns null, so code 23 places no instance and no counter exists for
                // this type.
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 双分边起楼梯（24）
        /// </summary>
        private FamilyInstance bdrDoubleSideRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（双分边起楼梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-双分边起楼梯.rfa";
                // Same flow as the other centred multi-run builders, with its own family file and
                // counter.
                string fn = "双分边起楼梯" + doubleSideStairsNum.ToString();

                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                Mi_XYZ point2 = new Mi_XYZ((LRoomPt[0] + LRoomPt[3]) / 2 + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                Mi_XYZ point3 = new Mi_XYZ((LRoomPt[1] + LRoomPt[2]) / 2);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                if (null != fi)
                {
                    setDoubleSideStairFamilyParams(stairsDef, floor, fi);
                }

                Hi_TSystem.TransEnd(trans);

                // Second transaction for the offset, computed from lengths read back after the
                // first commit.
                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");
                setDoubleSideStairOffsetParams(stairsDef, fi);
                Hi_TSystem.TransEnd(trans);

                doubleSideStairsNum++;

                return fi;
            }
            catch
            {
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        /// <summary>
        /// 三跑楼梯（30）
        /// <summary>
        private FamilyInstance bdrTripleRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（三跑楼梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-三跑楼梯.rfa";
                // Same flow as the double-run builder; the triple-run family has a second and a
                // third offset.
                string fn = "三跑楼梯" + tripleStairsNum.ToString();

                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                Mi_XYZ point2 = new Mi_XYZ((LRoomPt[0] + LRoomPt[3]) / 2 + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                Mi_XYZ point3 = new Mi_XYZ((LRoomPt[1] + LRoomPt[2]) / 2);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                if (null != fi)
                {
                    setTripleStairFamilyParams(stairsDef, floor, fi);
                }

                Hi_TSystem.TransEnd(trans);

                // Writes both run offsets in this second transaction.
                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");
                setTripleStairOffsetParams(stairsDef, fi);
                Hi_TSystem.TransEnd(trans);

                tripleStairsNum++;

                return fi;
            }
            catch
            {
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        /// <summary>
        /// 四跑楼梯（40）
        /// <summary>
        private FamilyInstance bdrQuadrupleRunStair(Mdl_StairSeg stairsSeg, Mdl_StairDef stairsDef, List<Mi_XYZ> LRoomPt, Mdl_Floor floor)
        {
            Transaction trans = null;
            try
            {
                //建族实例（四跑楼梯梯）
                string fp = Hi_TFilePath.ReturnProgramPath() + "Family\\楼梯\\NORRATRO-四跑楼梯.rfa";
                // Same flow as the triple-run builder with four runs.
                string fn = "四跑楼梯" + quadrupleStairsNum.ToString();

                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");

                Autodesk.Revit.DB.Family family = Hi_TFamily.FindFamilyByName(this.Doc, fn, "");
                if (family != null)
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, family);
                }
                else
                {
                    this.m_rcFamily = new Hi_RcFamily(comData, fp);
                    this.m_rcFamily.Name = fn;
                }

                FamilySymbol fs = this.rcFamily.DepFamilSymbol.Symbol;

                if (fs == null)
                {
                    trans.RollBack();
                    return null;
                }
                if (!fs.IsActive)
                    fs.Activate();
                //找底标高
                Hi_RcLevel DnLevel = getBottomLevel(stairsSeg.StdFlrID);
                //结点
                FamilyInstance fi = null;
                //参数处理
                double angle = LRoomPt[0].Degre2D(LRoomPt[1]);
                Mi_XYZ point1 = new Mi_XYZ(stairsDef.Col3 * Math.Cos(angle), stairsDef.Col3 * Math.Sin(angle), 0);
                Mi_XYZ point2 = new Mi_XYZ((LRoomPt[0] + LRoomPt[3]) / 2 + point1);
                Autodesk.Revit.DB.XYZ Dn_1 = Hi_TGeo.TransPt(point2.Copy());
                Mi_XYZ point3 = new Mi_XYZ((LRoomPt[1] + LRoomPt[2]) / 2);
                Autodesk.Revit.DB.XYZ Dn_2 = Hi_TGeo.TransPt(point3.Copy());
                Autodesk.Revit.DB.Curve cur = Autodesk.Revit.DB.Line.CreateBound(Dn_1, Dn_2);
                Autodesk.Revit.DB.Level lev = Autodesk.Revit.DB.Level.Create(Doc, DnLevel.rvtLevel.Elevation + stairsDef.Col52 / 304.8);
                fi = Doc.Create.NewFamilyInstance(cur, fs, lev, Autodesk.Revit.DB.Structure.StructuralType.NonStructural);

                if (null != fi)
                {
                    setQuadStairFamilyParams(stairsDef, floor, fi);
                }

                Hi_TSystem.TransEnd(trans);

                // Writes three run offsets in this second transaction, computed from values read
                // back after the first commit.
                trans = Hi_TSystem.TransStart(this.Doc, "NORRATROTrans");
                setquadrupleStairOffsetParams(stairsDef, fi);
                Hi_TSystem.TransEnd(trans);

                quadrupleStairsNum++;

                return fi;
            }
            catch
            {
                if (trans != null && trans.GetStatus() == TransactionStatus.Started)
                    trans.RollBack();
                return null;
            }
        }

        #endregion

        #region 8种楼梯查找，存储函数

        /// <summary>
        /// Linear search returning the first slab whose ID matches, or null when none does.
        /// </summary>
        private Mdl_Slab getSlabById(int id)
        {
            foreach (Mdl_Slab tmpSlab in this.slabs)
            {
                if (id == tmpSlab.ID)
                {
                    return tmpSlab;
                }
            }

            return null;
        }

        /// <summary>
        /// Linear search returning the first stored floor with this standard-floor ID, or null;
        /// several floors sharing a standard floor always resolve to the earliest one loaded.
        /// </summary>
        private Mdl_Floor getFloorByStdFlrID(int id)
        {
            foreach (Mdl_Floor tmpFloor in this.floors)
            {
                if (id == tmpFloor.StdFlrID)
                {
                    return tmpFloor;
                }
            }

            return null;
        }

        /// <summary>
        /// 根据给定的标高值查找能匹配的在Revit中已经创建了标高
        /// </summary>
        /// <param name="elevation"></param>
        /// <returns></returns>
        private Hi_RcFloor findFloor(double elevation)
        {
            // Builds a fresh element traversal on every call, so each lookup sees floors created
            // since the last call.
            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_Cmd.commandData);

            List<Hi_RcFloor> floors = rcTravel.ReturnFloor();

            // Matches the first floor whose level elevation is within 1 of the requested value in
            // either direction; returns null when none is close enough.
            Hi_RcFloor floor = floors.FirstOrDefault(e => Math.Abs(e.Level.Elevation - elevation) < 1);
            return floor;
        }

        /// <summary>
        /// A bottom of 0 means use the stored floor's LevelB, so passing 0 explicitly acts the same
        /// as leaving it out.
        /// </summary>
        private Hi_RcLevel getBottomLevel(int floorId, double bottom = 0)
        {
            try
            {
                Mdl_Floor tempfloor = getFloorByStdFlrID(floorId);

                Hi_RcFloor UpLevel = null;

                // Every call in this class omits bottom, so lookup always starts from the floor's
                // LevelB.
                if (0 == bottom)
                {
                    UpLevel = findFloor(tempfloor.LevelB);//找到底标高
                }
                else
                {
                    UpLevel = findFloor(bottom);//找到底标高
                }
                // No matching floor means a new level must be made; otherwise the existing floor's
                // level is reused.
                if (null == UpLevel)
                {
                    // Opens its own transaction for the new level, while the builder that called
                    // it already has one open.
                    Transaction t = Hi_TSystem.TransStart(this.m_Cmd.Doc, "NORRATROTrans");

                    // The new level is named from the stored floor's ID, e.g. ID 5 gives Dnlevel5.
                    string Name = "Dnlevel" + tempfloor.ID.ToString();
                    this.DnLevel = new Hi_RcLevel(this.m_Cmd.commandData, tempfloor.LevelB, Name);

                    Hi_TSystem.TransEnd(t);
                }
                else
                    this.DnLevel = UpLevel.Level;

                // Also stored in DnLevel, so the property keeps the last resolved level after the
                // call.
                return this.DnLevel;
            }
            catch
            {
                // Returns null on any failure, including a missing floor; the builder then throws
                // on the null and rolls back.
                return null;
            }
        }

        #endregion

        #region//族参数
        /// <summary>
        /// 单跑楼梯族参数
        /// <summary>
        private bool setSingleStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Writes to the symbol rather than the instance, so these values apply to every
                // instance of this numbered family.
                FamilySymbol fs = familyInstance.Symbol;

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--单跑--踏步宽高比", stairsDef.Col60 / 10);

                //梯梁高度及宽度
                setValidLength(fs, "高端梯梁高", 400);
                // Beam height and width are fixed at 400 and 200 millimetres rather than taken
                // from the definition.
                setValidLength(fs, "高端梯梁宽", 200);

                //高端平台板长度及厚度
                setValidLength(fs, "高端平台板长度", stairsDef.Col25);
                // The same Col22 thickness is used for both landing plates and the stair slab.
                setValidLength(fs, "高端平台板厚度", stairsDef.Col22);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //梯井
                setValidLength(fs, "单侧梯井宽度", 100);

                //梯梁
                setValidLength(fs, "楼层梯梁高", 400);
                setValidLength(fs, "楼层梯梁宽", 200);

                //低端平台板厚度及长度
                setValidLength(fs, "低端平台板厚度", stairsDef.Col22);
                // Col23 feeds both the lower landing length here and the lower flat length below;
                // Col25 likewise feeds both upper lengths.
                setValidLength(fs, "低端平台板长度", stairsDef.Col23);

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //平板长
                setValidLength(fs, "低端平板长", stairsDef.Col23);
                setValidLength(fs, "高端平板长", stairsDef.Col25);

                //踏步个数
                Hi_TPara.SetParaValue(fs, "踏步数量", stairsDef.Col26);


                // Any failed write skips the remaining ones and returns false, but the instance
                // and the values already written stay.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 双跑楼梯族参数
        /// <summary>
        private bool setDoubleStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Unlike the other types, this family's two step counts are written as Col26 plus
                // one and Col34 plus one.
                FamilySymbol fs = familyInstance.Symbol;

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--双跑--踏步宽高比", stairsDef.Col60 / 10);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //平板长
                setValidLength(fs, "楼梯--双跑--一跑高端平板长", stairsDef.Col25);
                setValidLength(fs, "楼梯--双跑--一跑低端平板长", stairsDef.Col23);
                setValidLength(fs, "楼梯--双跑--二跑低端平板长", stairsDef.Col31);
                setValidLength(fs, "楼梯--双跑--二跑高端平板长", stairsDef.Col33);
                setValidLength(fs, "楼梯--双跑--平台宽", stairsDef.Col6);

                //平台板
                setValidLength(fs, "楼层平台板长", stairsDef.Col6);
                setValidLength(fs, "楼层平台板厚", stairsDef.Col7);

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //踏步个数
                Hi_TPara.SetParaValue(fs, "楼梯--双跑--一跑踏步数", stairsDef.Col26 + 1);
                // A definition with 10 steps in the second run writes 11 here.
                Hi_TPara.SetParaValue(fs, "楼梯--双跑--二跑踏步数", stairsDef.Col34 + 1);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 双跑楼梯参数偏移
        /// <summary>
        private bool setDoubleStairOffsetParams(Mdl_StairDef stairsDef, FamilyInstance familyInstance)
        {
            try
            {
                // Reads lengths back in millimetres, so it must run after the family parameters
                // were committed.
                FamilySymbol fs = familyInstance.Symbol;

                // The run lengths read here are never written by this class; they come from the
                // family itself.
                double one = getValidLength(fs, "楼梯--双跑--一跑长度");
                double two = getValidLength(fs, "楼梯--双跑--二跑长度");
                double oneHh = getValidLength(fs, "楼梯--双跑--一跑高端平板长");
                double twoLh = getValidLength(fs, "楼梯--双跑--二跑低端平板长");

                //二跑偏移
                setValidLength(fs, "二跑偏移", (5000 - one - oneHh) + two + twoLh);

                // The offset goes through setValidLength, so anything below 1 millimetre,
                // including a negative result, is stored as 1 millimetre.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 三跑楼梯族参数
        /// <summary>
        private bool setTripleStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Same pattern as the double-run parameters, with a third run and a second
                // landing; step counts are written without adding one.
                FamilySymbol fs = familyInstance.Symbol;

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--三跑--踏步宽高比", stairsDef.Col60 / 10);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //平板长
                setValidLength(fs, "楼梯--三跑--一跑低端平板长", stairsDef.Col23);
                setValidLength(fs, "楼梯--三跑--一跑高端平板长", stairsDef.Col25);
                setValidLength(fs, "楼梯--三跑--二跑低端平板长", stairsDef.Col31);
                setValidLength(fs, "楼梯--三跑--二跑高端平板长", stairsDef.Col33);
                setValidLength(fs, "楼梯--三跑--三跑低端平板长", stairsDef.Col39);
                setValidLength(fs, "楼梯--三跑--三跑高端平板长", stairsDef.Col41);
                setValidLength(fs, "楼梯--三跑--平台一宽", stairsDef.Col6);
                // The second landing width comes from Col11.
                setValidLength(fs, "楼梯--三跑--平台二宽", stairsDef.Col11);

                //平台板
                setValidLength(fs, "楼层平台板长", stairsDef.Col6);
                setValidLength(fs, "楼层平台板厚", stairsDef.Col7);

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //踏步个数
                Hi_TPara.SetParaValue(fs, "楼梯--三跑--一跑踏步数", stairsDef.Col26);
                Hi_TPara.SetParaValue(fs, "楼梯--三跑--二跑踏步数", stairsDef.Col34);
                // Third run steps come from Col42.
                Hi_TPara.SetParaValue(fs, "楼梯--三跑--三跑踏步数", stairsDef.Col42);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 三跑楼梯参数偏移
        /// <summary>
        private bool setTripleStairOffsetParams(Mdl_StairDef stairsDef, FamilyInstance familyInstance)
        {
            try
            {
                // Both offsets share the same first-run terms, so changing one term shifts both
                // runs.
                FamilySymbol fs = familyInstance.Symbol;

                double one = getValidLength(fs, "楼梯--三跑--一跑长度");
                double two = getValidLength(fs, "楼梯--三跑--二跑长度");
                double oneLl = getValidLength(fs, "楼梯--三跑--一跑低端平板长");
                double oneHh = getValidLength(fs, "楼梯--三跑--一跑高端平板长");
                double twoLh = getValidLength(fs, "楼梯--三跑--二跑低端平板长");
                double twoHh = getValidLength(fs, "楼梯--三跑--二跑高端平板长");
                // Example: oneLl 300, one 2600, oneHh 300, two 1800, twoLh 300 give a second-run
                // offset of 3900; with twoHh 300 and treLl 300 the third-run offset is also 3900.
                double treLl = getValidLength(fs, "楼梯--三跑--三跑低端平板长");

                //二跑偏移
                setValidLength(fs, "二跑偏移", (5000 - oneLl - one - oneHh) + two + twoLh);

                //三跑偏移
                setValidLength(fs, "三跑偏移", (5000 - oneLl - one - oneHh) + two + twoLh + twoHh - treLl);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 交叉楼梯族参数
        /// <summary>
        private bool setCrossStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Cross stairs use one run, so only one step count and one pair of flat lengths
                // are written.
                FamilySymbol fs = familyInstance.Symbol;

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--交叉--踏步宽高比", stairsDef.Col60 / 10);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //平板长
                setValidLength(fs, "楼梯--交叉--低端平板长", stairsDef.Col23);
                setValidLength(fs, "楼梯--交叉--高端平板长", stairsDef.Col25);

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //踏步个数
                Hi_TPara.SetParaValue(fs, "楼梯--交叉--踏步数", stairsDef.Col26);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 双分边起楼梯族参数
        /// <summary>
        private bool setDoubleSideStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Here the storey height is written first; the order does not matter within the
                // transaction.
                FamilySymbol fs = familyInstance.Symbol;

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--双分边起--踏步宽高比", stairsDef.Col60 / 10);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //边侧平板长、踏步数
                setValidLength(fs, "楼梯--双分边起--边侧低端平板长", stairsDef.Col23);
                setValidLength(fs, "楼梯--双分边起--边侧高端平板长", stairsDef.Col25);
                Hi_TPara.SetParaValue(fs, "楼梯--双分边起--边侧踏步数", stairsDef.Col26);

                //中间平板长、踏步数
                setValidLength(fs, "楼梯--双分边起--中间低端平板长", stairsDef.Col31);
                setValidLength(fs, "楼梯--双分边起--中间高端平板长", stairsDef.Col33);
                // The middle run uses Col31, Col33 and Col34, the same columns that feed the
                // second run of the double-run family.
                Hi_TPara.SetParaValue(fs, "楼梯--双分边起--中间踏步数", stairsDef.Col34);

                //楼梯间宽
                setValidLength(fs, "平台板长度", stairsDef.Col6);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 双分边起楼梯参数偏移
        /// <summary>
        private bool setDoubleSideStairOffsetParams(Mdl_StairDef stairsDef, FamilyInstance familyInstance)
        {
            try
            {
                // Lengths are read back in millimetres after the parameter transaction has been
                // committed.
                FamilySymbol fs = familyInstance.Symbol;

                // Example: side width 1200, side upper flat 300, middle width 1500, middle lower
                // flat 300 give an offset of 5000 - 1200 - 300 + 1500 + 300 = 5300.
                double Ls = getValidLength(fs, "楼梯--双分边起--边侧梯跑宽度");
                double Ms = getValidLength(fs, "楼梯--双分边起--中间梯跑宽度");
                double LsHh = getValidLength(fs, "楼梯--双分边起--边侧高端平板长");
                double MsLl = getValidLength(fs, "楼梯--双分边起--中间低端平板长");

                //二跑偏移
                setValidLength(fs, "二跑偏移", 5000 - Ls - LsHh + Ms + MsLl);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 双分中起楼梯族参数
        /// <summary>
        private bool setDoubleMiddleStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Column roles are swapped relative to the side-start family: Col23, Col25 and
                // Col26 feed the middle run here, Col31, Col33 and Col34 the side runs.
                FamilySymbol fs = familyInstance.Symbol;

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--双分中起--踏步宽高比", stairsDef.Col60 / 10);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //中间平板长、踏步数
                setValidLength(fs, "楼梯--双分中起--中间低端平板长", stairsDef.Col23);
                setValidLength(fs, "楼梯--双分中起--中间高端平板长", stairsDef.Col25);
                Hi_TPara.SetParaValue(fs, "楼梯--双分中起--中间踏步数", stairsDef.Col26);

                //边侧平板长、踏步数
                setValidLength(fs, "楼梯--双分中起--边侧低端平板长", stairsDef.Col31);
                setValidLength(fs, "楼梯--双分中起--边侧高端平板长", stairsDef.Col33);
                Hi_TPara.SetParaValue(fs, "楼梯--双分中起--边侧踏步数", stairsDef.Col34);

                //楼梯间宽
                setValidLength(fs, "平台板长度", stairsDef.Col6);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 双分中起楼梯参数偏移
        /// <summary>
        private bool setDoubleMiddleStairOffsetParams(Mdl_StairDef stairsDef, FamilyInstance familyInstance)
        {
            try
            {
                FamilySymbol fs = familyInstance.Symbol;

                // This offset has no constant term: middle width 1500, middle upper flat 300 and
                // side lower flat 300 give 1500 + 300 - 300 = 1500.
                double Ms = getValidLength(fs, "楼梯--双分中起--中间梯跑宽度");
                double Ls = getValidLength(fs, "楼梯--双分中起--边侧梯跑宽度");
                double MsHh = getValidLength(fs, "楼梯--双分中起--中间高端平板长");
                double LsLl = getValidLength(fs, "楼梯--双分中起--边侧低端平板长");

                //二跑偏移
                setValidLength(fs, "二跑偏移", Ms + MsHh - LsLl);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 四跑楼梯族参数
        /// <summary>
        private bool setQuadStairFamilyParams(Mdl_StairDef stairsDef, Mdl_Floor floor, FamilyInstance familyInstance)
        {
            try
            {
                // Same pattern as the triple-run parameters with a fourth run and a third landing.
                FamilySymbol fs = familyInstance.Symbol;

                //踏步宽高比
                Hi_TPara.SetParaValue(fs, "楼梯--四跑--踏步宽高比", stairsDef.Col60 / 10);

                //梯板宽度及厚度
                setValidLength(fs, "梯板宽度", stairsDef.Col21);
                setValidLength(fs, "梯板厚度", stairsDef.Col22);

                //平板长
                setValidLength(fs, "楼梯--四跑--一跑低端平板长", stairsDef.Col23);
                setValidLength(fs, "楼梯--四跑--一跑高端平板长", stairsDef.Col25);
                setValidLength(fs, "楼梯--四跑--二跑低端平板长", stairsDef.Col31);
                setValidLength(fs, "楼梯--四跑--二跑高端平板长", stairsDef.Col33);
                setValidLength(fs, "楼梯--四跑--三跑低端平板长", stairsDef.Col39);
                setValidLength(fs, "楼梯--四跑--三跑高端平板长", stairsDef.Col41);
                setValidLength(fs, "楼梯--四跑--四跑低端平板长", stairsDef.Col47);
                setValidLength(fs, "楼梯--四跑--四跑高端平板长", stairsDef.Col49);
                setValidLength(fs, "楼梯--四跑--平台一宽", stairsDef.Col6);
                setValidLength(fs, "楼梯--四跑--平台二宽", stairsDef.Col11);
                // The third landing width comes from Col16.
                setValidLength(fs, "楼梯--四跑--平台三宽", stairsDef.Col16);

                //平台板
                setValidLength(fs, "楼层平台板长", stairsDef.Col6);
                setValidLength(fs, "楼层平台板厚", stairsDef.Col7);

                //层高
                setValidLength(fs, "层高", floor.Height - stairsDef.Col52);

                //踏步个数
                Hi_TPara.SetParaValue(fs, "楼梯--四跑--一跑踏步数", stairsDef.Col26);
                Hi_TPara.SetParaValue(fs, "楼梯--四跑--二跑踏步数", stairsDef.Col34);
                Hi_TPara.SetParaValue(fs, "楼梯--四跑--三跑踏步数", stairsDef.Col42);
                // Fourth run steps come from Col50.
                Hi_TPara.SetParaValue(fs, "楼梯--四跑--四跑踏步数", stairsDef.Col50);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 四跑楼梯参数偏移
        /// <summary>
        private bool setquadrupleStairOffsetParams(Mdl_StairDef stairsDef, FamilyInstance familyInstance)
        {
            try
            {
                // Each later offset builds on the previous one, so an error in an early term
                // shifts every later run.
                FamilySymbol fs = familyInstance.Symbol;

                double one = getValidLength(fs, "楼梯--四跑--一跑长度");
                double two = getValidLength(fs, "楼梯--四跑--二跑长度");
                double tre = getValidLength(fs, "楼梯--四跑--三跑长度");
                double four = getValidLength(fs, "楼梯--四跑--四跑长度");
                double oneHh = getValidLength(fs, "楼梯--四跑--一跑高端平板长");
                double twoLh = getValidLength(fs, "楼梯--四跑--二跑低端平板长");
                double twoHh = getValidLength(fs, "楼梯--四跑--二跑高端平板长");
                double treLh = getValidLength(fs, "楼梯--四跑--三跑低端平板长");
                double treHh = getValidLength(fs, "楼梯--四跑--三跑高端平板长");
                // Example: runs of 2000 and every flat length 300 give 5000 for all three offsets;
                // the fourth offset adds fourLl and four after subtracting tre and treHh, which
                // cancel here.
                double fourLl = getValidLength(fs, "楼梯--四跑--四跑低端平板长");

                //二跑偏移
                setValidLength(fs, "二跑偏移", (5000 - one - oneHh) + two + twoLh);

                //三跑偏移
                setValidLength(fs, "三跑偏移", (5000 - one - oneHh) + two + twoLh + twoHh - treLh);

                //四跑偏移
                setValidLength(fs, "四跑偏移", (5000 - one - oneHh) + two + twoLh + twoHh - treLh - tre - treHh + fourLl + four);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 楼梯颜色透明度
        /// <summary>
        private bool changeStairProperty(FamilyInstance fI)
        {
            try
            {
                // The owning project supplies the view in which the colour override is applied.
                Hi_BdrTmProject curPrj = this.Owner<Hi_BdrTmProject>();

                //颜色
                System.Drawing.Color stairDrawingColor = System.Drawing.Color.FromArgb(this.m_pStairColor);
                // Color.FromArgb unpacks the stored integer; only red, green and blue are used,
                // e.g. 0xFF8000 gives 255, 128, 0, and any alpha byte is ignored.
                Autodesk.Revit.DB.Color stairColor = new Autodesk.Revit.DB.Color(stairDrawingColor.R, stairDrawingColor.G, stairDrawingColor.B);
                // Transparency travels separately from the colour, taken as stored from the
                // constructor's parameters.
                Hi_TView.ChangeElementColor(this.m_Cmd.Doc, fI, stairColor, this.m_pStairTrans, curPrj.curView);

                return true;
            }
            catch
            {
                // Any failure, including a null instance, just returns false; the caller ignores
                // the result.
                return false;
            }
        }

        /// <summary>
        /// family参数长度
        /// <summary>
        private void setValidLength(FamilySymbol fs, string name, double length)
        {
            // Values below 1 millimetre, including zero and negatives, are raised to 1 millimetre
            // before writing.
            if (length < 1)
            {
                length = 1;
            }

            // Converts millimetres to feet, Revit's internal length unit; 400 becomes about 1.312.
            Hi_TPara.SetParaValue(fs, name, length / 304.8);
        }

        private double getValidLength(FamilySymbol fs, string name)
        {
            // Reads the parameter in feet and converts back to millimetres, without the clamp the
            // setter applies.
            double length = Hi_TPara.GetParaValue<double>(fs, name);

            // 1.312 feet reads back as about 400 millimetres.
            return length * 304.8;
        }

        /// <summary>
        /// 将slab的List中的区域内边的坐标按顺序转换为curve并存储在新的List中（该函数为构造该插件专用）
        /// </summary>
        /// <param name="slab"></param>
        /// <returns></returns>
        private List<Mi_Curve> PurgeSlab(Mdl_Slab slab)
        {
            // Turns the slab's comma-separated vertex coordinates into a closed loop of straight
            // edges at z 0, then lets the area type tidy it.
            List<Mi_Curve> curs = new List<Mi_Curve>();

            int x = 0;

            // The last split token is never read as a vertex: for "0,3000,3000,0," (five tokens,
            // the last empty) x runs 0 to 3, giving four edges.
            while (x < (slab.VertexX.Split(',').Count() - 1))
            {
                // Every edge except the last joins vertex x to vertex x + 1.
                if (x < slab.VertexX.Split(',').Count() - 2)
                {
                    double X1 = Convert.ToDouble(slab.VertexX.Split(',')[x]);
                    double Y1 = Convert.ToDouble(slab.VertexY.Split(',')[x]);
                    double X2 = Convert.ToDouble(slab.VertexX.Split(',')[x + 1]);
                    double Y2 = Convert.ToDouble(slab.VertexY.Split(',')[x + 1]);

                    Mi_Line tempCurve = new Mi_Line(new Mi_XYZ(X1, Y1, 0), new Mi_XYZ(X2, Y2, 0));

                    curs.Add(tempCurve);
                }
                else
                {
                    // The last edge, at x equal to the token count minus 2, joins back to vertex 0
                    // to close the loop.
                    double X1 = Convert.ToDouble(slab.VertexX.Split(',')[x]);
                    double Y1 = Convert.ToDouble(slab.VertexY.Split(',')[x]);
                    double X2 = Convert.ToDouble(slab.VertexX.Split(',')[0]);
                    double Y2 = Convert.ToDouble(slab.VertexY.Split(',')[0]);

                    Mi_Line tempCurve = new Mi_Line(new Mi_XYZ(X1, Y1, 0), new Mi_XYZ(X2, Y2, 0));

                    curs.Add(tempCurve);
                }

                x++;
            }

            // VertexZ is ignored, so the loop is flat no matter what heights the slab stores.
            Mi_Area area = new Mi_Area(curs);
            area.Purge();
            // The caller receives the curves as the area holds them after Purge, not the raw list
            // built above, so the edge count may differ from the vertex count.
            curs = new List<Mi_Curve>(area.Curves);

            return curs;
        }

        #endregion
    }
}
