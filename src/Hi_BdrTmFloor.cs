/*
 * Builds Revit structural elements for one building floor (walls, columns, braces, beams and floor
 * slabs) from drawing data held in m_bdrFloor and calculation-model data held in m_cstFloor or the
 * owning project. bdrFloorInfo is the single entry point. It copies m_Bopera from the owning
 * Hi_BdrTmProject, creates or looks up the floor's top and bottom levels, then picks for each
 * category either a per-segment builder or a per-span builder according to the parameter flags.
 * Each builder makes one Hi_BdrTm* helper per item, sets this floor as its owner and keeps it in
 * the matching list only when its build succeeds. After the document is regenerated,
 * ChangeProperty walks those lists to set the analytical-model flag and the colour overrides on
 * the created elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;

using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// 楼层施工图转模型
    /// </summary>
    public class Hi_BdrTmFloor : Hi_BdrTmEntity
    {
        /// <summary>
        /// 进度条对话框
        /// </summary>
        public Hi_TDlgProgressBar m_Pbar = null;

        /// <summary>
        /// 参数
        /// </summary>
        private Hi_PvTransUpModel m_Para = null;
        /// <summary>
        /// 预制构件模型
        /// </summary>
        public Hi_PcToModel pcModel = null;

        /// <summary>
        /// 当前施工图楼层
        /// </summary>
        private Hi_BuildFloor m_bdrFloor = null;
        /// <summary>
        /// 当前计算模型楼层
        /// </summary>
        private Hi_LoadFlrRcData m_cstFloor = null;

        /// <summary>
        /// 楼层对应的模型标高
        /// </summary>
        private Hi_RcLevel m_UpLevel = null;
        /// <summary>
        /// 楼层对应的模型标高
        /// </summary>
        private Hi_RcLevel m_DnLevel = null;

        /// <summary>
        /// 墙
        /// </summary>
        public List<Hi_BdrTmWall>    m_tmWalls    = new List<Hi_BdrTmWall>();
        /// <summary>
        /// 柱
        /// </summary>
        public List<Hi_BdrTmColumn>  m_tmColumns  = new List<Hi_BdrTmColumn>();
        /// <summary>
        /// 梁
        /// </summary>
        public List<Hi_BdrTmBeam>    m_tmBeams    = new List<Hi_BdrTmBeam>();
        /// <summary>
        /// 支撑
        /// </summary>
        public List<Hi_BdrTmBrace>   m_tmBraces   = new List<Hi_BdrTmBrace>();
        /// <summary>
        /// 楼面板
        /// </summary>
        public List<Hi_BdrTmSlab>    m_tmSlabs    = new List<Hi_BdrTmSlab>();

        /// <summary>
        /// 转换操作相关信息
        /// </summary>
        public Hi_BpOperation m_Bopera = null;

        /// <summary>
        /// 当前施工图楼层
        /// </summary>
        public Hi_BuildFloor bdrFloor
        {
            get { return m_bdrFloor; }
            set { m_bdrFloor = value; }
        }

        /// <summary>
        /// 当前计算模型楼层
        /// </summary>
        public Hi_LoadFlrRcData cstFloor
        {
            get { return m_cstFloor; }
            set { m_cstFloor = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="commandData">命令数据</param>
        /// <param name="para">参数</param>
        public Hi_BdrTmFloor(Hi_TCommandData commandData, Hi_PvTransUpModel para)
        {
            // Only the command data and the parameters come in through the constructor. Before
            // bdrFloorInfo runs, the caller must also set bdrFloor and cstFloor, the progress bar
            // m_Pbar, pcModel when isPcElement is set, and the owning Hi_BdrTmProject, because the
            // build methods read all of them without null checks.
            m_Cmd        = commandData;
            m_bdrFloor   = bdrFloor;
            m_Para       = para;
        }

        /// <summary>
        /// 转换施工图楼层模型
        /// </summary>
        public void bdrFloorInfo()
        {
            Hi_BdrTmProject project = Owner<Hi_BdrTmProject>();

            // m_Bopera must be taken from the project before bdrLevel runs, because bdrLevel
            // converts elevations with m_Bopera.EccZY2R; ChangeProperty also reads it.
            m_Bopera = project.m_Bopera;

            //处理标高
            bdrLevel();

            //若选择转换墙构件
            if (m_Para.pTransWall)
            {
                // For walls, pWallCom chooses per-segment placement from this floor's drawing
                // segments. Without it, walls come from the calculation model through bdrWallSpan,
                // which runs only when Hi_TFilePath.ExistDrawing finds data of kind 2 for the
                // document path.
                if (m_Para.pWallCom)
                {
                    bdrWallSeg();
                }
                else
                {
                    bool bfind = Hi_TFilePath.ExistDrawing(this.m_Cmd.Doc.PathName, 2);
                    if (!bfind)
                    {
                        // The tip flag is a static field on Hi_DlgLevTranUpModel, so after the
                        // first floor shows the message, later floors skip it as long as the flag
                        // stays true.
                        if (!Hi_DlgLevTranUpModel.m_walldrawTip)
                        {
                            MessageBox.Show("未找到墙施工图数据，此模式无法生成");
                            Hi_DlgLevTranUpModel.m_walldrawTip = true;
                        }
                    }
                    else
                    {
                        bdrWallSpan();
                    }
                }
            }

            //若选择转换柱构件
            if (m_Para.pTransColumn)
            {
                // Columns follow the same pattern as walls: pColumnCom selects per-segment
                // placement, and the span mode needs drawing data of kind 0.
                if (m_Para.pColumnCom)
                {
                    bdrColumnSeg();
                }
                else
                {
                    bool bfind = Hi_TFilePath.ExistDrawing(this.m_Cmd.Doc.PathName, 0);
                    if (!bfind)
                    {
                        if (!Hi_DlgLevTranUpModel.m_coldrawTip)
                        {
                            MessageBox.Show("未找到柱施工图数据，此模式无法生成");
                            Hi_DlgLevTranUpModel.m_coldrawTip = true;
                        }
                    }
                    else
                    {
                        bdrColSpan();
                    }
                }
            }

            //若选择转换斜杆构件
            if (m_Para.pTransBrace)
            {
                // Braces have no span mode; they are always placed from this floor's segments.
                bdrBraceSeg();
            }

            //若选择转换梁构件
            if (m_Para.pTransBeam)
            {
                // Beams use the flag the other way round: pBeamCom selects the span mode, which
                // needs drawing data of kind 1, and an unset pBeamCom selects per-segment
                // placement.
                if (m_Para.pBeamCom)
                {
                    bool bfind = Hi_TFilePath.ExistDrawing(this.m_Cmd.Doc.PathName, 1);
                    if (!bfind)
                    {
                        if (!Hi_DlgLevTranUpModel.m_beamdrawTip)
                        {
                            MessageBox.Show("未找到梁施工图数据，此模式无法生成");
                            Hi_DlgLevTranUpModel.m_beamdrawTip = true;
                        }
                    }
                    else
                    {
                        bdrBeamSpan();
                    }
                }
                else
                {
                    bdrBeamSeg();
                }
            }

            //若选择转换楼面板构件
            if (m_Para.pTransSlab)
            {
                // pSlabCom builds one slab per drawing segment; otherwise bdrWholeSlab merges
                // segments of the common thickness into larger slabs.
                if (m_Para.pSlabCom)
                {
                    bdrSlabSeg();
                }
                else
                {
                    bdrWholeSlab();
                }
            }

            // Regenerating first lets ChangeProperty set parameters and view overrides on elements
            // whose geometry has already been updated in the document.
            m_Cmd.Doc.Regenerate();

            ChangeProperty();
        }

        /// <summary>
        /// 获取楼层对应的上标高
        /// </summary>
        /// <returns></returns>
        public Hi_RcLevel UpLevel()
        {
            return m_UpLevel;
        }

        /// <summary>
        /// 获取楼层对应的下标高
        /// </summary>
        /// <returns></returns>
        public Hi_RcLevel DnLevel()
        {
            return m_DnLevel;
        }

        /// <summary>
        /// 处理标高
        /// </summary>
        private void bdrLevel()
        {
            Hi_BdrTmProject project = Owner<Hi_BdrTmProject>();

            Hi_BuildProject danalProject = project.bdrProject;           
            Hi_Floor floor = m_bdrFloor.FloorInfo();  
          
            // A separate bottom level is needed when this is the lowest floor (Idx 0) or when the
            // floor below does not end where this one starts. For example, a lower top of 3000 and
            // a bottom of 3000 keep toCrt false, while a bottom of 3500 differs by 500 > 10 and
            // sets it.
            bool toCrt = false;    //是否有问题 若有问题 新建标高
            if (floor.Idx == 0)
            {
                toCrt = true;
            }
            else
            {
                Hi_Floor lowFloor = danalProject.FindBuildFloorByIdx(floor.Idx - 1).FloorInfo();
                if (Math.Abs(lowFloor.LevelTop - floor.LevelBottom) > 10)
                {
                    toCrt = true;
                }
            }

            //UpLevel
            string getStr = m_Para.topLev[floor.Idx + 1];
            // topLev and btnLev are read at floor.Idx + 1, so the floor with Idx 0 uses entry 1.
            // The text "新建标高" means a new level is created; any other entry is looked up as an
            // existing level by name.
            if (getStr != "新建标高")
            {
                Level lev = Hi_TLevel.FindLevelByName(m_Cmd.Doc, getStr);
                m_UpLevel = new Hi_RcLevel(m_Cmd.commandData, lev);
            }
            else
            {
                string uname = floor.Name;
                // EccZY2R converts the drawing's top elevation into the model elevation. The int
                // cast truncates it for the default name: an unnamed floor with Idx 2 and an elevU
                // of 9000.7 is named "Level3(9000)".
                double elevU = m_Bopera.EccZY2R(floor.LevelTop);
                if (uname == "")
                {
                    uname = "Level" + (floor.Idx + 1).ToString() + "(" + ((int)elevU).ToString() + ")";
                }
                m_UpLevel = new Hi_RcLevel(m_Cmd.commandData, elevU, uname);
                // The new level is marked structural and gets its own plan view.
                m_UpLevel.IsStructural = 1;
                m_UpLevel.CreateViewPlan();
           }

            //DnLevel
            getStr = m_Para.btnLev[floor.Idx + 1];
            if (getStr != "新建标高")
            {
                Level dlev = Hi_TLevel.FindLevelByName(m_Cmd.Doc, getStr);
                m_DnLevel = new Hi_RcLevel(m_Cmd.commandData, dlev);
            }
            else
            {
                // For a new bottom level, the previous floor's top level is reused when the levels
                // are continuous (toCrt false) and project.tmFloorAt returns that floor, so
                // stacked floors share one level. For Idx 0, toCrt is already true, so the lookup
                // at index -1 does not affect the outcome.
                bool bnew = true;
                Hi_BdrTmFloor pfloor = project.tmFloorAt(floor.Idx - 1);
                if (!toCrt && (pfloor != null))
                {
                    bnew = false;
                }
                if (bnew)
                {
                    // A new base level is named from the truncated converted bottom elevation. For
                    // example, Idx 0 at 0.0 gives "Base1(0)".
                    double elevD = m_Bopera.EccZY2R(floor.LevelBottom);
                    string dname = "Base" + (floor.Idx + 1).ToString() + "(" + ((int)elevD).ToString()+")";
                    m_DnLevel = new Hi_RcLevel(m_Cmd.commandData, elevD, dname);
                    m_DnLevel.IsStructural = 1;
                    m_DnLevel.CreateViewPlan();
                }
                else
                {
                    // This reuse relies on the floor below having run bdrLevel earlier, so that
                    // its m_UpLevel is already set.
                    m_DnLevel = pfloor.m_UpLevel;
                }
            }
        }

        private string GetTipString()
        {
            // The floor number shown is Idx + 1, so Idx 0 produces "创建第1层模型". Every progress label
            // below starts with this text.
            string tipStr = "创建第" + (m_bdrFloor.FloorInfo().Idx + 1).ToString() +"层模型";
            return tipStr;
        }
        /// <summary>
        /// 墙的层布置
        /// </summary>
        private void bdrWallSeg()
        {
            int num = m_bdrFloor.WallSegNum();
            for (int i = 0; i < num; i++)
            {
                // The loop body runs only when num > 0, so the division is safe. With num = 4 the
                // bar is set to 0, 25, 50 and 75 and the label counts from 1/4 to 4/4.
                double step = 100.0 / num;
                string sname = GetTipString() + "-墙布置（"
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_WallSeg wseg = m_bdrFloor.FindWallSegByIndex(i);

                // In prefabricated mode, a wall segment whose ID is in pcModel's list for this
                // floor index is skipped, so those walls are not built here.
                if (m_Para.isPcElement)
                {
                    List<int> ids = pcModel.ReturnWallIDs(m_bdrFloor.FloorInfo().Idx);
                    if (ids.Contains(wseg.ID))
                    {
                        continue;
                    }
                }
                Hi_BdrTmWall tmWall = new Hi_BdrTmWall(m_Cmd);
                tmWall.SetOwner<Hi_BdrTmFloor>(this);
                // Only helpers whose build returns true are added, so the lists that
                // ChangeProperty walks hold only successful conversions.
                bool bsucess = tmWall.bdrWallSeg(wseg);
                if (bsucess)
                {
                    m_tmWalls.Add(tmWall);
                }
            }
        }
     
        /// <summary>
        /// 柱的层布置
        /// </summary>
        private void bdrColumnSeg()
        {
            int num = m_bdrFloor.ColumnSegNum();
            for (int i = 0; i < num; i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-柱布置（" 
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_ColumnSeg cseg = m_bdrFloor.FindColumnSegByIndex(i);

                if (m_Para.isPcElement)
                {
                    List<int> ids = pcModel.ReturnColumnIDs(m_bdrFloor.FloorInfo().Idx);
                    if (ids.Contains(cseg.ID))
                    {
                        continue;
                    }
                }

                // The column's bottom and top are the floor's LevelBottom and LevelTop shifted by
                // Hiddf1 and Hiddf2. For example, 0 + 0 and 3000 + (-3000) leave a length of 0 <
                // 1, so the column is skipped.
                double lev1 = m_bdrFloor.FloorInfo().LevelBottom + cseg.Hiddf1;
                double lev2 = m_bdrFloor.FloorInfo().LevelTop    + cseg.Hiddf2;
                if (Math.Abs(lev1-lev2)<1.0)
                {
                    continue;
                }
                Hi_BdrTmColumn tmColumn = new Hi_BdrTmColumn(m_Cmd);
                tmColumn.SetOwner<Hi_BdrTmFloor>(this);
                bool bsucess = tmColumn.bdrColumnSeg(cseg);
                if (bsucess)
                {
                    m_tmColumns.Add(tmColumn);
                }
            }
        }

        /// <summary>
        /// 梁的层布置
        /// </summary>
        private void bdrBeamSeg()
        {
            // Beam segments are checked in order: prefabricated IDs, then the frame section
            // registered in the project, then the optional rule for 100 x 100 sections.
            int num = m_bdrFloor.BeamSegNum();

            Hi_BdrTmProject project = Owner<Hi_BdrTmProject>();

            for (int i = 0; i < num; i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-梁布置（"
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_BeamSeg bseg = m_bdrFloor.FindBeamSegByIndex(i);
                if (m_Para.isPcElement)
                {
                    List<int> ids = pcModel.ReturnBeamIDs(m_bdrFloor.FloorInfo().Idx);
                    if (ids.Contains(bseg.ID))
                    {
                        continue;
                    }
                }
                
                // A section skipped for want of a representative family has no frame type: its
                // beams are skipped too.
                Hi_BdrTmBarSection tmSection = project.tmFrameSectionId(bseg.SectionID);
                if (tmSection == null)
                {
                    continue;
                }
                Hi_BarSection bsection = tmSection.dtBarSection;
                // With pBeamIgSub set, a beam whose section has SecKind 1 and both B and H equal
                // to 100 is not built.
                if (m_Para.pBeamIgSub && bsection.SecKind == 1 && bsection.B == 100 && bsection.H == 100)
                {
                    continue;
                }

                Hi_BdrTmBeam tmBeam = new Hi_BdrTmBeam(m_Cmd);
                tmBeam.SetOwner<Hi_BdrTmFloor>(this);
                bool bsucess = tmBeam.bdrBeamSeg(bseg);
                if (bsucess)
                {
                    m_tmBeams.Add(tmBeam);
                }

            }
        }

        /// <summary>
        /// 斜杆的整体布置
        /// </summary>
        private void bdrBraceSeg()
        {
            int num = m_bdrFloor.BraceSegNum();
            for (int i = 0; i < num; i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-斜杆布置（"
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_BraceSeg bseg = m_bdrFloor.FindBraceSegByIndex(i);
                Hi_BdrTmBrace tmBrace = new Hi_BdrTmBrace(m_Cmd);
                tmBrace.SetOwner<Hi_BdrTmFloor>(this);

                // The brace mode flag depends only on the difference between the two Hiddf values.
                // With pBraceDispresion = 100, Hiddf1 = 0 and Hiddf2 = 50 give len 50, so
                // bdrBraceSeg receives true; a len of 100 or more gives false.
                double len = Math.Abs(bseg.Hiddf1 - bseg.Hiddf2);

                bool bsucess = false;
                if (len < m_Para.pBraceDispresion)
                {
                    bsucess = tmBrace.bdrBraceSeg(bseg, true);
                }
                else
                {
                    bsucess = tmBrace.bdrBraceSeg(bseg, false);
                }
                if (bsucess)
                {
                    m_tmBraces.Add(tmBrace);
                }
            }
        }

        /// <summary>
        /// 楼面板分块布置
        /// </summary>
        private void bdrSlabSeg()
        {
            int num = m_bdrFloor.SlabSegNum();
            for (int i = 0; i < num; i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-楼板布置（" 
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_SlabSeg sseg = m_bdrFloor.FindSlabSegByIndex(i);
                if (m_Para.isPcElement)
                {
                    // In prefabricated mode, slab segments with PlaoType above 1 are skipped
                    // before the ID list is checked.
                    if (sseg.PlaoType > 1)
                    {
                        continue;
                    }
                    List<int> ids = pcModel.ReturnSlabIdxs(m_bdrFloor.FloorInfo().Idx);
                    if (ids.Contains(sseg.ID))
                    {
                        continue;
                    }
                }
                Hi_BdrTmSlab tmSlab = new Hi_BdrTmSlab(m_Cmd);
                tmSlab.SetOwner<Hi_BdrTmFloor>(this);
                // pSlabEdge is passed to the slab helper only in this per-segment path;
                // bdrWholeSlab does not set SlabEdge.
                tmSlab.SlabEdge = m_Para.pSlabEdge;
                bool bsucess = tmSlab.bdrSlabSeg(sseg);
                if (bsucess)
                {
                    m_tmSlabs.Add(tmSlab);
                }
            }
        }
        private void bdrColSpan() 
        {
            Hi_BdrTmProject project = Owner<Hi_BdrTmProject>();
            // Column spans come from the project-wide calculation model, not from m_cstFloor.
            // Column data is loaded on every call, and each floor then keeps only the spans that
            // fall inside its own height.
            project.cstProject.LoadRcColumnData();

            int num = project.cstProject.NumColSpan();
            for (int i = 0; i < num; i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-柱跨布置（"
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_ColSpan cspan = project.cstProject.ReturnColSpan(i);
                // Spans for which IsBKZ is true are not built as columns here; bdrWallSpan builds
                // BKZ items through bdrBKZ when pTransBKZ is set.
                if (cspan.IsBKZ())
                {
                    continue;
                }
                // A span belongs to the floor where its mid-height is above LevelBottom and at
                // most LevelTop. For a floor from 3000 to 6000, a span from 3000 to 6000 (mid
                // 4500) is kept, while a span from 0 to 3000 (mid 1500) goes to the floor below.
                // Spans shorter than 10 are skipped.
                double levmid = (cspan.LevelB() + cspan.LevelT()) * 0.5;
                if ((Math.Abs(cspan.LevelB() - cspan.LevelT()) < 10) || levmid <= m_bdrFloor.FloorInfo().LevelBottom
                     || levmid > m_bdrFloor.FloorInfo().LevelTop)
                {
                    continue;
                }
                Hi_BdrTmColumn tmColumn = new Hi_BdrTmColumn(m_Cmd);
                tmColumn.SetOwner<Hi_BdrTmFloor>(this);
                bool bsucess = tmColumn.bdrColSpan(cspan);
                if (bsucess)
                {
                    m_tmColumns.Add(tmColumn);
                }
            }
        }

        private void bdrBeamSpan()
        {
            // Beam data is loaded for this floor's calculation model. Progress advances once per
            // continuous-beam group, even though each group can produce several beams.
            m_cstFloor.LoadRcBeamData(true);
            int num = m_cstFloor.NumRcCntBeam();
            for (int i = 0; i < m_cstFloor.NumRcCntBeam(); i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-梁跨布置（"
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);

                Hi_RcCntBeam rccntBeam = m_cstFloor.ReturnRcCntBeam(i);
                foreach (int idx in rccntBeam.CntBeamIDs())
                {
                    Hi_CntBeam cntBeam = rccntBeam.CntBeamByID(idx);

                    for (int j = 0; j < cntBeam.NumSpan(); j++)
                    {
                        Hi_BeamSpan bspan = cntBeam.BeamSpanAt(j);
                        // When IsUnitCurve is false, each segment of the span is built as its own
                        // beam and continue skips the whole-span build. Otherwise one beam is
                        // built for the whole span. Both paths apply pBeamIndent before building.
                        if (!bspan.IsUnitCurve())
                        {
                            foreach (Hi_BeamSeg bseg in bspan.BeamSegs())
                            {              
                                Hi_BdrTmBeam tmBeam = new Hi_BdrTmBeam(m_Cmd);
                                tmBeam.SetIndent(m_Para.pBeamIndent);
                                tmBeam.SetOwner<Hi_BdrTmFloor>(this);
                                bool bsucess = tmBeam.bdrBeamSeg(bseg);
                                if (bsucess)
                                {
                                    m_tmBeams.Add(tmBeam);
                                }
                            }
                            continue;
                        }
                        Hi_BdrTmBeam tmBeam1 = new Hi_BdrTmBeam(m_Cmd);
                        tmBeam1.SetIndent(m_Para.pBeamIndent);
                        tmBeam1.SetOwner<Hi_BdrTmFloor>(this);
                        bool bsucess1 = tmBeam1.bdrBeamSpan(bspan);
                        if (bsucess1)
                        {
                            m_tmBeams.Add(tmBeam1);
                        }
                    }
                }
            } 
        }
        private void bdrWallSpan()
        {
            m_cstFloor.LoadRcWallData();

            int num1 = m_cstFloor.NumRcWallBodyNum();
            int num2 = m_cstFloor.NumRcWallBeamNum();
            int num3 = m_cstFloor.NumRcCntEdgeM();
            int num4 = m_cstFloor.NumRcBKZNum();
            // num adds all four counts, including categories that are switched off, and is the
            // denominator for every label. With 3 wall bodies, 2 wall beams, 0 edge members and 1
            // BKZ, the first label reads 1/6. nseg carries the count across the enabled
            // categories.
            int num = num1 + num2 + num3 + num4;
            int nseg = 0;
            if (m_Para.pTransWallBody)
            {
                for (int i = 0; i < num1; i++)
                {
                    double step = 100.0 / num;
                    string sname = GetTipString() + "-墙肢布置（"
                                 + (nseg + 1).ToString() + "/" + num.ToString() + ")";
                    m_Pbar.SetValue((int)(i * step), sname);

                    nseg++;
                    Hi_RcWallBody rcWallBody = m_cstFloor.ReturnRcWallBody(i);
                    // One calculation-model wall body can hold several Hi_WallBody items, and each
                    // becomes its own wall helper.
                    foreach (Hi_WallBody wBody in rcWallBody.WallBody())
                    {
                        Hi_BdrTmWall tmWall = new Hi_BdrTmWall(m_Cmd);
                        tmWall.SetOwner<Hi_BdrTmFloor>(this);
                        bool bsucess = tmWall.bdrWallBody(wBody);
                        if (bsucess)
                        {
                            m_tmWalls.Add(tmWall);
                        }
                    }
                }
            }
            if (m_Para.pTransWallBeam)
            {
                for (int i = 0; i < num2; i++)
                {
                    double step = 100.0 / num;
                    string sname = GetTipString() + "-墙肢布置（"
                                 + (nseg + 1).ToString() + "/" + num.ToString() + ")";
                    m_Pbar.SetValue((int)(i * step), sname);

                    nseg++;
                    Hi_RcWallBeam rcWallBeam = m_cstFloor.ReturnRcWallBeam(i);
                    // Wall beams go into the same m_tmWalls list as wall bodies; only the build
                    // call differs.
                    foreach (Hi_WallBeam wBeam in rcWallBeam.WallBeam())
                    {
                        Hi_BdrTmWall tmWall = new Hi_BdrTmWall(m_Cmd);
                        tmWall.SetOwner<Hi_BdrTmFloor>(this);
                        bool bsucess = tmWall.bdrWallBeam(wBeam);
                        if (bsucess)
                        {
                            m_tmWalls.Add(tmWall);
                        }
                    }
                }
            }
            if (m_Para.pTransEdgeMemb)
            {
                for (int i = 0; i < num3; i++)
                {
                    double step = 100.0 / num;
                    string sname = GetTipString() + "-墙肢布置（"
                                 + (nseg + 1).ToString() + "/" + num.ToString() + ")";
                    m_Pbar.SetValue((int)(i * step), sname);

                    nseg++;
                    Hi_RcEdgeM rcEdgeM = m_cstFloor.ReturnRcCntEdgeM(i);
                    // Edge members are also collected into m_tmWalls. ChangeProperty finds their
                    // element through rcEdgeMember.dirShape.
                    foreach (Hi_CntEdgeM edge in rcEdgeM.CntEdgeM())
                    {
                        Hi_BdrTmWall tmWall1 = new Hi_BdrTmWall(m_Cmd);
                        tmWall1.SetOwner<Hi_BdrTmFloor>(this);
                        bool bsucess = tmWall1.bdrEdgeMember(edge);
                        if (bsucess)
                        {
                            m_tmWalls.Add(tmWall1);
                        }
                    }
                }
            }
            if (m_Para.pTransBKZ)
            {
                for (int i = 0; i < num4; i++)
                {
                    double step = 100.0 / num;
                    string sname = GetTipString() + "-墙肢布置（"
                                 + (nseg + 1).ToString() + "/" + num.ToString() + ")";
                    m_Pbar.SetValue((int)(i * step), sname);

                    nseg++;
                    Hi_RcCntCol rcCntCol = m_cstFloor.ReturnRcBKZ(i);
                    // Each BKZ group holds continuous columns. Every span of every column becomes
                    // its own wall helper through bdrBKZ, and ChangeProperty reaches it through
                    // rcBKZ.Instance.
                    foreach (int idx in rcCntCol.CntColIDs())
                    {
                        Hi_CntCol cntCol = rcCntCol.CntColByID(idx);

                        for (int j = 0; j < cntCol.NumSpan(); j++)
                        {
                            Hi_ColSpan cspan = cntCol.ColSpanAt(j);
                              
                            Hi_BdrTmWall tmWall = new Hi_BdrTmWall(m_Cmd);
                            tmWall.SetOwner<Hi_BdrTmFloor>(this);
                            bool bsucess = tmWall.bdrBKZ(cspan);
                            if (bsucess)
                            {
                                m_tmWalls.Add(tmWall);
                            }
                        }
                    }
                }
            }
        }
        private void bdrWholeSlab()
        {
            // Merges the floor's slab segments. It collects every segment, all boundary edges
            // lifted to the floor top with their edge eccentricities, a count of segments per
            // thickness, and non-room holes. If no segment is sloped, it builds one slab per
            // closed area at the most common thickness, cuts out the pieces that differ, builds
            // those pieces separately, and finally cuts the collected holes into any slab that
            // contains them.
            List<Hi_SlabSeg> ssegs = new List<Hi_SlabSeg>();
            List<Mi_Curve> mCurves = new List<Mi_Curve>();
            List<double> eccs = new List<double>();
            Dictionary<int, int> thicks = new Dictionary<int, int>();
            List<Mi_Area> holes = new List<Mi_Area>();
            bool bSlope = false;

            //计算中添加属性的板：添加边界，厚度
            int num = m_bdrFloor.SlabSegNum();
            for (int i = 0; i < num; i++)
            {
                double step = 100.0 / num;
                string sname = GetTipString() + "-楼板布置（"
                             + (i + 1).ToString() + "/" + num.ToString() + ")";
                m_Pbar.SetValue((int)(i * step), sname);


                Hi_SlabSeg sseg = m_bdrFloor.FindSlabSegByIndex(i);
                ssegs.Add(sseg);
                if (sseg.IsSloped)
                {
                    bSlope = true;
                }
                // Thicknesses of 10 or less are not counted. For example, 120, 120, 150 and 0 give
                // {120: 2, 150: 1}.
                int dx = sseg.Thickness;
                if (dx > 10)
                {
                    if (!thicks.ContainsKey(dx))
                    { thicks.Add(dx, 1); }
                    else
                    { thicks[dx] = thicks[dx] + 1; }
                }

                //MBoundary：Boundary是mBoundary在XY平面的投影曲线
                Mi_PolyCurve mBoundary = sseg.BoundaryPlan;
                int nseg = mBoundary.SegNum;
                for (int j = 0; j < nseg; j++)
                {
                    // Each boundary edge is set to the floor's LevelTop, and its eccentricity is
                    // appended at the same position, so mCurves[k] and eccs[k] always refer to the
                    // same edge.
                    Mi_Curve curLin = mBoundary.GetSegCurve(j).Copy();
                    curLin.EndPoint1.SetZ(m_bdrFloor.FloorInfo().LevelTop);
                    curLin.EndPoint2.SetZ(m_bdrFloor.FloorInfo().LevelTop);

                    mCurves.Add(curLin);
                    eccs.Add(sseg.SlabEdgeEccs[j]);
                }

                // Holes are kept only from segments that are not room holes; they are cut into the
                // finished slabs in the last loop.
                if (sseg.SlabHoleBoundary.Count != 0 && !sseg.IsRoomHole)
                {
                    holes.AddRange(sseg.SlabHoleBoundary);
                }
            }
            
            // If no segment has a counted thickness, nothing is built, not even the sloped
            // segments.
            if (thicks.Count == 0)
            {
                return;
            }
            //分块建模
            if (bSlope)
            {
                foreach (Hi_SlabSeg seg in ssegs)
                {
                    Hi_BdrTmSlab tmSlab0 = new Hi_BdrTmSlab(m_Cmd);
                    tmSlab0.SetOwner<Hi_BdrTmFloor>(this);
                    bool bsucess = tmSlab0.bdrSlabSeg(seg);
                    if (bsucess)
                    {
                        m_tmSlabs.Add(tmSlab0);
                    }
                }
                return;
            }
            
            //闭合图形ploys：封闭区域polys，闭合边界定义区域的边界曲线的序号集合
            List<Mi_Area> areas = new List<Mi_Area>();
            List<List<int>> ploys = new List<List<int>>();     
            // FormCloseAreaOutline fills areas with the closed regions formed by all the boundary
            // edges. ploys[i] lists the edge numbers of area i, which are 1-based, hence poly[j] -
            // 1 when reading eccs below.
            Mi_GeoFun.FormCloseAreaOutline(2, mCurves, ref areas, ref ploys); 

            int mmax = -1;
            int nmax = -1;
            // The most frequent thickness becomes mmax. The comparison is strict, so on a tie the
            // first pair reached in the dictionary's enumeration wins.
            foreach (KeyValuePair<int, int> kvp in thicks)
            {
                if (kvp.Value > nmax)
                {
                    nmax = kvp.Value;
                    mmax = kvp.Key; 
                }
            }

            List<Hi_SlabSeg> segDels = new List<Hi_SlabSeg>();   //减厚、减标高板  
            for (int j = 0; j < num; j++)
            {
                Hi_SlabSeg sseg = m_bdrFloor.FindSlabSegByIndex(j);
                // Segments with a thickness other than mmax or a nonzero EccZ cannot be part of
                // the merged slab; they become openings in it and are built as separate slabs
                // afterwards.
                if ((sseg.Thickness != mmax) || (sseg.EccZ != 0))
                {
                    segDels.Add(sseg);
                }
            }

            //统一厚度的板
            for (int i = 0; i < areas.Count; i++)
            {
                Mi_Area area = areas[i];
                List<double> eccs_a = new List<double>();

                List<int> poly = ploys[i];
                
                int isign = 1;
                // Eccentricities are negated for a clockwise area, so the signs passed to Offset
                // follow that area's winding. eccs_a[j] belongs to the area's j-th boundary edge.
                if (area.IsClockwise())
                {
                    isign = -1;
                }
                for (int j = 0; j < poly.Count; j++)
                {
                    double ecc = eccs[poly[j]-1] * isign;
                    eccs_a.Add(ecc);
                }
 
                Mi_Area area1 = area.Offset(eccs_a);
                area1.Purge();

                Hi_BdrTmSlab tmSlab0 = new Hi_BdrTmSlab(m_Cmd);
                tmSlab0.SetOwner<Hi_BdrTmFloor>(this);

                // The merged slab uses the common thickness mmax and no vertical offset.
                bool    bsucess = tmSlab0.bdrSlabSeg(mmax, 0, area1);
                if (bsucess)
                {
                    List<Mi_Area> holes0 = new List<Mi_Area>();
                    foreach (Hi_SlabSeg seg in segDels)
                    {
                        Mi_XYZ pt = seg.BoundaryPlanIn.BaryCenter();
                        // A cut-out piece becomes an opening in this merged slab when the
                        // barycenter of its inner boundary lies inside area1, within a tolerance
                        // of 50.
                        if (area1.PtIn(pt, 50))
                        {
                            holes0.Add(seg.BoundaryPlanIn);
                        }
                    }

                    tmSlab0.bdrHoleSeg(holes0);
                    m_tmSlabs.Add(tmSlab0);
                }
            }

            foreach (Hi_SlabSeg seg in segDels)
            {
                Hi_BdrTmSlab tmSlab1 = new Hi_BdrTmSlab(m_Cmd);
                // Pieces marked IsRoomHole get no slab of their own; they only remain as openings
                // where they were cut above.
                if (!seg.IsRoomHole)
                {
                    tmSlab1.SetOwner<Hi_BdrTmFloor>(this);
                    // The separate piece has its own thickness and vertical offset EccZ; a piece
                    // without thickness (a stair's room) gets no slab.
                    bool bsucess1 = tmSlab1.bdrSlabSeg(seg.Thickness, seg.EccZ, seg.BoundaryPlanIn);
                    if (bsucess1)
                    {
                        m_tmSlabs.Add(tmSlab1);
                    }
                }
            }

            //outer hole
            foreach (Hi_BdrTmSlab tmSlab2 in m_tmSlabs)
            {
                // Only the first boundary area of each created slab is tested. Every collected
                // hole whose barycenter lies inside that area, within a tolerance of 50, is cut
                // into that slab.
                List<Mi_Area> areas2 = tmSlab2.rcFloor.BoundaryPlan();
                if (areas2.Count == 0) 
                {
                    continue;
                }
                Mi_Area area = areas2[0];
                List<Mi_Area> holes2 = new List<Mi_Area>();
                foreach (Mi_Area area1 in holes)
                {
                    Mi_XYZ pt = area1.BaryCenter();
                    if (area.PtIn(pt, 50))
                    {
                        holes2.Add(area1);
                    }
                }
                if (holes2.Count != 0)
                {
                    tmSlab2.bdrHoleSeg(holes2);
                }
            }
        }

        //设置构件属性
        private void ChangeProperty()
        {
            // The same 1 or 0 is written to STRUCTURAL_ANALYTICAL_MODEL on every element this
            // floor created, depending on pTransAnalysis.
            int iAnaly = m_Para.pTransAnalysis ? 1 : 0;

            Hi_BdrTmProject project = Owner<Hi_BdrTmProject>();

            Mi_XYZ vecR2Y = m_Bopera.vecR2Y();
            vecR2Y.SetZ(0);

            // For each wall helper, the element is taken from rcWall, then rcBKZ, then
            // rcEdgeMember, whichever is first non-null; a helper with none of them is left
            // unchanged.
            foreach (Hi_BdrTmWall tmWall in m_tmWalls)
            {
                Element ele = null;
                if (tmWall.rcWall != null)
                {
                    ele = tmWall.rcWall.wall;
                }
                else if (tmWall.rcBKZ != null)
                {
                    ele = tmWall.rcBKZ.Instance;
                }
                else if (tmWall.rcEdgeMember != null)
                {
                    ele = tmWall.rcEdgeMember.dirShape;
                }
                if (ele != null)
                {
                    Hi_TPara.SetParaValue<int>(ele, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, iAnaly);

                    // The parameter colours are stored as ARGB integers; only R, G and B are used,
                    // and transparency comes separately from pWallTrans. For example, 0xFF808080
                    // becomes (128, 128, 128).
                    System.Drawing.Color curcolor = System.Drawing.Color.FromArgb(m_Para.pWallColor);
                    Color ecolor = new Color(curcolor.R, curcolor.G, curcolor.B);
                    // The colour and transparency override is applied in the project's current
                    // view, project.curView.
                    Hi_TView.ChangeElementColor(m_Cmd.Doc, ele, ecolor, m_Para.pWallTrans, project.curView);
                }
            }

            foreach (Hi_BdrTmBeam tmBeam in m_tmBeams)
            {
                FamilyInstance ins = tmBeam.rcBeam.Instance;
                if (ins != null)
                {
                    Hi_TPara.SetParaValue<int>(ins, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, iAnaly);

                    System.Drawing.Color curcolor = System.Drawing.Color.FromArgb(m_Para.pBeamColor);
                    Color ecolor = new Color(curcolor.R, curcolor.G, curcolor.B);
                    Hi_TView.ChangeElementColor(m_Cmd.Doc, ins, ecolor, m_Para.pBeamTrans, project.curView);
                }
            }

            foreach (Hi_BdrTmSlab tmSlab in m_tmSlabs)
            {
                // Slabs use pSlabColor and pSlabTrans in the same way as walls and beams, and are
                // skipped when their Floor instance is null.
                Floor ins = tmSlab.rcFloor.Instance;
                if (ins != null)
                {
                    Hi_TPara.SetParaValue<int>(ins, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, iAnaly);

                    System.Drawing.Color curcolor = System.Drawing.Color.FromArgb(m_Para.pSlabColor);
                    Color ecolor = new Color(curcolor.R, curcolor.G, curcolor.B);
                    Hi_TView.ChangeElementColor(m_Cmd.Doc, ins, ecolor, m_Para.pSlabTrans, project.curView);
                }
            }

            foreach (Hi_BdrTmColumn tmColumn in m_tmColumns)
            {
                FamilyInstance ins = tmColumn.rcColumn.Instance;
                Hi_TPara.SetParaValue<int>(ins, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, iAnaly);

                // Columns use pColumnColor and pColumnTrans in the same way as the other
                // categories.
                System.Drawing.Color curcolor = System.Drawing.Color.FromArgb(m_Para.pColumnColor);
                Color ecolor = new Color(curcolor.R, curcolor.G, curcolor.B);
                Hi_TView.ChangeElementColor(m_Cmd.Doc, ins, ecolor, m_Para.pColumnTrans, project.curView);
            }

            foreach (Hi_BdrTmBrace tmBrace in m_tmBraces)
            {
                // bIsH selects whether the brace element is read from rcHBrace or from rcVBrace.
                Element ele = tmBrace.bIsH ? tmBrace.rcHBrace.Instance : tmBrace.rcVBrace.Instance;
                if (ele != null)
                {
                    Hi_TPara.SetParaValue<int>(ele, BuiltInParameter.STRUCTURAL_ANALYTICAL_MODEL, iAnaly);

                    System.Drawing.Color curcolor = System.Drawing.Color.FromArgb(m_Para.pBraceColor);
                    Color ecolor = new Color(curcolor.R, curcolor.G, curcolor.B);
                    Hi_TView.ChangeElementColor(m_Cmd.Doc, ele, ecolor, m_Para.pBraceTrans, project.curView);
                }
            }
        }
    }
}
