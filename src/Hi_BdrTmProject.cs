/*
 * Converts a structural project into Revit elements for the open document. The constructor reads
 * parameters. bdrProjectInfo then loads project and RC data named after the document path and
 * creates a 3D view. Inside transactions it builds materials, wall types, slab types, column and
 * frame section types and each selected floor, followed by stairs, grids and a final join-order
 * pass. The type steps run before the floor loop, so every type list is filled by the time each
 * floor's bdrFloorInfo runs. Floors receive this project through SetOwner, and the lookup methods
 * below search the lists the build steps filled.
 */
using System.Collections.Generic;
using System.Linq;

namespace RevitModel {
  /// <summary>
  /// Owns the build helpers for one project run; every collection is filled only by bdrProjectInfo,
  /// so the lookups return nothing useful before it has run.
  /// </summary>
  public class Hi_BdrTmProject : Hi_BdrTmEntity {
    // 参数及依赖模型
    Hi_PvTransUpModel m_Para = null;
    RevitData.Hi_BuildProject m_bdrProject = null;
    public RevitData.Hi_BuildProject bdrProject { get { return m_bdrProject; } }
    /// <summary>
    /// Created by the constructor with the command data and filled from its text parameters right
    /// away.
    /// </summary>
    public Hi_BpOperation m_Bopera;

    /// <summary>
    /// /<< RC数据
    /// </summary>
    RevitData.Hi_LoadRcData m_cstProject = null;
    public RevitData.Hi_LoadRcData cstProject { get { return m_cstProject; } }
    Autodesk.Revit.DB.View3D m_curView = null;
    public Autodesk.Revit.DB.View3D curView { get { return m_curView; } }

    /// <summary>
    /// Loaded only when the isPcElement option is set, but it is handed to every floor either way.
    /// </summary>
    RevitData.Hi_PcToModel pcModel = new RevitData.Hi_PcToModel();

    // 管理模型
    System.Collections.Generic.List<Hi_BdrTmAxis> m_tmAxises = new System.Collections.Generic.List<Hi_BdrTmAxis>();
    System.Collections.Generic.List<Hi_BdrTmMaterial> m_tmMaterials = new System.Collections.Generic.List<Hi_BdrTmMaterial>();
    System.Collections.Generic.List<Hi_BdrTmWallType> m_tmWallTypes = new System.Collections.Generic.List<Hi_BdrTmWallType>();
    System.Collections.Generic.List<Hi_BdrTmFloorType> m_tmFloorTypes = new System.Collections.Generic.List<Hi_BdrTmFloorType>();
    System.Collections.Generic.List<Hi_BdrTmBarSection> m_tmColumnDefs = new System.Collections.Generic.List<Hi_BdrTmBarSection>();
    System.Collections.Generic.List<Hi_BdrTmBarSection> m_tmFrameDefs = new System.Collections.Generic.List<Hi_BdrTmBarSection>();
    /// <summary>
    /// Holds only the floors whose 1-based number appears in topLev, in ascending floor order.
    /// </summary>
    System.Collections.Generic.List<Hi_BdrTmFloor> m_tmFloors = new System.Collections.Generic.List<Hi_BdrTmFloor>();

    /// <summary>
    /// Reads both parameter sources right away, so para must not be null and its data is fixed for
    /// the rest of the run.
    /// </summary>
    public Hi_BdrTmProject(RevitTool.Hi_TCommandData commandData, Hi_PvTransUpModel para) {
      m_Cmd = commandData;
      m_Para = para;
      m_Para.ReadData();
      m_Bopera = new Hi_BpOperation(m_Cmd);
      m_Bopera.ReadParaFromTxt();
    }
    // Tm*信息获取
    public int tmFloorNum() { return m_tmFloors.Count; }
    public Hi_BdrTmFloor tmFloorAt(int nIdx) {
      // Matches on the floor's own Idx, not on list position, because skipped floors leave gaps;
      // if only floors 0 and 2 were built, tmFloorAt(2) returns the second entry and tmFloorAt(1)
      // returns null.
      Hi_BdrTmFloor file = m_tmFloors.FirstOrDefault(e => e.bdrFloor.FloorInfo().Idx == nIdx);
      return file;
    }
    public int tmWallTypeNum() { return m_tmWallTypes.Count; }

    /// <summary>
    /// Positional access: an index outside 0..tmWallTypeNum()-1 throws rather than returning null.
    /// </summary>
    public Hi_BdrTmWallType tmWallTypeAt(int nIdx) { return m_tmWallTypes[nIdx]; }
    // 通过ID查找
    public Hi_BdrTmWallType tmWallTypeId(int nId) {
      // Returns the first wall type whose thickness record has this ID, or null when there is
      // none.
      System.Collections.Generic.IEnumerable<Hi_BdrTmWallType> search = m_tmWallTypes.Where(wt => wt.dtWallThick.ID == nId);
      if (search.Count() == 0) {
        return null;
      } else {
        return search.First();
      }
    }
    // 通过厚度查找
    public Hi_BdrTmWallType tmWallTypeThick(int nThick) {
      // A match must lie strictly within 1 of the requested thickness, so for whole-number values
      // only an exact match counts; the first type in creation order wins.
      System.Collections.Generic.IEnumerable<Hi_BdrTmWallType> search = m_tmWallTypes.Where(wt => System.Math.Abs(wt.dtWallThick.B - nThick) < 1);
      if (search.Count() == 0) {
        return null;
      } else {
        return search.First();
      }
    }
    public int tmFloorTypeNum() { return m_tmFloorTypes.Count; }

    public Hi_BdrTmFloorType tmFloorTypeAt(int nIdx) { return m_tmFloorTypes[nIdx]; }
    // 通过厚度查找
    public Hi_BdrTmFloorType tmFloorTypeThick(int nThick) {
      // Same rule as for walls, applied to the slab thickness each floor type was built from; null
      // when slabs were not converted.
      System.Collections.Generic.IEnumerable<Hi_BdrTmFloorType> search = m_tmFloorTypes.Where(ft => System.Math.Abs(ft.rcFloorType.Thick - nThick) < 1);
      if (search.Count() == 0) {
        return null;
      } else {
        return search.First();
      }
    }
    public int tmColumnSectionNum() { return m_tmColumnDefs.Count; }

    public Hi_BdrTmBarSection tmColumnSectionAt(int nIdx) { return m_tmColumnDefs[nIdx]; }
    // 通过ID查找
    public Hi_BdrTmBarSection tmColumnSectionId(int nId) {
      // Searches only the column pass's sections; frame sections live in a separate list, so the
      // same ID can resolve differently there.
      System.Collections.Generic.IEnumerable<Hi_BdrTmBarSection> search = m_tmColumnDefs.Where(bs => bs.dtBarSection.ID == nId);
      if (search.Count() == 0) {
        return null;
      } else {
        return search.First();
      }
    }
    public int tmFrameSectionNum() { return m_tmFrameDefs.Count; }

    public Hi_BdrTmBarSection tmFrameSectionAt(int nIdx) { return m_tmFrameDefs[nIdx]; }
    // 通过ID查找
    public Hi_BdrTmBarSection tmFrameSectionId(int nId) {
      // Frame list holds beam sections and horizontal brace sections from the frame pass.
      System.Collections.Generic.IEnumerable<Hi_BdrTmBarSection> search = m_tmFrameDefs.Where(bs => bs.dtBarSection.ID == nId);
      if (search.Count() == 0) {
        return null;
      } else {
        return search.First();
      }
    }
    /// <summary>
    /// 工程总信息绘制<<
    /// </summary>
    public void bdrProjectInfo() {
      // The bar is shown at once, and it is closed and disposed on both the early-return paths and
      // the normal path.
      RevitTool.Hi_TDlgProgressBar pro = new RevitTool.Hi_TDlgProgressBar();
      pro.Show();
      pro.SetValue(10, "读取数据");
      // This name keys every data load below, including the optional PC data and the RC data.
      string strProjectName = RevitTool.Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
      if (m_Para.isPcElement) {
        pcModel.LoadData(strProjectName);
      }
      m_bdrProject = RevitData.Hi_BuildProject.BdrProjectInfo(strProjectName,
        false);
      // Model info is loaded for every floor, including floors later skipped, because the grid and
      // slab-type steps scan all floors.
      for (int i = 0; i < m_bdrProject.FloorNum(); i++) {
        RevitData.Hi_BuildFloor floor = m_bdrProject.FindBuildFloorByIdx(i);
        floor.LoadModelInfo();
      }

      /// <<RC数据
      m_cstProject = RevitData.Hi_LoadRcData.LoadRcData(strProjectName);
      // 开事务开立面三维
      Autodesk.Revit.DB.Transaction t0 = RevitTool.Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
      // The view is created and the document regenerated in a transaction of its own, which ends
      // before any element creation starts.
      m_curView = RevitTool.Hi_TView.Create3DView(m_Cmd.Doc, 
        m_Para.pViewSelction);
      m_Cmd.Doc.Regenerate();
      RevitTool.Hi_TSystem.TransEnd(t0);
      // t1 covers all type creation and every floor build.
      Autodesk.Revit.DB.Transaction t1 = RevitTool.Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
      // 材质
      bdrMaterial();
      pro.SetValue(20, "创建材质");
      // 墙体类型
      bdrWallType();
      pro.SetValue(30, "创建墙体类型");
      // 板类型
      bdrFloorType();
      pro.SetValue(40, "创建楼板类型");
      // 柱类型
      if (!bdrBarSection("结构柱")) {
        RevitTool.Hi_TSystem.TransEnd(t1);
        pro.Close(); pro.Dispose();
        return;
      }
      pro.SetValue(70, "创建结构柱类型");
      if (!bdrBarSection("结构框架")) {
        RevitTool.Hi_TSystem.TransEnd(t1);
        pro.Close(); pro.Dispose();
        return;
      }
      pro.SetValue(90, "创建结构框架类型");
      // 每一标准层
      pro.SetTotal(m_bdrProject.FloorNum());
      for (int iFloor = 0; iFloor < m_bdrProject.FloorNum(); iFloor++) {
        // topLev is keyed by 1-based floor number while the loop index is 0-based, so index 0
        // needs key 1.
        bool bTopLevel = m_Para.topLev.ContainsKey(iFloor + 1);
        if (!bTopLevel)
          continue;

        /// <<绘标准层信息     
        RevitData.Hi_BuildFloor bdrFloor = m_bdrProject.FindBuildFloorByIdx(iFloor);
        // RC floor data is taken at the same 0-based index as the build floor, so both sources are
        // expected to list floors in the same order.
        RevitData.Hi_LoadFlrRcData cstFloor = m_cstProject.FlrRcDataAt(iFloor);
        Hi_BdrTmFloor tmFloor = new Hi_BdrTmFloor(m_Cmd, m_Para);
        tmFloor.m_Pbar = pro;
        tmFloor.bdrFloor = bdrFloor;
        tmFloor.cstFloor = cstFloor;
        tmFloor.pcModel = pcModel;
        // Set before bdrFloorInfo so that the floor can reach this project's type lookups while it
        // builds.
        tmFloor.SetOwner(this);
        tmFloor.bdrFloorInfo();
        m_tmFloors.Add(tmFloor);
      }
      // t1 must end here because bdrStairType opens and commits its own transactions.
      RevitTool.Hi_TSystem.TransEnd(t1);
      // 楼梯
      bdrStairType();
      pro.SetValue(95, "创建楼梯类型");
      // Grids come last, after stairs, in their own transaction t2.
      Autodesk.Revit.DB.Transaction t2 = RevitTool.Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
      // 绘轴线
      bdrAxis();
      pro.SetValue(100, "模型刷新");
      RevitTool.Hi_TSystem.TransEnd(t2);

      Autodesk.Revit.DB.Transaction t3 = RevitTool.Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
      // 族更新
      try {
        // Any exception from the join pass is swallowed (an assert in debug builds), and t3 is
        // still ended afterwards.
        ChangeJoint();
      } catch {
        System.Diagnostics.Debug.Assert(false); // 族更新有时出错回退
      }
      RevitTool.Hi_TSystem.TransEnd(t3);
      // 平面视图切回
      m_Cmd.uiDoc.ActiveView = m_curView;
      // 完成
      pro.Close(); pro.Dispose();
      // Only reached when neither section pass returned early.
      System.Windows.Forms.MessageBox.Show("创建完成!");
    }

    private void bdrAxis() {
      // Gathers grid segments from all floors, unique by name, with the first occurrence kept;
      // segments with an empty name are ignored.
      List<RevitData.Hi_AxisSeg> lstSegment = new List<RevitData.Hi_AxisSeg>();
      for (int i = 0; i < m_bdrProject.FloorNum(); i++) {
        RevitData.Hi_BuildFloor floor = m_bdrProject.FindBuildFloorByIdx(i);
        int n = floor.AxisSegNum();
        for (int j = 0; j < n; j++) {
          RevitData.Hi_AxisSeg segment = floor.FindAxisSegByIndex(j);
          if (segment.Name == "") continue;
          RevitData.Hi_AxisSeg searchSegment = lstSegment
              .FirstOrDefault(e => e.Name.Equals(segment.Name));
          if (searchSegment == null)
            lstSegment.Add(segment);
        }
      }
      foreach (var i in lstSegment) {
        // A grid that already exists under this name is left alone, so a rerun adds no duplicates.
        Autodesk.Revit.DB.Grid grid =
            RevitTool.Hi_TFamily.FindGridByName(m_Cmd.Doc, i.Name);
        if (grid == null) {
          Hi_BdrTmAxis tmAxis = new Hi_BdrTmAxis(m_Cmd);
          tmAxis.SetOwner(this);
          tmAxis.bdrAxis(i);
          // Only axes whose Revit grid was actually created are named and kept.
          if (tmAxis.rcAxis != null) {
            tmAxis.rcAxis.Name = i.Name;// 增加轴线编号
            m_tmAxises.Add(tmAxis);
          }
        }
      }
    }

    // 材质转换
    private void bdrMaterial() {
      // Names and colors are paired by index, so both lists must keep the same length and order.
      List<string> strMaterialNames = new List<string> { "结构-混凝土", "结构-钢" };
      List<Autodesk.Revit.DB.Color> materialColors = new List<Autodesk.Revit.DB.Color>();
      materialColors.Add(new Autodesk.Revit.DB.Color(192, 192, 192));
      materialColors.Add(new Autodesk.Revit.DB.Color(0xF7, 0xF7, 0xF7));
      for (int i = 0; i < strMaterialNames.Count; i++) {
        Hi_BdrTmMaterial material = new Hi_BdrTmMaterial(m_Cmd);
        material.SetOwner(this);
        material.bdrMaterial(materialColors[i],
            strMaterialNames[i]);
        m_tmMaterials.Add(material);
      }
    }
    // 墙体类型建立
    private void bdrWallType() {
      // With wall conversion off, no wall types are built and every wall-type lookup returns null.
      if (!m_Para.pTransWall) return;

      // 默认墙类型
      Autodesk.Revit.DB.FilteredElementCollector col = new Autodesk.Revit.DB.FilteredElementCollector(m_Cmd.Doc);
      col.OfClass(typeof(Autodesk.Revit.DB.WallType));
      Autodesk.Revit.DB.WallType defaultElem = null;
      // Picks the first basic wall type made of one structural layer; the null check keeps that
      // first match even though the loop continues.
      foreach (Autodesk.Revit.DB.WallType wallTyp in col) {
        Autodesk.Revit.DB.CompoundStructure elemType = wallTyp.GetCompoundStructure();
        if (wallTyp.Kind == Autodesk.Revit.DB.WallKind.Basic
            && elemType.LayerCount == 1
            && elemType.GetLayerFunction(0)
            == Autodesk.Revit.DB.MaterialFunctionAssignment.Structure
            && defaultElem == null) {
          defaultElem = wallTyp;
        }
      }
      // Without such a template no wall types are created at all.
      if (defaultElem == null)
        return;

      // 墙类型
      RevitElment.Hi_RcWallType rcWallType = new RevitElment.Hi_RcWallType(m_Cmd.commandData, defaultElem);
      int n = m_bdrProject.WallThickNum();
      for (int i = 0; i < n; i++) {
        RevitData.Hi_WallThick thick = m_bdrProject.FindWallThickByIndex(i);
        Hi_BdrTmWallType tmWallType = new Hi_BdrTmWallType(m_Cmd, rcWallType);
        tmWallType.SetOwner(this);
        tmWallType.bdrWallType(thick);
        m_tmWallTypes.Add(tmWallType);
      }
    }
    // 楼板类型建立
    private void bdrFloorType() {
      if (!m_Para.pTransSlab) return;

      // 默认类型
      Autodesk.Revit.DB.FilteredElementCollector col = new Autodesk.Revit.DB.FilteredElementCollector(m_Cmd.Doc);
      col.OfClass(typeof(Autodesk.Revit.DB.FloorType));
      Autodesk.Revit.DB.FloorType defaultElem = null;
      // Takes the first floor type in the Floors category with a single structural layer, then
      // stops searching.
      foreach (Autodesk.Revit.DB.FloorType floorTyp in col) {
        Autodesk.Revit.DB.Category cateX = m_Cmd.Doc.Settings.Categories
            .get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_Floors);
        if (floorTyp.Category.Id == cateX.Id) {
          Autodesk.Revit.DB.CompoundStructure elemType = floorTyp.GetCompoundStructure();
          if (elemType.LayerCount == 1
              && elemType.GetLayerFunction(0)
              == Autodesk.Revit.DB.MaterialFunctionAssignment.Structure
              && defaultElem == null) {
            defaultElem = floorTyp;
            break;
          }
        }
      }
      // 类型
      RevitElment.Hi_RcFloorType rcSlabTyp = new RevitElment.Hi_RcFloorType(m_Cmd.commandData, defaultElem);
      // Collects the distinct slab thicknesses from every floor in first-seen order, skipping
      // values below 1; slabs of 120, 0, 120 and 150 yield types 120 and 150.
      List<int> lstThick = new List<int>();
      for (int i = 0; i < m_bdrProject.FloorNum(); i++) {
        RevitData.Hi_BuildFloor floor = m_bdrProject.FindBuildFloorByIdx(i);
        int n = floor.SlabSegNum();
        for (int j = 0; j < n; j++) {
          RevitData.Hi_SlabSeg slab = floor.FindSlabSegByIndex(j);
          if (slab.Thickness < 1) continue;
          if (lstThick.Contains(slab.Thickness))
            continue;
          lstThick.Add(slab.Thickness);
        }
      }
      foreach (int t in lstThick) {
        Hi_BdrTmFloorType tmFloorType = new Hi_BdrTmFloorType(m_Cmd, rcSlabTyp);
        tmFloorType.SetOwner(this);
        tmFloorType.bdrFloorType(t);
        m_tmFloorTypes.Add(tmFloorType);
      }
    }
    // 结构构件截面
    private bool bdrBarSection(string Type) {
      // A disabled kind returns success at once; an enabled brace option keeps both passes
      // running.
      if (Type == "结构框架" && !m_Para.pTransBeam && !m_Para.pTransBrace)
        return true;
      if (Type == "结构柱" && !m_Para.pTransColumn && !m_Para.pTransBrace)
        return true;
      // strBID runs parallel to barDef, so entry i labels section i.
      List<string> strBID = new List<string>(); // 构件类型，采用截面类型
      List<RevitData.Hi_BarSection> barDef = new List<RevitData.Hi_BarSection>();
      // 柱截面
      int nCol = m_bdrProject.ColumnSectNum();
      for (int i = 0; i < nCol; i++) {
        // The column loop runs only in the column pass, and the beam loop only in the frame pass.
        // Braces join both passes, labelled horizontal in the frame pass and diagonal in the
        // column pass.
        if (Type == "结构框架") break;
        RevitData.Hi_BarSection defCol = m_bdrProject.FindColumnSectByIndex(i);
        barDef.Add(defCol);
        strBID.Add("柱");
      }
      // 梁截面
      int nBeam = m_bdrProject.BeamSectNum();
      for (int i = 0; i < nBeam; i++) {
        if (Type == "结构柱") break;
        RevitData.Hi_BarSection defBeam = m_bdrProject.FindBeamSectByIndex(i);
        barDef.Add(defBeam);
        strBID.Add("梁");
      }
      // 撑截面
      int nBrace = m_bdrProject.BraceSectNum();
      for (int i = 0; i < nBrace; i++) {
        RevitData.Hi_BarSection defBrace = m_bdrProject.FindBraceSectByIndex(i);
        barDef.Add(defBrace);
        if (Type == "结构框架") {
          strBID.Add("水平撑");
        } else {
          strBID.Add("斜撑");
        }
      }
      // 筛选重复项
      List<RevitData.Hi_BarSection> removeDup = new List<RevitData.Hi_BarSection>();
      // Keeps one representative per distinct Material and SecKind pair, first occurrence first,
      // so each family is set up only once.
      foreach (var barSec in barDef) {
        RevitData.Hi_BarSection dupItem = removeDup
            .FirstOrDefault(e => e.Material == barSec.Material && e.SecKind == barSec.SecKind);
        if (dupItem == null)
          removeDup.Add(barSec);
      }
      // 族设置
      List<Hi_BdrTmBdFamily> barFamilys = new List<Hi_BdrTmBdFamily>();
      // The family database stays open for both the family lookup and the section conversion, and
      // is closed before returning.
      Hi_DbFamilyManage dbBeam = new Hi_DbFamilyManage();
      dbBeam.OpenDataBase();
      foreach (var bsDef in removeDup) {
        Hi_BdrTmBdFamily barFam = new Hi_BdrTmBdFamily(m_Cmd);
        barFam.SetOwner(this);
        bool bSucc = barFam.bdrBarDef(dbBeam, Type, bsDef.SecKind, bsDef.Material);
        // A section kind with no family is reported and skipped, so its sections find no family
        // below.
        if (!bSucc) {
          string strSectName =
              RevitTool.Hi_TString.GetBarSectionText((RevitTool.EN_SECTIONTYPE)bsDef.SecKind);
          System.Windows.Forms.MessageBox.Show(
              Type + ":" +
              strSectName + "截面在族库管理器中未找到对应代表族，将跳过转换！");
        } else {
          barFamilys.Add(barFam);
        }
      }
      // 截面转换
      for (int i = 0; i < barDef.Count; i++) {
        RevitData.Hi_BarSection bsDef = barDef[i];
        string strBID_One = strBID[i];
        Hi_BdrTmBdFamily barFam = barFamilys.FirstOrDefault(e =>
            e.Type == Type && e.Kind == bsDef.SecKind && e.Mat == bsDef.Material);
        if (barFam == null) {
          // Asserts in debug builds, then skips this section.
          System.Diagnostics.Debug.Assert(false);
          continue;
        }
        // 实例
        Hi_BdrTmBarSection tmBarSection = new Hi_BdrTmBarSection(m_Cmd, barFam);
        tmBarSection.SetOwner(this);
        tmBarSection.bdrBarSection(dbBeam, bsDef, strBID_One);
        // The pass type decides which list receives the section.
        if (Type == "结构框架") {
          m_tmFrameDefs.Add(tmBarSection);
        } else if (Type == "结构柱") {
          m_tmColumnDefs.Add(tmBarSection);
        }
      }
      dbBeam.CloseDataBase();
      return true;
    }
    // 楼梯构件截面
    private void bdrStairType() {
      // Both objects are created before the option check; sKey collects the results of each stair
      // builder below.
      Hi_CrsMidStairData stair = new Hi_CrsMidStairData();
      Hi_PbRevitStairDataKey sKey = new Hi_PbRevitStairDataKey();
      if (!m_Para.pTransStair) return;

      Hi_BdrTmStair bdrStair = new Hi_BdrTmStair(m_Cmd, m_Para);
      bdrStair.ReadStairInfo(stair);
      // The stairs stand on the levels of their floors' bottoms, made here for each floor.
      if (stair.m_StairSeg.Count != 0) {
        // Levels are created only when stair segments were read.
        Autodesk.Revit.DB.Transaction tl = RevitTool.Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
        bdrStair.CreateLevelInfo(stair);
        RevitTool.Hi_TSystem.TransEnd(tl);
      }

      // The builders run in order: stairs, then beam, column and slab families. Beam and column
      // instances are placed only when their family step recorded entries in sKey.
      Hi_CreateStairs stairs = new Hi_CreateStairs();
      stairs.Hi_CreatStairs(m_Cmd.Doc, stair, sKey);
      int ifilenameColulm = -1000;
      int ifilenameBeam = -2000;
      int ifilenameSlab = -3000;
      Hi_StairsBeam stairsBeam = new Hi_StairsBeam(ifilenameBeam);
      stairsBeam.CreateStairsBeamFamily(m_Cmd.Doc, stair, sKey);
      if (sKey.m_RvStairBeam.Count != 0) {
        stairsBeam.CreateStairsBeamFamilyInstance(m_Cmd.Doc, stair, sKey);
      }

      Hi_StairColumn stairColu = new Hi_StairColumn(ifilenameColulm);
      stairColu.CreateStairsColuFamily(m_Cmd.Doc, stair, sKey);
      if (sKey.m_RvStairColumn.Count != 0) {
        stairColu.CreateStairsColuFamilyInstance(m_Cmd.Doc, stair, sKey);
      }

      Hi_StairSlab stairslab = new Hi_StairSlab(ifilenameSlab);
      stairslab.CreateStairSlabFamily(m_Cmd.Doc, stair, sKey);
      stairslab.CreateStairSlabFamilyInstance(m_Cmd.Doc, stair, sKey);

      // 楼梯类别在当前视图不可见时无法捕捉坐标，打开其可见性。
      Autodesk.Revit.DB.Transaction t = new Autodesk.Revit.DB.Transaction(m_Cmd.Doc);
      t.Start("Open Stair View");
      var stairCate = m_Cmd.Doc.Settings.Categories
        .get_Item(Autodesk.Revit.DB.BuiltInCategory.OST_Stairs);
      try {
        stairCate.set_Visible(m_Cmd.Doc.ActiveView, true);
      } catch {

      }
      t.Commit();
    }
    /// <summary>
    /// 切换构件类型
    /// </summary>
    private void ChangeJoint() {
      // Ranks come from positions in pJointOder, and a missing name gives -1, which ranks before
      // every listed one. For the order column, frame, slab, wall, beams switch with slabs and
      // walls, and columns switch with walls and slabs. Walls and slabs do not switch, because the
      // wall rank of 3 is not below the slab rank of 2.
      int iFrame = m_Para.pJointOder.FindIndex(s => s == "结构框架");
      int iCol = m_Para.pJointOder.FindIndex(s => s == "结构柱");
      int iWall = m_Para.pJointOder.FindIndex(s => s == "基本墙");
      int iSlab = m_Para.pJointOder.FindIndex(s => s == "楼板");
      foreach (var floor in m_tmFloors) {
        // 梁切换
        foreach (var beam in floor.m_tmBeams) {
          // Only elements already joined to the beam are examined; failures from SwitchJoinOrder
          // are ignored per pair.
          Autodesk.Revit.DB.FamilyInstance inst = beam.rcBeam.Instance;
          var elemIds = Autodesk.Revit.DB.JoinGeometryUtils
              .GetJoinedElements(m_Cmd.Doc, inst);
          foreach (var elemId in elemIds) {
            Autodesk.Revit.DB.Element elem = m_Cmd.Doc.GetElement(elemId);
            if (iFrame < iCol) {
              // 与柱关系
              Autodesk.Revit.DB.FamilyInstance instCol = elem as Autodesk.Revit.DB.FamilyInstance;
              // Columns are recognised by category name, so a document whose category is named
              // differently is never matched.
              if (instCol != null && instCol.Category != null
                  && instCol.Category.Name == "结构柱") {
                try {
                  Autodesk.Revit.DB.JoinGeometryUtils.SwitchJoinOrder(
                      m_Cmd.Doc, inst, instCol);
                } catch {
                }
              }
            }
            if (iFrame < iSlab) {
              // 与楼板关系
              Autodesk.Revit.DB.Floor floor1 = elem as Autodesk.Revit.DB.Floor;
              if (floor1 != null) {
                try {
                  Autodesk.Revit.DB.JoinGeometryUtils.SwitchJoinOrder(
                      m_Cmd.Doc, inst, floor1);
                } catch {
                }
              }
            }
            if (iFrame < iWall) {
              // 与墙关系
              Autodesk.Revit.DB.Wall wall = elem as Autodesk.Revit.DB.Wall;
              if (wall != null) {
                try {
                  Autodesk.Revit.DB.JoinGeometryUtils.SwitchJoinOrder(
                      m_Cmd.Doc, inst, wall);
                } catch {
                }
              }
            }
          }
        }
        // 柱/水平撑切换  
        List<Autodesk.Revit.DB.FamilyInstance> insts =
            new List<Autodesk.Revit.DB.FamilyInstance>();
        // Column instances and each wall's rcBKZ instance are grouped together and ranked with the
        // column position.
        foreach (var col in floor.m_tmColumns) {
          if (col.rcColumn != null && col.rcColumn.Instance != null)
            insts.Add(col.rcColumn.Instance);
        }
        foreach (var wall in floor.m_tmWalls) {
          if (wall.rcBKZ != null && wall.rcBKZ.Instance != null)
            insts.Add(wall.rcBKZ.Instance);
        }
        foreach (Autodesk.Revit.DB.FamilyInstance inst in insts) {
          var elemIds = Autodesk.Revit.DB.JoinGeometryUtils
              .GetJoinedElements(m_Cmd.Doc, inst);
          foreach (var elemId in elemIds) {
            Autodesk.Revit.DB.Element elem = m_Cmd.Doc.GetElement(elemId);
            if (iCol < iWall) {
              // 与墙关系
              Autodesk.Revit.DB.Wall wall = elem as Autodesk.Revit.DB.Wall;
              if (wall != null) {
                try {
                  Autodesk.Revit.DB.JoinGeometryUtils.SwitchJoinOrder(
                      m_Cmd.Doc, inst, wall);
                } catch {
                }
              }
            }
            if (iCol < iSlab) {
              // 与楼板
              Autodesk.Revit.DB.Floor floor1 = elem as Autodesk.Revit.DB.Floor;
              if (floor1 != null) {
                try {
                  Autodesk.Revit.DB.JoinGeometryUtils.SwitchJoinOrder(
                      m_Cmd.Doc, inst, floor1);
                } catch {
                }
              }
            }

          }
        }
        //  墙/板切换
        foreach (var wall in floor.m_tmWalls) {
          // Walls that produced no Revit wall are skipped.
          if (wall.rcWall == null)
            continue;
          Autodesk.Revit.DB.Wall inst = wall.rcWall.wall;
          var elemIds = Autodesk.Revit.DB.JoinGeometryUtils
              .GetJoinedElements(m_Cmd.Doc, inst);
          foreach (var elemId in elemIds) {
            Autodesk.Revit.DB.Element elem = m_Cmd.Doc.GetElement(elemId);
            // The wall is switched against joined slabs only when walls rank before slabs.
            if (iWall < iSlab) {
              // 与楼板
              Autodesk.Revit.DB.Floor floor1 = elem as Autodesk.Revit.DB.Floor;
              if (floor1 != null) {
                try {
                  Autodesk.Revit.DB.JoinGeometryUtils.SwitchJoinOrder(
                      m_Cmd.Doc, inst, floor1);
                } catch {
                }
              }
            }
          }
        }
      }
    }
  }
}
