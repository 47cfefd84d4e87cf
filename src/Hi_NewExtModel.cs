/*
 * Converts the structural elements of the open Revit document into a storey-based model database
 * and writes it to a ".ydb" file named after the document. CreateModel builds the section tables
 * from families and types that have a match, then CreateFlrInfo works through each storey. For
 * each storey it gathers the elements between the bottom and top level, merges beam and wall
 * centrelines and column points into a grid of axes and joints, and places columns, braces, beams,
 * walls, holes and slabs on that grid, passing loads to Hi_CreateLoad. The per-storey lists are
 * fields that are cleared between storeys, so the grid must be built before any member is placed
 * on it, and beams and walls must be placed before the slabs that read their heights. Conversion
 * settings are saved to and read from an "_EmFlr.ini" file next to the document.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.DB.Architecture;
using RevitTool;
using RevitData;
using RevitGeo;
using RevitElment;

namespace RevitModel
{
    public class Hi_NewExtModel : Hi_BdrTmEntity
    {
        /// <summary>
        /// Eight element-kind switches, read by position: 0 beams, 1 columns placed at a point, 2
        /// columns that follow a curve (treated as braces), 3 walls, 4 doors, windows and wall
        /// openings, 5 slabs, 6 stairs, 7 loads. Every kind except loads is on by default.
        /// ReadParaFile overwrites the entries by index, so the saved line must not hold more
        /// values than this list has.
        /// </summary>
        public List<Boolean> m_seList = new List<Boolean> { true, true, true, true, true, true, true, false };
        /// <summary>
        /// When set, CreateGridSystem moves beam and wall lines onto parallel document axes and
        /// moves column points onto axis crossings before it merges them.
        /// </summary>
        public Boolean m_isFollowAxis;
        /// <summary>
        /// Chooses which height assigns an element to a storey. When set, the reference or top
        /// level elevation is used; otherwise the element's geometric mid-height is used. Braces
        /// always use their mid-height.
        /// </summary>
        public Boolean m_isByRefFlr = true;
        /// <summary>
        /// When set, a wall or column that spans several storeys is taken into each storey it
        /// overlaps. Its bottom and top height differences are then clamped so that it stays inside
        /// that storey.
        /// </summary>
        public Boolean m_dividByFloor;

        /// <summary>
        /// Ids of the selected levels. CreateFlrInfo removes any id that is also in m_spaceList.
        /// The list is saved to and restored from the parameter file.
        /// </summary>
        public List<Int32> m_slList = new List<Int32>();
        /// <summary>
        /// Position in the document's phase name list. JudgePhase keeps an element only when its
        /// creation phase index is at most this value and its demolition phase index is greater.
        /// </summary>
        public Int32 m_phaseIdx = -1;
        /// <summary>
        /// Stored in and restored from the parameter file along with the other settings.
        /// </summary>
        public Int32 m_baseEve;
        /// <summary>
        /// Ids of the levels chosen for the space storey, saved and restored with the parameter
        /// file.
        /// </summary>
        public List<Int32> m_spaceList = new List<Int32>();
        /// <summary>
        /// Ids of the bottom levels, in natural-floor order. A storey is converted only if its
        /// bottom level id appears here, and each natural floor is numbered by its position in this
        /// list.
        /// </summary>
        public List<Int32> m_ntrFlr = new List<Int32>();
        /// <summary>
        /// Top levels of the storeys, parallel to m_btnLev. A standard floor with No = n uses entry
        /// n - 1 of both lists, and the per-storey steps rely on that mapping.
        /// </summary>
        public List<Hi_RcLevel> m_topLev = new List<Hi_RcLevel>();
        public List<Hi_RcLevel> m_btnLev = new List<Hi_RcLevel>();
        /// <summary>
        /// Levels whose beams (by reference level) and columns (by top level) make up the space
        /// storey. ClearFloorDate empties this list, so it is only read by CreateSpaceFlr, which
        /// runs before the first storey.
        /// </summary>
        public List<Hi_RcLevel> m_spaceLev = new List<Hi_RcLevel>();

        /// <summary>
        /// Element lists for the current storey. OperationEachFloor fills them and ClearFloorDate
        /// empties them before the next storey.
        /// </summary>
        public List<Hi_RcAxis> rcAxis = new List<Hi_RcAxis>();
        public List<Hi_RcFraming> rcBeam = new List<Hi_RcFraming>();
        public List<Hi_RcColumn> rcColumn = new List<Hi_RcColumn>();
        public List<Hi_RcWall> rcWall = new List<Hi_RcWall>();
        public List<Hi_RcFloor> rcFloor = new List<Hi_RcFloor>();
        public List<Hi_RcOpening> rcOpening = new List<Hi_RcOpening>();
        public List<Hi_RcWindow> rcWindows = new List<Hi_RcWindow>();
        public List<Hi_RcDoor> rcDoors = new List<Hi_RcDoor>();
        public List<Hi_RcStair> rcStairs = new List<Hi_RcStair>();

        /// <summary>
        /// Loads picked for the current storey. They are handed to m_CreateLoad at the end of
        /// OperationEachFloor.
        /// </summary>
        public List<PointLoad> m_ptLoadList = new List<PointLoad>();
        public List<LineLoad> m_lnLoadList = new List<LineLoad>();
        public List<AreaLoad> m_areaLoadList = new List<AreaLoad>();

        /// <summary>
        /// Framing elements flagged as braces, and columns that follow a curve. Both groups are
        /// placed by CreateBrace.
        /// </summary>
        public List<Hi_RcFraming> rcBraceB = new List<Hi_RcFraming>();
        public List<Hi_RcColumn> rcBraceC = new List<Hi_RcColumn>();
        /// <summary>
        /// Merged grid lines, one per bunch of parallel beams or walls. Isolated joint points are
        /// kept in ptRst.
        /// </summary>
        public List<Mi_Curve> cvRst = new List<Mi_Curve>();
        public List<Mi_XYZ> ptRst = new List<Mi_XYZ>();
        public List<Mi_Curve> addList = new List<Mi_Curve>();
        /// <summary>
        /// Width of each merged line in cvRst: the widest beam or wall thickness among the lines
        /// merged into it.
        /// </summary>
        public List<Double> cvRstB = new List<Double>();
        /// <summary>
        /// Beam lines first, then wall lines. CreateWallBeam treats an index below rcBeam.Count as
        /// a beam and any other index as the wall at that index minus rcBeam.Count, so this list
        /// must match rcBeam and then rcWall entry for entry. bwbList holds the matching widths.
        /// </summary>
        public List<Mi_Curve> bwList = new List<Mi_Curve>();
        public List<Double> bwbList = new List<Double>();
        /// <summary>
        /// Column points and section sizes, one entry per column in rcColumn. CreateGridSystem
        /// indexes these lists with the column's position in rcColumn.
        /// </summary>
        public List<Mi_XYZ> colPts = new List<Mi_XYZ>();
        public List<Double> colbList = new List<Double>();
        public List<Double> colhList = new List<Double>();
        /// <summary>
        /// For each merged line in cvRst, the indexes into bwList of the beam and wall lines merged
        /// into it.
        /// </summary>
        List<List<Int32>> bunchCv = new List<List<int>>();
        /// <summary>
        /// Short lines joining the points where grid lines are cut back to a column.
        /// CreateRebarBeam turns each grid along them into a beam segment.
        /// </summary>
        List<Mi_Curve> rebarLine = new List<Mi_Curve>();
        /// <summary>
        /// Brace curves with section width and height. Entries for rcBraceC come first, then
        /// entries for rcBraceB, because CreateBrace numbers braces in that same order and indexes
        /// these lists by number minus one.
        /// </summary>
        public List<Mi_Curve> brList = new List<Mi_Curve>();
        public List<Double> brbList = new List<Double>();
        public List<Double> brhList = new List<Double>();

        /// <summary>
        /// Grid ID mapped to the beam and wall segments placed on that grid. CreateSlab reads these
        /// to find the top height of each slab's edges. Grid IDs are unique, so these maps are
        /// never cleared between storeys.
        /// </summary>
        private Dictionary<Int32, List<Mdl_BeamSeg>> m_gdBeams = new Dictionary<Int32, List<Mdl_BeamSeg>>();
        private Dictionary<Int32, List<Mdl_WallSeg>> m_gdWalls = new Dictionary<Int32, List<Mdl_WallSeg>>();

        /// <summary>
        /// Set only when the configured shift is more than 1 mm along X or Y. When set, the grid is
        /// written shifted by minus the offset, and every lookup that compares grid coordinates
        /// with model coordinates adds the offset back (the loads take it off their points).
        /// </summary>
        private Boolean m_bMove;
        /// <summary>
        /// Model shift in plan. It must be set before CreateModel runs, because CreateModel decides
        /// m_bMove from it.
        /// </summary>
        public Double m_MoveX, m_MoveY;

        /// <summary>
        /// Created in CreateModel. The section and storey steps need it, so they only work after
        /// CreateModel has started.
        /// </summary>
        Hi_RcTravelElement rcTe;
        /// <summary>
        /// Match table read by the constructor. Families, wall types and floor types without a
        /// match produce no section and are skipped during storey gathering.
        /// </summary>
        Hi_PiParameter m_piPara;
        /// <summary>
        /// Builds loads for the current storey and receives the shift vector. Its loaded state is
        /// cleared after each storey.
        /// </summary>
        Hi_CreateLoad m_CreateLoad = new Hi_CreateLoad();

        //遍历构件时显示的进度栏；
        Hi_TDlgProgressBar dlgPb;
        /// <summary>
        /// Keeps the command data and loads the family and type matches, so the matches reflect the
        /// document as it was at construction.
        /// </summary>
        public Hi_NewExtModel(Hi_TCommandData commandData)
        {
            m_Cmd = commandData;

            m_piPara = new Hi_PiParameter(m_Cmd);
            m_piPara.ReadMatchPara();
        }
        /// <summary>
        /// 创建模型
        /// </summary>
        public void CreateModel()
        {
            dlgPb = new Hi_TDlgProgressBar();
            dlgPb.Show();

            // A shift under 1 in both directions is ignored. For example, 0.5 and 0.8 leave
            // m_bMove false, while 2000 and 0 set it and give the loads the vector (-2000, 0, 0).
            if (Math.Abs(m_MoveX) > 1.0 || Math.Abs(m_MoveY) > 1.0)
            {
                m_bMove = true;
                m_CreateLoad.m_MoveV = new Mi_XYZ(-m_MoveX, -m_MoveY, 0);
            }

            Hi_DbModelData dm = new Hi_DbModelData();

            // The element collector every later step uses to read framing, columns, wall types,
            // symbols and axes.
            rcTe = new Hi_RcTravelElement(m_Cmd.commandData);

            dlgPb.SetValue(0, "创建截面数据");
            // Sections must exist before any storey is built, because columns, beams and braces
            // find their section by symbol name and walls find theirs by thickness.
            CreateSectionDB(dm);
            CreateFlrInfo(dm);

            // The database is written once, after every storey and natural floor has been added.
            String fileName = GetFilePath();

            Hi_DbModelWtInfo wt = new Hi_DbModelWtInfo();
            wt.CreateDatabaseInfo(fileName, dm);
        }

        /// <summary>
        /// 压迫到层数据中
        /// </summary>
        /// <param name="dm"></param>
        private void CreateFlrInfo(Hi_DbModelData dm)
        {
            // Reads the document's levels through the helper before the storeys are processed.
            Hi_TLevel.FindDocumnetLevel(m_Cmd.Doc);

            // A level chosen for the space storey leaves the selected list, so no level is used
            // both ways.
            m_slList.RemoveAll(e => m_spaceList.Contains(e));

            // The full element set. CreateSpaceFlr takes its own beams and columns out of this
            // list by reference, so the storey loop never places them again.
            List<Element> elemList = rcTe.ReturnExistElement();

            if (m_spaceLev.Count != 0)
            {
                CreateSpaceFlr(dm, ref elemList);
            }

            // Bottom level id mapped to standard floor ID. The natural-floor pass uses it to
            // attach each natural floor to its standard floor.
            Dictionary<Int32, Int32> std2Flr = new Dictionary<Int32, Int32>();

            Int32 floorQty = m_topLev.Count;

            // Each storey gets ten progress steps. For example, 4 storeys give a range of 40; with
            // no storeys the range is set to 100 so the bar still has a total.
            Int32 totalValue = floorQty * 10;
            if (totalValue == 0)
            {
                totalValue = 100;
            }

            dlgPb.SetTotal(totalValue);

            // Storey i runs from m_btnLev[i] to m_topLev[i], so m_btnLev must hold at least as
            // many entries as m_topLev.
            for (Int32 i = 0; i < floorQty; i++)
            {
                Hi_RcLevel levBtn = m_btnLev[i];
                Hi_RcLevel levTop = m_topLev[i];

                // A storey whose bottom level is not among the natural floors produces nothing at
                // all.
                if (m_ntrFlr.Contains(levBtn.rvtLevel.Id.IntegerValue))
                {
                    Mdl_StdFlr stdFlr = new Mdl_StdFlr();
                    stdFlr.ID = Hi_CreateAxisSystem.GetNewID();
                    stdFlr.No = i + 1;
                    // Storey height is the rounded level difference. For example, levels at 3000.4
                    // and 6300.2 give 3299.8, which rounds to 3300.
                    stdFlr.Height = (Int32)Math.Round(levTop.Elevation - levBtn.Elevation);
                    dm.m_StdFlr.Add(stdFlr);

                    // Twenty-four default parameter values, one Mdl_StdFlrPara per kind index from
                    // 0 to 23. InsertNewFloor and CreateSpaceFlr write the same table.
                    float[] infoVal = new float[] { 9999, 100, 200, 15, 250, 250, 250, 2, 2, 50, 100, 200, 2, 0, 9999, 250, 1, 1, 1, 1, 1, 235, 5, 2 };
                    for (Int32 j = 0; j < 24; j++)
                    {
                        Mdl_StdFlrPara stdPara = new Mdl_StdFlrPara();
                        stdPara.nStdFlrID = stdFlr.ID;
                        stdPara.nKind = j;
                        stdPara.dParas = infoVal[j];
                        dm.m_StdFlrPara.Add(stdPara);
                    }

                    // Dictionary.Add throws if two converted storeys share the same bottom level
                    // id.
                    std2Flr.Add(levBtn.rvtLevel.Id.IntegerValue, stdFlr.ID);

                    // The column loads take their height from the storey's floor in m_Floor, so
                    // the storey has one there, at its bottom level, until its steps are done.
                    Mdl_Floor curFr = new Mdl_Floor();
                    curFr.StdFlrID = stdFlr.ID;
                    curFr.LevelB = (Int32)Math.Round(levBtn.Elevation);
                    dm.m_Floor.Add(curFr);

                    // Empties the previous storey's lists before gathering this storey's elements.
                    ClearFloorDate();

                    dlgPb.SetValue(i * 10 + 1, "第" + ((i + 1) + "标准层-数据数据初始化"));
                    OperationEachFloor(elemList, stdFlr);

                    dlgPb.SetValue(i * 10 + 3, "第" + ((i + 1) + "标准层-轴网系统"));
                    // The grid step must come before the member steps. Columns, braces, beams,
                    // holes and slabs all search this storey's grids and joints, and beams also
                    // read cvRst and bunchCv.
                    CreateGridSystem(dm, stdFlr);

                    dlgPb.SetValue(i * 10 + 5, "第" + ((i + 1) + "标准层-创建柱"));
                    // Columns run before beams because they write top height differences onto
                    // joints, and the beam and wall heights are taken relative to those joints.
                    CreateColumn(dm, stdFlr);

                    dlgPb.SetValue(i * 10 + 6, "第" + ((i + 1) + "标准层-创建斜杆"));
                    CreateBrace(dm, stdFlr);

                    dlgPb.SetValue(i * 10 + 7, "第" + ((i + 1) + "标准层-创建墙梁"));
                    CreateWallBeam(dm, stdFlr);

                    // Uses rebarLine from the grid step and has no progress step of its own.
                    CreateRebarBeam(dm, stdFlr);

                    dlgPb.SetValue(i * 10 + 8, "第" + ((i + 1) + "标准层-创建墙洞"));
                    CreateWallHole(dm, stdFlr);

                    dlgPb.SetValue(i * 10 + 9, "第" + ((i + 1) + "标准层-创建楼板"));
                    // Slabs come last because their height depends on the beam and wall segments
                    // recorded in m_gdBeams and m_gdWalls.
                    CreateSlab(dm, stdFlr);

                    // Drops this storey's load state and the temporary floor added at its start.
                    m_CreateLoad.clearLoaded();
                    dm.m_Floor.Remove(curFr);
                }
            }

            //自然层数据
            Int32 curFloorB = 0;

            if (m_btnLev.Count != 0)
                curFloorB = (Int32)(Math.Round(m_btnLev[0].Elevation));

            for (Int32 j = 0; j < m_ntrFlr.Count; j++)
            {
                // Ids that were not converted are skipped, but j still advances, so names keep
                // their positions. For example, ids [a, b, c] with b missing give Floor1 and
                // Floor3.
                if (std2Flr.ContainsKey(m_ntrFlr[j]))
                {
                    Mdl_Floor newFr = new Mdl_Floor();
                    newFr.ID = Hi_CreateAxisSystem.GetNewID();
                    newFr.No = j + 1;
                    newFr.Name = "Floor" + (j + 1).ToString();
                    newFr.StdFlrID = std2Flr[m_ntrFlr[j]];
                    // Every value in std2Flr is the ID of a standard floor added above, so this
                    // Find always succeeds.
                    newFr.Height = dm.m_StdFlr.Find(e => e.ID == newFr.StdFlrID).Height;
                    newFr.LevelB = curFloorB;

                    curFloorB += newFr.Height;
                    dm.m_Floor.Add(newFr);
                }
            }

            //创建层为空的情况
            if (m_ntrFlr.Count == 0)
            {
                InsertNewFloor(dm, 1, 3300, 0, "Floor1");
            }

            dlgPb.SetValue(totalValue, "转换完成");
            dlgPb.Close();
            dlgPb.Dispose();
        }

        /// <summary>
        /// Adds a standard floor with the default parameter table and one natural floor that uses
        /// it at base nLevB. When bIsSpace is set, the natural floor's ID is replaced by 0.
        /// </summary>
        private void InsertNewFloor(Hi_DbModelData dm, Int32 nNo, Int32 nHeight, Int32 nLevB, String strName, Boolean bIsSpace = false)
        {
            Mdl_StdFlr stdFlr = new Mdl_StdFlr();
            stdFlr.ID = Hi_CreateAxisSystem.GetNewID();
            stdFlr.No = nNo;
            stdFlr.Height = nHeight;
            dm.m_StdFlr.Add(stdFlr);

            float[] infoVal = new float[] { 9999, 100, 200, 15, 250, 250, 250, 2, 2, 50, 100, 200, 2, 0, 9999, 250, 1, 1, 1, 1, 1, 235, 5, 2 };
            for (Int32 j = 0; j < 24; j++)
            {
                Mdl_StdFlrPara stdPara = new Mdl_StdFlrPara();
                stdPara.nStdFlrID = stdFlr.ID;
                stdPara.nKind = j;
                stdPara.dParas = infoVal[j];
                dm.m_StdFlrPara.Add(stdPara);
            }

            Mdl_Floor newFr = new Mdl_Floor();
            newFr.ID = Hi_CreateAxisSystem.GetNewID();

            if (bIsSpace)
                newFr.ID = 0;

            newFr.No = nNo;
            newFr.Name = strName;
            newFr.StdFlrID = stdFlr.ID;
            newFr.LevelB = nLevB;
            newFr.Height = stdFlr.Height;
            dm.m_Floor.Add(newFr);
        }
        /// <summary>
        /// Builds beam, column, brace, wall and hole definitions from every symbol and type that
        /// has a match. Numbering restarts at 1 for each of the three groups.
        /// </summary>
        public void CreateSectionDB(Hi_DbModelData dm)
        {
            int id = 1;

            List<Hi_RcFraming> framingList = rcTe.ReturnStructFraming();
            List<Hi_RcColumn> colList = rcTe.ReturnStructColumn();

            //创建各构件截面信息
            for (Int32 j = 0; j < 3; j++)
            {
                List<Hi_RcFamilySymbol> symbolList = new List<Hi_RcFamilySymbol>();
                foreach (Hi_RcFraming rb in framingList)
                {
                    if (!symbolList.Exists(e => e.Symbol.Id.Equals(rb.Symbol.Symbol.Id)))
                    {
                        if (rb.IsBrace && j == 2)
                        {
                            symbolList.Add(rb.Symbol);
                        }
                        else if (!rb.IsBrace && j == 0)
                        {
                            symbolList.Add(rb.Symbol);
                        }
                    }
                }
                foreach (Hi_RcColumn col in colList)
                {
                    if (!symbolList.Exists(e => e.Symbol.Id.Equals(col.Symbol.Symbol.Id)))
                    {
                        // A column with a curve is checked first, so it is taken only as a brace
                        // even if it also reports a point.
                        if (col.Curve != null && j == 2)
                        {
                            symbolList.Add(col.Symbol);
                        }
                        else if (col.Point != null && j == 1)
                        {
                            symbolList.Add(col.Symbol);
                        }
                    }
                }

                foreach (Hi_RcFamilySymbol syml in symbolList)
                {
                    int nFId = syml.Family.family.Id.IntegerValue;
                    // Matches are looked up by family id, so every symbol of a matched family gets
                    // a section.
                    PiSection pSec = m_piPara.ReturnMatchPara(nFId);

                    if (pSec != null)
                    {
                        Mdl_Section newSection = null;
                        if (j == 0)
                        {
                            newSection = new Mdl_BeamSect();
                        }
                        else if (j == 1)
                        {
                            newSection = new Mdl_ColSect();
                        }
                        else if (j == 2)
                        {
                            newSection = new Mdl_BraceSect();
                        }

                        // j is always 0, 1 or 2 here, so newSection has been set by one of the
                        // three branches above.
                        newSection.ID = Hi_CreateAxisSystem.GetNewID();
                        newSection.No = id;
                        id++;
                        newSection.Name = syml.Name;
                        // secType may be negative, and only its absolute value is stored as Kind.
                        newSection.Kind = Math.Abs(pSec.secType);

                        // The material comes from the parameter the match names under its
                        // material-category key.
                        String strMxTxt = pSec.GetParaName("材料类别");
                        newSection.Mat = Hi_TString.GetMaterialID(strMxTxt);

                        List<String> nameList = pSec.GetLenParaName();
                        // ShapeVal is the kind, each length parameter, the material and the ID,
                        // each followed by a comma. Adding 0.1 before rounding lifts values just
                        // under a half upward; for example, 249.45 becomes 250 rather than 249.
                        newSection.ShapeVal = newSection.Kind + ",";
                        for (int k = 0; k < nameList.Count; k++)
                        {
                            Double pVal = pSec.GetLenParaValue(syml.Symbol, nameList[k]);
                            pVal = Math.Round(pVal + 0.1);
                            newSection.ShapeVal += (pVal.ToString() + ",");
                        }
                        newSection.ShapeVal += (newSection.Mat.ToString() + "," + newSection.ID.ToString() + ",");

                        if (j == 0)
                        {
                            Mdl_BeamSect secBeam = newSection as Mdl_BeamSect;
                            dm.m_BeamSect.Add(secBeam);
                        }
                        else if (j == 1)
                        {
                            Mdl_ColSect cs = newSection as Mdl_ColSect;
                            dm.m_ColSect.Add(cs);
                        }
                        else if (j == 2)
                        {
                            Mdl_BraceSect newBrace = newSection as Mdl_BraceSect;
                            dm.m_BraceSect.Add(newBrace);
                        }
                    }
                }
            }

            // Wall sections are numbered on their own, starting again at 1.
            List<Hi_RcWallType> listWalT = rcTe.ReturnExistWallType();
            id = 1;

            List<Int32> thkDimeList = new List<Int32>();
            foreach (Hi_RcWallType wt in listWalT)
            {
                Int32 nWtID = wt.wallType.Id.IntegerValue;
                PiSection pSec = m_piPara.ReturnMatchPara(nWtID);
                if (pSec != null)
                {
                    Mdl_WallSect newWallSec = new Mdl_WallSect();
                    newWallSec.ID = Hi_CreateAxisSystem.GetNewID();
                    newWallSec.No = id;
                    id++;
                    String strMxTxt = pSec.GetParaName("材料类别");
                    newWallSec.Mat = Hi_TString.GetMaterialID(strMxTxt);

                    newWallSec.Kind = 1;
                    newWallSec.Name = wt.Name;
                    // Thickness comes from the matched thickness parameter. Convert.ToInt32 throws
                    // if that value is not an integer.
                    newWallSec.B = Convert.ToInt32(pSec.GetParaName("厚度(mm)"));

                    // Only one wall section is kept per thickness, named after the first wall type
                    // with that thickness. CreateWallBeam finds a wall section by thickness alone.
                    if (!thkDimeList.Contains(newWallSec.B))
                    {
                        dm.m_WallSect.Add(newWallSec);
                        thkDimeList.Add(newWallSec.B);
                    }
                }
            }

            // Hole sizes are collected from the opening symbols first, then from each matched door
            // and window symbol. Repeated sizes are not merged.
            List<Int32> wHoleList = new List<Int32>();
            List<Int32> hHoleList = new List<Int32>();

            //遍历门列表
            rcTe.ReturnOpeningSymbol(ref wHoleList, ref hHoleList);

            List<Hi_RcFamilySymbol> listDS = rcTe.ReturnExistDoorSymbol();
            listDS.AddRange(rcTe.ReturnExistWindowSymbol());

            foreach (Hi_RcFamilySymbol ds in listDS)
            {
                Int32 nFID = ds.Family.family.Id.IntegerValue;
                PiSection pics = m_piPara.ReturnMatchPara(nFID);
                if (pics != null)
                {
                    String strW = pics.GetParaName("洞口宽度");
                    String strH = pics.GetParaName("洞口高度");

                    // Revit stores lengths in feet, so multiplying by 304.8 gives millimetres. For
                    // example, 3 ft gives 914.4, stored as 914.
                    Int32 lenW = (int)Math.Round(Hi_TPara.GetParaValue<double>(ds.Symbol, strW) * 304.8);
                    wHoleList.Add(lenW);

                    hHoleList.Add((int)Math.Round(Hi_TPara.GetParaValue<double>(ds.Symbol, strH) * 304.8));

                }
            }

            // One hole definition per collected size. CreateWallHole later takes the first
            // definition whose width and height both match within 1 mm.
            id = 1;
            //创建洞口数据
            for (int i = 0; i < wHoleList.Count; i++)
            {
                Mdl_WallHoleDef newWalHol = new Mdl_WallHoleDef();
                newWalHol.ID = Hi_CreateAxisSystem.GetNewID();
                newWalHol.No = id;
                id++;

                newWalHol.B = wHoleList[i];
                newWalHol.H = hHoleList[i];

                dm.m_WallHoleDef.Add(newWalHol);
            }
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        private void ClearFloorDate()
        {
            rcAxis.Clear();
            rcBeam.Clear();
            rcColumn.Clear();
            rcWall.Clear();
            rcFloor.Clear();
            rcOpening.Clear();
            rcWindows.Clear();
            rcDoors.Clear();
            rcStairs.Clear();

            rcBraceB.Clear();
            rcBraceC.Clear();
            cvRst.Clear();
            ptRst.Clear();
            addList.Clear();
            cvRstB.Clear();
            bwList.Clear();
            bwbList.Clear();
            colPts.Clear();
            colbList.Clear();
            colhList.Clear();
            bunchCv.Clear();

            brList.Clear();
            brbList.Clear();
            brhList.Clear();

            m_spaceLev.Clear();

            rebarLine.Clear();

            m_ptLoadList.Clear();
            m_lnLoadList.Clear();
            m_areaLoadList.Clear();
        }
        /// <summary>
        /// Builds the space storey, standard floor ID -1, from the beams and columns tied to
        /// m_spaceLev. It turns each member into an axis and grid on shared joints, then places
        /// beam, column and brace segments on those grids in the same order. Because it indexes
        /// dm.m_Grid from 0, it must run before any storey has added grids.
        /// </summary>
        private void CreateSpaceFlr(Hi_DbModelData dm, ref List<Element> elemList)
        {
            List<Hi_RcFraming> spBeam = new List<Hi_RcFraming>();
            List<Hi_RcColumn> spColumn = new List<Hi_RcColumn>();

            List<Int32> delElem = new List<Int32>();

            foreach (Element elem in elemList)
            {
                // Categories are matched by their display name, so only elements whose category
                // name equals these strings are picked up.
                switch (elem.Category.Name)
                {
                    case "结构框架":
                        {
                            Hi_RcFraming spBe = new Hi_RcFraming(m_Cmd.commandData, elem as FamilyInstance);
                            if (spBe == null)
                                continue;
                            if (spBe.Curve == null)
                                continue;

                            // Beams are assigned by reference level and columns by top level. Any
                            // framing without a curve is skipped.
                            ElementId refLevel = spBe.RefLevel.rvtLevel.Id;
                            if (!m_spaceLev.Exists(e => e.rvtLevel.Id.Equals(refLevel)))
                                continue;

                            spBeam.Add(spBe);
                            delElem.Add(spBe.Instance.Id.IntegerValue);
                        }
                        break;
                    case "结构柱":
                        {
                            Hi_RcColumn spCol = new Hi_RcColumn(m_Cmd.commandData, elem as FamilyInstance);
                            ElementId refLevel = spCol.TopLevel.rvtLevel.Id;
                            if (m_spaceLev.Exists(e => e.rvtLevel.Id.Equals(refLevel)))
                            {
                                spColumn.Add(spCol);
                                delElem.Add(spCol.Instance.Id.IntegerValue);
                            }
                        }
                        break;
                }
            }

            // Removes the picked elements from the shared list so the storey pass does not convert
            // them a second time.
            elemList.RemoveAll(e => delElem.Contains(e.Id.IntegerValue));

            Mdl_StdFlr stdFlr;
            stdFlr = new Mdl_StdFlr();
            stdFlr.ID = -1;

            int totalNum = m_topLev.Count + 1;
            // The standard floor number follows the storeys. For example, 3 storeys give No 4;
            // with no storeys the number is set to 2.
            stdFlr.No = (totalNum == 1) ? 2 : (m_topLev.Count + 1);
            stdFlr.Height = 0;
            dm.m_StdFlr.Add(stdFlr);

            float[] infoVal = new float[] { 9999, 100, 200, 15, 250, 250, 250, 2, 2, 50, 100, 200, 2, 0, 9999, 250, 1, 1, 1, 1, 1, 235, 5, 2 };
            for (Int32 j = 0; j < 24; j++)
            {
                Mdl_StdFlrPara stdPara = new Mdl_StdFlrPara();
                stdPara.nStdFlrID = stdFlr.ID;
                stdPara.nKind = j;
                stdPara.dParas = infoVal[j];
                dm.m_StdFlrPara.Add(stdPara);
            }

            Mdl_Floor newFr = new Mdl_Floor();
            newFr.ID = Hi_CreateAxisSystem.GetNewID();
            newFr.StdFlrID = -1;

            // The natural floor number follows the natural floors, with height and base both 0.
            newFr.No = m_ntrFlr.Count + 1;

            newFr.Name = "SpaceFloor";
            newFr.Height = newFr.LevelB = 0;
            dm.m_Floor.Add(newFr);

            //获取所有线信息；
            List<Mi_Line> lines = new List<Mi_Line>();

            // Builds one line per beam when beams are enabled, followed by one line per kept
            // column. The placement loops below repeat the same conditions so that the nth line
            // and the nth grid describe the same element.
            foreach (Hi_RcFraming spBe in spBeam)
            {
                if (m_seList[0] && spBe.Curve != null)
                {
                    Mi_Curve csp = spBe.Curve.Copy();
                    Mi_Line line = null;
                    // Beam ends get absolute heights from their end offsets plus the reference
                    // level elevation. Brace ends are moved from a project-elevation basis onto
                    // the level's elevation basis.
                    if (spBe.Instance.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Beam)
                    {
                        csp.EndPoint1.SetZ(spBe.ElevEnd0 + spBe.RefLevel.Elevation);
                        csp.EndPoint2.SetZ(spBe.ElevEnd1 + spBe.RefLevel.Elevation);
                    }
                    else if (spBe.Instance.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Brace)
                    {
                        Double zVl1 = csp.EndPoint1.Z - spBe.RefLevel.ProjectElevation + spBe.RefLevel.Elevation;
                        Double zVl2 = csp.EndPoint2.Z - spBe.RefLevel.ProjectElevation + spBe.RefLevel.Elevation;

                        csp.EndPoint1.SetZ(zVl1);
                        csp.EndPoint2.SetZ(zVl2);
                    }

                    // A vertical offset larger than 1 moves the line along the instance's own Z
                    // direction by that offset.
                    if (Math.Abs(spBe.EccZ) > 1.0)
                    {
                        Transform trans = spBe.Instance.GetTransform();
                        XYZ dir = trans.OfVector(new XYZ(0, 0, 1));
                        csp = csp.TranslateBy(new Mi_XYZ(dir.X, dir.Y, dir.Z) * spBe.EccZ);
                    }

                    // An arc is replaced by its chord so every space member becomes a straight
                    // line.
                    if (csp.IsArc)
                    {
                        line = new Mi_Line(csp.EndPoint1, csp.EndPoint2);
                    }
                    else
                    {
                        line = csp as Mi_Line;
                    }

                    // Extension minus cutback, as a fraction of length, extends or trims each end.
                    // For example, length 6000 with a start extension of 300 and no cutback gives
                    // firstRate 0.05, so the line starts at -0.05. The end heights are extended
                    // along the same slope. This only happens when either extension exceeds 50.
                    Double firstRate = (spBe.StartExtension - spBe.StartCutBack) / line.Length();
                    Double endRate = (spBe.EndExtension - spBe.EndCutBack) / line.Length();

                    if (Math.Abs(spBe.StartExtension) > 50 || Math.Abs(spBe.EndExtension) > 50)
                    {
                        line = line.PartOf(firstRate * -1, endRate + 1) as Mi_Line;

                        Double zDiff = line.EndPoint2.Z - line.EndPoint1.Z;

                        line.EndPoint1.SetZ(line.EndPoint1.Z + zDiff * firstRate * -1);
                        line.EndPoint2.SetZ(line.EndPoint2.Z + zDiff * endRate);
                    }

                    lines.Add(line);
                }
            }

            foreach (Hi_RcColumn col in spColumn)
            {
                Mi_Line line = null;

                // Column ends get absolute heights: level elevation plus offset at the base and at
                // the top.
                Double zBtHigh = col.BaseLevel.Elevation + col.BaseOffset;
                Double zTpHigh = col.TopLevel.Elevation + col.TopOffset;

                // Curve columns are kept only when switch 2 is on and point columns only when
                // switch 1 is on. A skipped column adds no line and therefore no grid.
                if (col.Curve != null)
                {
                    if (!m_seList[2])
                        continue;
                    line = col.Curve.Copy() as Mi_Line;
                    line.EndPoint1.SetZ(zBtHigh);
                    line.EndPoint2.SetZ(zTpHigh);
                }
                if (col.Point != null)
                {
                    if (!m_seList[1])
                        continue;

                    Mi_XYZ pt1 = col.Point.Copy();
                    pt1.SetZ(zBtHigh);

                    Mi_XYZ pt2 = col.Point.Copy();
                    pt2.SetZ(zTpHigh);

                    line = new Mi_Line(pt1, pt2);
                }

                lines.Add(line);
            }

            Int32 nIndex = 0;
            Mdl_Axis newAxis;
            Int32 ax = 1;
            // Each line becomes one axis and one grid with the same number. AddSpaceJoint reuses
            // any joint within 50, so members that touch share joints.
            foreach (Mi_Line ml in lines)
            {
                newAxis = new Mdl_Axis();
                newAxis.ID = Hi_CreateAxisSystem.GetNewID();
                newAxis.No = ax;
                newAxis.StdFlrID = -1;
                newAxis.Name = "";

                // The space storey's joints are shifted as the storeys' grids are.
                newAxis.Jt1ID = AddSpaceJoint(dm, m_bMove ? ml.EndPoint1.Ecc(-m_MoveX, -m_MoveY, 0) : ml.EndPoint1);
                newAxis.Jt2ID = AddSpaceJoint(dm, m_bMove ? ml.EndPoint2.Ecc(-m_MoveX, -m_MoveY, 0) : ml.EndPoint2);
                dm.m_Axis.Add(newAxis);

                Mdl_Grid newGrid = new Mdl_Grid();
                newGrid.ID = Hi_CreateAxisSystem.GetNewID();
                newGrid.No = ax;
                newGrid.Jt1ID = newAxis.Jt1ID;
                newGrid.Jt2ID = newAxis.Jt2ID;
                newGrid.StdFlrID = -1;
                newGrid.AxisID = newAxis.ID;
                dm.m_Grid.Add(newGrid);
                ax++;
            }

            // nIndex walks dm.m_Grid in line order. A beam whose section is missing still advances
            // it, so the following beams stay on their own grids.
            nIndex = 0;
            Int32 bm = 1;

            foreach (Hi_RcFraming spBe in spBeam)
            {
                if (m_seList[0] && spBe.Curve != null)
                {
                    Mdl_BeamSect beSec = dm.m_BeamSect.Find(e => e.Name == spBe.Symbol.Name);

                    if (beSec == null)
                    {
                        nIndex++;
                        continue;
                    }

                    Mdl_BeamSeg newBeSeg = new Mdl_BeamSeg();
                    newBeSeg.ID = Hi_CreateAxisSystem.GetNewID();
                    newBeSeg.StdFlrID = -1;
                    newBeSeg.No = bm;
                    bm++;
                    newBeSeg.SectID = beSec.ID;
                    newBeSeg.Rotation = (float)Math.Round(spBe.Rotation * Mi_Angle.RTA);
                    newBeSeg.GridID = dm.m_Grid[nIndex].ID;
                    nIndex++;
                    dm.m_BeamSeg.Add(newBeSeg);
                }

            }

            // Columns continue from the grid index the beams reached, in the same order the lines
            // were built.
            Int32 csq = 1;
            Int32 brq = 1;

            foreach (Hi_RcColumn col in spColumn)
            {
                if (col.Point != null)
                {
                    if (m_seList[1])
                    {
                        Mdl_ColSect secCol = dm.m_ColSect.Find(e => e.Name == col.Symbol.Name);

                        if (secCol == null)
                        {
                            nIndex++;
                            continue;
                        }

                        Mdl_ColSeg newColSeg = new Mdl_ColSeg();
                        newColSeg.ID = Hi_CreateAxisSystem.GetNewID();
                        newColSeg.StdFlrID = -1;
                        newColSeg.No = csq;
                        csq++;
                        // A point column stands on its grid's second joint, the top end of its
                        // vertical line.
                        newColSeg.JtID = dm.m_Grid[nIndex].Jt2ID;
                        nIndex++;

                        newColSeg.SectID = secCol.ID;

                        // For the space storey, the base height difference is the column's
                        // absolute base height, not a value relative to a storey.
                        newColSeg.HDiffB = (Int32)Math.Round(col.BaseLevel.Elevation + col.BaseOffset);

                        newColSeg.Rotation = (Single)Math.Round(col.Rotate * Mi_Angle.RTA);
                        dm.m_ColSeg.Add(newColSeg);
                    }
                }
                else if (col.Curve != null && m_seList[2])
                {
                    Mdl_BraceSect secBrace = dm.m_BraceSect.Find(e => e.Name == col.Symbol.Name);

                    if (secBrace == null)
                    {
                        nIndex++;
                        continue;
                    }

                    Mdl_BraceSeg newBrace = new Mdl_BraceSeg();
                    newBrace.ID = Hi_CreateAxisSystem.GetNewID();
                    newBrace.StdFlrID = -1;
                    newBrace.No = brq;
                    brq++;
                    newBrace.SectID = secBrace.ID;

                    newBrace.Jt1ID = dm.m_Grid[nIndex].Jt1ID;
                    newBrace.Jt2ID = dm.m_Grid[nIndex].Jt2ID;
                    nIndex++;

                    // Brace end heights are also absolute: level elevation plus offset at each
                    // end.
                    newBrace.HDiff1 = (Int32)Math.Round(col.BaseLevel.Elevation + col.BaseOffset);
                    newBrace.HDiff2 = (Int32)Math.Round(col.TopLevel.Elevation + col.TopOffset);
                    newBrace.Rotation = (Single)Math.Round(col.Rotate * Mi_Angle.RTA);
                    dm.m_BraceSeg.Add(newBrace);
                }

            }
        }
        /// <summary>
        /// 每层数据操作
        /// </summary>
        /// <param name="elemList"></param>
        /// <param name="stFr"></param>
        private void OperationEachFloor(List<Element> elemList, Mdl_StdFlr stFr)
        {
            // The storey's levels are found through the standard floor number, which is the storey
            // index plus one.
            Hi_RcLevel levBtn = m_btnLev[stFr.No - 1];
            Hi_RcLevel levTop = m_topLev[stFr.No - 1];

            //判断相创建阶段；
            List<String> phaseList = ReturnPhaseList();

            foreach (var m in elemList)
            {
                try
                {
                    if (m.Category == null)
                    {
                        continue;
                    }

                    // Family instances, floors and walls must pass the phase test and have a
                    // match. Other elements, such as stairs, openings and loads, skip both checks.
                    if (m as FamilyInstance != null)
                    {
                        if (!JudgePhase(m, phaseList))
                        {
                            continue;
                        }
                        PiSection pis = m_piPara.ReturnMatchPara((m as FamilyInstance).Symbol.Family.Id.IntegerValue);

                        if (pis == null)
                        {
                            continue;
                        }
                    }

                    if (m as Floor != null)
                    {
                        if (!JudgePhase(m, phaseList))
                        {
                            continue;
                        }
                        PiSection pis = m_piPara.ReturnMatchPara((m as Floor).FloorType.Id.IntegerValue);

                        if (pis == null)
                        {
                            continue;
                        }
                    }

                    if (m as Wall != null)
                    {
                        if (!JudgePhase(m, phaseList))
                        {
                            continue;
                        }
                        PiSection pis = m_piPara.ReturnMatchPara((m as Wall).WallType.Id.IntegerValue);

                        if (pis == null)
                        {
                            continue;
                        }
                    }

                    switch (m.Category.Name)
                    {
                        case "结构框架":
                            {
                                Hi_RcFraming rcFraming = new Hi_RcFraming(m_Cmd.commandData, m as FamilyInstance);
                                if (rcFraming == null || !m_seList[0])
                                {
                                    break;
                                }

                                if (rcFraming.Curve == null)
                                {
                                    continue;
                                }

                                if (rcFraming.Curve.Length() < 1)
                                    continue;

                                // A storey takes an element whose height is above bottom + 1 and
                                // below top + 1. For example, in a storey from 0 to 3300, a beam
                                // on level 3300 is taken (3300 < 3301), while one on level 0 is
                                // not (0 is not above 1). Elements at a level therefore belong to
                                // the storey below it.
                                Double zVal = 0;
                                if (!m_isByRefFlr)
                                {
                                    zVal = (rcFraming.Curve.EndPoint1.Z + rcFraming.Curve.EndPoint2.Z) * 0.5;
                                }
                                else
                                {
                                    zVal = rcFraming.RefLevel.Elevation;
                                }

                                if (rcFraming.IsBrace)
                                {
                                    zVal = (rcFraming.Curve.EndPoint1.Z + rcFraming.Curve.EndPoint2.Z) * 0.5;
                                }

                                if (zVal > levBtn.Elevation + 1 && zVal < levTop.Elevation + 1)
                                {
                                    if (!rcFraming.IsBrace)
                                    {
                                        rcBeam.Add(rcFraming);
                                    }
                                    else
                                    {
                                        rcBraceB.Add(rcFraming);
                                    }
                                }
                            }
                            break;
                        case "结构柱":
                            {
                                Hi_RcColumn rcColumn = new Hi_RcColumn(m_Cmd.commandData, m as FamilyInstance);

                                if (rcColumn == null)
                                {
                                    break;
                                }

                                // In split mode a column is taken when it crosses the top level,
                                // crosses the bottom level, or lies within the storey with a 50
                                // margin. For example, a column from 0 to 9900 is taken by the
                                // storey from 3300 to 6600 because 6600 lies inside it.
                                if (m_dividByFloor)
                                {
                                    Double zCoordBot = rcColumn.BaseLevel.Elevation + rcColumn.BaseOffset;
                                    Double zCoordTop = rcColumn.TopLevel.Elevation + rcColumn.TopOffset;

                                    Boolean bJud = false;

                                    if (levTop.Elevation > zCoordBot + 50 && levTop.Elevation < zCoordTop)
                                    {
                                        bJud = true;
                                    }
                                    else if (levBtn.Elevation > zCoordBot && levBtn.Elevation < zCoordTop - 50)
                                    {
                                        bJud = true;
                                    }
                                    else if (zCoordBot > levBtn.Elevation - 50 && zCoordTop < levTop.Elevation + 50)
                                    {
                                        bJud = true;
                                    }

                                    if (!bJud)
                                        break;

                                    if (rcColumn.Point != null && m_seList[1])
                                    {
                                        this.rcColumn.Add(rcColumn);
                                    }
                                    else if (rcColumn.Curve != null && m_seList[2])
                                    {
                                        rcBraceC.Add(rcColumn);
                                    }
                                    break;
                                }

                                // Otherwise a column belongs to one storey only, found by its top
                                // level elevation or by its mid-height.
                                Double zVal = 0;
                                if (!m_isByRefFlr)
                                {
                                    zVal = (rcColumn.BaseLevel.Elevation + rcColumn.BaseOffset + rcColumn.TopLevel.Elevation + rcColumn.TopOffset) * 0.5;
                                }
                                else
                                {
                                    zVal = rcColumn.TopLevel.Elevation;
                                }

                                if (zVal > levBtn.Elevation + 1 && zVal < levTop.Elevation + 1)
                                {
                                    if (rcColumn.Point != null && m_seList[1])
                                    {
                                        this.rcColumn.Add(rcColumn);
                                    }
                                    else if (rcColumn.Curve != null && m_seList[2])
                                    {
                                        rcBraceC.Add(rcColumn);
                                    }
                                }
                            }
                            break;
                        case "门":
                            {
                                if (!m_seList[4])
                                    continue;

                                Hi_RcDoor rcDoor = new Hi_RcDoor(m_Cmd.commandData, m as FamilyInstance);

                                // Doors in non-structural walls (Structural == 0) are skipped.
                                Hi_RcWall host = rcDoor.Host;
                                if (host.Structural == 0)
                                    continue;

                                // The host wall's mid-height is used by default. The by-level rule
                                // uses the host's level from HightType when it has one, and split
                                // mode uses the door's own insertion height.
                                Double zVal = (host.BaseConstraint.Elevation + host.BaseOffset + host.Height * 0.5);

                                if (host.HightType != null && m_isByRefFlr)
                                {
                                    zVal = host.HightType.Elevation;
                                }

                                if (m_dividByFloor)
                                {
                                    zVal = rcDoor.Point.Z;
                                }

                                if (zVal > levBtn.Elevation + 1 && zVal < levTop.Elevation + 1)
                                {
                                    rcDoors.Add(rcDoor);
                                }
                            }
                            break;
                        case "窗":
                            {
                                if (!m_seList[4])
                                    continue;

                                Hi_RcWindow rcWindow = new Hi_RcWindow(m_Cmd.commandData, m as FamilyInstance);

                                Hi_RcWall host = rcWindow.Host;
                                if (host.Structural == 0)
                                    continue;

                                Double zVal = (host.BaseConstraint.Elevation + host.BaseOffset + host.Height * 0.5);

                                if (host.HightType != null && m_isByRefFlr)
                                {
                                    zVal = host.HightType.Elevation;
                                }

                                if (m_dividByFloor)
                                {
                                    zVal = rcWindow.Point.Z;
                                }
                                if (zVal > levBtn.Elevation + 1 && zVal < levTop.Elevation + 1)
                                {
                                    rcWindows.Add(rcWindow);
                                }
                            }
                            break;
                        case "墙":
                            {
                                if (!m_seList[3])
                                    continue;

                                Hi_RcWall rcWall = new Hi_RcWall(m_Cmd.commandData, m as Wall);

                                if (rcWall.wall == null)
                                    continue;

                                // Same crossing test as for columns. A wall spanning several
                                // storeys is added to each storey it reaches.
                                if (m_dividByFloor)
                                {
                                    Double zVal1 = rcWall.BaseConstraint.Elevation + rcWall.BaseOffset;
                                    Double zVal2 = rcWall.BaseConstraint.Elevation + rcWall.BaseOffset + rcWall.Height;

                                    Boolean bJud = false;

                                    if (levTop.Elevation > zVal1 + 50 && levTop.Elevation < zVal2 + 50)
                                    {
                                        bJud = true;
                                    }

                                    else if (levBtn.Elevation > zVal1 + 50 && levBtn.Elevation < zVal2 - 50)
                                    {
                                        bJud = true;
                                    }

                                    else if (zVal1 > levBtn.Elevation - 50 && zVal2 < levTop.Elevation + 50)
                                    {
                                        bJud = true;
                                    }

                                    if (!bJud)
                                        break;

                                    this.rcWall.Add(rcWall);
                                    break;
                                }

                                // Without split mode a wall belongs to the storey that holds its
                                // mid-height.
                                Double zVal = rcWall.BaseConstraint.Elevation + rcWall.BaseOffset + rcWall.Height * 0.5;
                                if (zVal > levBtn.Elevation + 1 && zVal < levTop.Elevation + 1)
                                { this.rcWall.Add(rcWall); }
                            }
                            break;
                        case "楼板":
                            {
                                if (!m_seList[5])
                                    continue;

                                if (m as Floor == null)
                                    continue;

                                Hi_RcFloor rcFloor = new Hi_RcFloor(m_Cmd.commandData, m as Floor);
                                if (rcFloor.Instance == null)
                                    continue;

                                // Foundation slabs are never turned into storey slabs.
                                if (rcFloor.Type.IsFoundationSlab)
                                    continue;

                                Double zVal = rcFloor.Level.Elevation;

                                if (!m_isByRefFlr)
                                {
                                    zVal += rcFloor.EccZ;
                                }

                                // Floors use a 200 margin rather than 1. For example, in a storey
                                // from 0 to 3300, a floor on level 3300 is taken (3300 > 200 and <
                                // 3500), and a floor on level 0 is not.
                                if (zVal > levBtn.Elevation + 200 && zVal < levTop.Elevation + 200)
                                {
                                    this.rcFloor.Add(rcFloor);
                                }
                            }
                            break;
                        case "矩形直墙洞口":
                        case "矩形弧墙洞口":
                            {
                                if (!m_seList[4])
                                    continue;

                                Hi_RcOpening rcOpening = new Hi_RcOpening(m_Cmd.commandData, (m as Opening));

                                Hi_RcWall host = rcOpening.Host;

                                if (host.Structural == 0)
                                    continue;

                                // An opening's own mid-height, taken from its base level plus
                                // bottom offset and half its height, decides its storey.
                                Double zVal = (rcOpening.BaseConstraint.Elevation + rcOpening.BtnOffset + rcOpening.Height * 0.5);

                                if (host.HightType != null && m_isByRefFlr)
                                {
                                    zVal = host.HightType.Elevation;
                                }

                                if (m_dividByFloor)
                                {
                                    zVal = rcOpening.BaseConstraint.Elevation + rcOpening.BtnOffset + rcOpening.Height * 0.5;
                                }

                                if (zVal > levBtn.Elevation + 1 && zVal < levTop.Elevation + 1)
                                {
                                    this.rcOpening.Add(rcOpening);
                                }
                            }
                            break;
                        case "楼梯":
                            {
                                if (!m_seList[6])
                                    continue;

                                Hi_RcStair rcStair = new Hi_RcStair(m_Cmd.commandData, (m as Stairs));
                                Double zVal1 = rcStair.BtnLevel.Elevation + rcStair.BaseOffset;
                                Double zVal2 = rcStair.TopLevel.Elevation + rcStair.TopOffset;

                                // A stair is taken only if both its bottom and its top lie within
                                // 500 of this storey's bottom and top levels.
                                if (zVal1 < levBtn.Elevation + 500 && zVal1 > levBtn.Elevation - 500 &&
                                    zVal2 < levTop.Elevation + 500 && zVal2 > levTop.Elevation - 500)
                                {
                                    rcStairs.Add(rcStair);
                                }
                            }
                            break;
                        case "点荷载":
                            {
                                if (!m_seList[7])
                                    continue;

                                PointLoad ptLoad = m as PointLoad;

                                if (ptLoad == null)
                                    continue;

                                // The load point's Z is converted from feet to millimetres and
                                // must lie within 1000 of the storey's top level.
                                Double zVal = ptLoad.Point.Z * 304.8;

                                if (zVal < levTop.Elevation + 1000 && zVal > levTop.Elevation - 1000)
                                {
                                    m_ptLoadList.Add(ptLoad);
                                }
                            }
                            break;
                        case "线荷载":
                            {
                                if (!m_seList[7])
                                    continue;

                                LineLoad lnLoad = m as LineLoad;

                                if (lnLoad == null)
                                    continue;

                                Double zVal1 = lnLoad.StartPoint.Z * 304.8;
                                Double zVal2 = lnLoad.EndPoint.Z * 304.8;

                                // A line load whose ends differ by less than 100 in height must
                                // have both ends between bottom + 100 and top + 100. A sloped line
                                // load gets a 1000 margin on both sides instead.
                                if (Math.Abs(zVal1 - zVal2) < 100)
                                {
                                    if (zVal1 < levTop.Elevation + 100 &&
                                    zVal1 > levBtn.Elevation + 100 &&
                                    zVal2 < levTop.Elevation + 100 &&
                                    zVal2 > levBtn.Elevation + 100)
                                    {
                                        m_lnLoadList.Add(lnLoad);
                                    }
                                }
                                else
                                {
                                    if (zVal1 < levTop.Elevation + 1000 &&
                                    zVal1 > levBtn.Elevation - 1000 &&
                                    zVal2 < levTop.Elevation + 1000 &&
                                    zVal2 > levBtn.Elevation - 1000)
                                    {
                                        m_lnLoadList.Add(lnLoad);
                                    }
                                }
                            }
                            break;
                        case "面荷载":
                            {
                                if (!m_seList[7])
                                    continue;

                                AreaLoad surLoad = m as AreaLoad;

                                if (surLoad == null)
                                    continue;

                                // An area load without loops is skipped. Otherwise the start
                                // height of the first curve of the first loop decides its storey.
                                if (surLoad.GetLoops().Count == 0)
                                    continue;

                                Double zVal1 = (Hi_TGeo.TransCv(surLoad.GetLoops().First().First()).EndPoint1.Z);

                                if (zVal1 < levTop.Elevation + 1000 && zVal1 > levBtn.Elevation - 1000)
                                {
                                    m_areaLoadList.Add(surLoad);
                                }
                            }
                            break;


                    }
                }
                catch
                {
                    continue;
                }
            }

            // The gathered loads are handed to the load builder, which uses them when columns,
            // beams, walls and slabs are placed.
            m_CreateLoad.setPtLoadList(m_ptLoadList);
            m_CreateLoad.setLineLoadList(m_lnLoadList);
            m_CreateLoad.setAreaLoadList(m_areaLoadList);
        }
        /// <summary>
        // 创建轴网信息
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="dFlr"></param>
        private void CreateGridSystem(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            //梁 柱ID列表
            Dictionary<Int32, List<Int32>> bmColList = new Dictionary<int, List<int>>();
            //柱  梁ID列表
            Dictionary<Int32, List<Int32>> colBmList = new Dictionary<int, List<int>>();
            //存放每个梁捕捉的柱列表
            List<List<Int32>> passColList = new List<List<int>>();
            //存放每根梁主轴线的夹角
            List<Double> jiaoc = new List<Double>();

            // rcColumn holds only point columns whose family passed the match check when gathered,
            // so these lists match rcColumn index for index. ColPoint adjusts the point for
            // L-shaped sections.
            foreach (Hi_RcColumn col in rcColumn)
            {
                PiSection pics = m_piPara.ReturnMatchPara(col.Symbol.Family.family.Id.IntegerValue);
                if (pics != null)
                {
                    Double nBand = 0;
                    Double nHigh = 0;
                    pics.GetSectionBandH(col.Symbol.Symbol, ref nBand, ref nHigh);

                    if (col.Point != null)
                    {
                        colbList.Add(nBand);
                        colhList.Add(nHigh);

                        Mi_XYZ pt = ColPoint(col, nBand);
                        colPts.Add(pt);
                    }
                }
            }

            foreach (Hi_RcFraming rb in rcBeam)
            {
                PiSection pics = m_piPara.ReturnMatchPara(rb.Symbol.Family.family.Id.IntegerValue);
                if (pics != null)
                {
                    Mi_Curve cr = rb.Curve.Copy();
                    cr.AdjustTerminal(true);

                    Double nBand = 0;
                    Double nHigh = 0;
                    pics.GetSectionBandH(rb.Symbol.Symbol, ref nBand, ref nHigh);

                    if (!rb.IsBrace)
                    {
                        bwbList.Add(nBand);
                        bwList.Add(cr);
                    }
                }
            }

            foreach (Hi_RcWall wal in rcWall)
            {
                PiSection pics = m_piPara.ReturnMatchPara(wal.Type.wallType.Id.IntegerValue);
                if (pics != null)
                {
                    Mi_Curve cr = wal.Curve.Copy();
                    cr.AdjustTerminal(true);
                    bwList.Add(cr);

                    // Wall thickness is taken as the second value stored in the match's parameter
                    // table.
                    Double thk = Convert.ToInt32((from item in pics.paraValue.Values.ToList() select item).ToList()[1]);
                    bwbList.Add(thk);
                }
            }

            foreach (Hi_RcColumn col in rcBraceC)
            {
                PiSection pics = m_piPara.ReturnMatchPara(col.Symbol.Family.family.Id.IntegerValue);
                if (pics != null)
                {
                    Double nBand = 0;
                    Double nHigh = 0;
                    pics.GetSectionBandH(col.Symbol.Symbol, ref nBand, ref nHigh);

                    if (col.Curve != null)
                    {
                        Mi_Curve curve = col.Curve.Copy();
                        brList.Add(curve);
                        brbList.Add(nBand);
                        brhList.Add(nHigh);
                    }
                }
            }

            foreach (Hi_RcFraming brace in rcBraceB)
            {
                PiSection pics = m_piPara.ReturnMatchPara(brace.Symbol.Family.family.Id.IntegerValue);
                if (pics != null)
                {
                    Double nBand = 0;
                    Double nHigh = 0;
                    pics.GetSectionBandH(brace.Symbol.Symbol, ref nBand, ref nHigh);

                    if (brace.IsBrace)
                    {
                        brList.Add(brace.Curve.Copy());
                        brbList.Add(nBand);
                        brhList.Add(nHigh);
                    }
                }
            }



            // Each beam or wall line moves onto the first parallel axis within its own width. Each
            // column point moves to the first axis crossing that falls inside the column.
            if (m_isFollowAxis)
            {
                List<Mi_Curve> axList = new List<Mi_Curve>();

                rcAxis = rcTe.ReturnAxis();
                foreach (Hi_RcAxis ax in rcAxis)
                {
                    axList.Add(ax.Curve);
                }

                //计算轴网与梁的偏移
                for (Int32 i = 0; i < bwList.Count; i++)
                {
                    foreach (Mi_Curve ax in axList)
                    {
                        Double nDist = 0.0;
                        Boolean bJud = bwList[i].IsParallelTo(ax, Mi_Devi.ModelDefault(), ref nDist);

                        if (bJud)
                        {
                            if (Math.Abs(nDist) <= bwbList[i])
                            {
                                bwList[i] = bwList[i].OffsetBy(nDist);
                                break;
                            }
                        }
                    }
                }

                List<Mi_XYZ> mPointList = Mi_GeoFun.CalcIntersectPt(axList, false);

                for (Int32 i = 0; i < rcColumn.Count; i++)
                {
                    Hi_RcColumn curCol = rcColumn[i];

                    for (Int32 j = 0; j < mPointList.Count; j++)
                    {
                        Boolean bJud = PointInColumn(curCol, mPointList[j], colbList[i], colhList[i]);
                        if (bJud)
                        {
                            colPts[i] = mPointList[j];
                            break;
                        }
                    }
                }
            }

            // A column is linked to a line when the foot from the column point lies inside the
            // column footprint. If that foot falls outside the line's span, one of the line's ends
            // must lie inside the column instead. Lines farther than width plus height away are
            // skipped at once. bmColList maps column to lines, and colBmList maps line to columns.
            Int32 num = 0;
            foreach (Hi_RcColumn col in rcColumn)
            {
                if (col.Point != null)
                {
                    List<Int32> lst = new List<Int32>();

                    bmColList.Add(num, lst);

                    Int32 num2 = 0;
                    foreach (Mi_Curve cv in bwList)
                    {
                        Double nDist = 0.0;
                        Double nRate = 0.0;
                        Mi_XYZ foot = cv.GetFoot(colPts[num], ref nDist, ref nRate);

                        if (Math.Abs(nDist) > colbList[num] + colhList[num])
                        {
                            num2++;
                            continue;
                        }

                        Boolean bJud = PointInColumn(col, foot, colbList[num], colhList[num]);

                        if (bJud)
                        {
                            if (nRate < 0 || nRate > 1)
                            {
                                Boolean bjud1 = PointInColumn(col, cv.EndPoint1, colbList[num], colhList[num]);
                                Boolean bjud2 = PointInColumn(col, cv.EndPoint2, colbList[num], colhList[num]);

                                if (!bjud1 && !bjud2)
                                    bJud = false;
                            }
                        }

                        if (bJud)
                        {
                            bmColList[num].Add(num2);
                            if (!colBmList.ContainsKey(num2))
                            {
                                List<Int32> lstJ = new List<Int32>();
                                colBmList.Add(num2, lstJ);
                            }
                            colBmList[num2].Add(num);
                        }

                        num2++;
                    }
                    num++;
                }
            }
            // Each line not yet used starts a bunch. The bunch absorbs any other line of the same
            // kind (arc or straight) that is parallel, offset within half their combined widths,
            // and either shares a column or connects to it. After each absorption the scan starts
            // over, and it ends when a full pass finds nothing. ConnectGrid extends the merged
            // line, and its points go to ptRst only when no shared column joins the pair.
            List<Int32> jgBm = new List<Int32>();
            for (Int32 i = 0; i < bwList.Count; i++)
            {
                if (jgBm.Contains(i))
                    continue;

                Mi_Curve cur = bwList[i].Copy();
                List<Int32> passCol = new List<Int32>();
                if (colBmList.ContainsKey(i))
                {
                    passCol = colBmList[i];
                }

                jgBm.Add(i);

                List<Int32> aList = new List<Int32>();
                aList.Add(i);

                Double minAng = 0.0;
                Int32 v1 = 0;
                do
                {
                    v1 = 0;
                    for (Int32 j = 0; j < bwList.Count; j++)
                    {
                        v1++;
                        if (jgBm.Contains(j) || j == i)
                            continue;
                        Mi_Curve cur1 = bwList[j].Copy();
                        if (cur.IsArc == cur1.IsArc)
                        {
                            Double ang = 0.0;
                            Boolean bJud = cur.IsParallelTo(cur1, Mi_Devi.ModelDefault(), ref ang);

                            if (bJud)
                            {
                                if (Math.Abs(ang) <= (bwbList[i] + bwbList[j]) * 0.5)
                                {
                                    Boolean b1 = false;
                                    Boolean b2 = false;

                                    if (colBmList.ContainsKey(j))
                                    {
                                        List<Int32> comCol = colBmList[j];
                                        Boolean b = comCol.Exists(e => passCol.Contains(e));

                                        if (b)
                                        {
                                            b1 = true;
                                            b2 = true;
                                        }
                                    }

                                    if (!b1)
                                        b1 = cur.IsConnect(cur1);

                                    if (b1)
                                    {
                                        List<Mi_XYZ> pList = cur.ConnectGrid(cur1);

                                        if (!b2)
                                        {
                                            ptRst.AddRange(pList);
                                        }
                                        jgBm.Add(j);
                                        v1 = 0;
                                        // Holds the offset of the last line absorbed. It is kept
                                        // in jiaoc and widens the snapping tolerance for this
                                        // merged line later.
                                        minAng = Math.Abs(ang);

                                        if (colBmList.ContainsKey(j))
                                        {
                                            passCol.AddRange(colBmList[j]);
                                        }
                                        aList.Add(j);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                } while (v1 != bwList.Count);

                cvRst.Add(cur);
                passCol = passCol.Distinct().ToList();
                passColList.Add(passCol);
                bunchCv.Add(aList);
                jiaoc.Add(minAng);
            }

            // colLink lists, for each column, the merged lines that pass through it.
            List<List<Int32>> colLink = new List<List<int>>();
            for (Int32 i = 0; i < colPts.Count; i++)
            {
                List<Int32> lsL = new List<Int32>();
                colLink.Add(lsL);
            }

            for (Int32 i = 0; i < passColList.Count; i++)
            {
                List<Int32> lstI = passColList[i];
                foreach (Int32 j in lstI)
                {
                    colLink[j].Add(i);
                }
            }

            // For each line through a column, this finds the crossing with another non-parallel
            // line that lies inside the column and is nearest the middle of the first line. The
            // first line's end is moved to that crossing if one of its ends is inside the column,
            // and the other line is extended if the crossing lies beyond its span. For example, a
            // crossing at rate 0.8 replaces the second end. A line with no such crossing is cut to
            // the foot from the column point, and these feet are collected.
            for (Int32 m = 0; m < colLink.Count; m++)
            {
                Hi_RcColumn md = rcColumn[m];

                List<Int32> nIndex = colLink[m];
                List<Int32> idxList = new List<Int32>();
                List<Mi_XYZ> pList = new List<Mi_XYZ>();

                for (Int32 i = 0; i < nIndex.Count; i++)
                {
                    Int32 ni = nIndex[i];
                    Mi_Curve crs = cvRst[ni].Copy();

                    Double minAng = 10000;
                    Double midRate = 0.0;
                    Mi_XYZ midPt = null;
                    Int32 passIdx = -1;

                    for (Int32 j = i + 1; j < nIndex.Count; j++)
                    {
                        Int32 nj = nIndex[j];
                        Mi_Curve crs1 = cvRst[nj].Copy();

                        Boolean bjud = crs.IsParallelTo(crs1, Mi_Devi.ModelDefault());

                        if (!bjud)
                        {
                            Mi_XYZ pt1 = new Mi_XYZ();
                            Mi_XYZ pt2 = new Mi_XYZ();

                            crs.IntersectWithCurve(crs1, Mi_Devi.ModelDefault(), 0, ref pt1, ref pt2);

                            if (PointInColumn(md, pt1, colbList[m], colhList[m]))
                            {
                                Double rate = 0.0;
                                Boolean bJud = crs.PtOn(pt1, Mi_Devi.ModelDefault(), ref rate);

                                if (bJud)
                                {
                                    Double delDist = Math.Abs(rate - 0.5);

                                    if (delDist < minAng)
                                    {
                                        minAng = delDist;
                                        midRate = rate;
                                        midPt = pt1.Copy();
                                        passIdx = nj;
                                    }
                                }
                            }
                        }
                    }

                    Boolean bJud1 = PointInColumn(md, crs.EndPoint1, colbList[m], colhList[m]);
                    Boolean bJud2 = PointInColumn(md, crs.EndPoint2, colbList[m], colhList[m]);


                    if (midPt != null)
                    {
                        if (bJud1 || bJud2)
                        {
                            if (midRate > 0.5)
                            {
                                cvRst[ni].EndPoint2 = midPt;
                            }
                            else
                            {
                                cvRst[ni].EndPoint1 = midPt;
                            }

                            if (!idxList.Contains(ni))
                            {
                                idxList.Add(ni);
                            }
                        }

                        Double passRate = 0.0;
                        Boolean btBool = cvRst[passIdx].PtOn(midPt, Mi_Devi.ModelDefault(), ref passRate);

                        if (btBool)
                        {
                            if (passRate < 0 || passRate > 1)
                            {
                                if (passRate > 0.5)
                                {
                                    cvRst[passIdx].EndPoint2 = midPt;
                                }
                                else
                                {
                                    cvRst[passIdx].EndPoint1 = midPt;
                                }
                            }
                        }

                        if (!idxList.Contains(passIdx))
                        {
                            idxList.Add(passIdx);
                        }
                    }
                    else
                    {
                        if (!idxList.Contains(ni))
                        {
                            if (bJud1 || bJud2)
                            {
                                Double nDist = 0.0;
                                Double nRate = 0.0;
                                Mi_XYZ foot = crs.GetFoot(md.Point, ref nDist, ref nRate);

                                if (nRate > 0.5)
                                {
                                    cvRst[ni].EndPoint2 = foot;
                                }
                                else
                                {
                                    cvRst[ni].EndPoint1 = foot;
                                }

                                pList.Add(foot);
                            }
                        }
                    }
                }

                //形成钢筋的线
                if (pList.Count >= 2)
                {
                    for (Int32 i = 1; i < pList.Count; i++)
                    {
                        Mi_Line line = new Mi_Line(pList[i - 1], pList[i]);
                        rebarLine.Add(line);
                    }
                }
            }

            {

                // Sets each merged line's width from its bunch. Any other line's end that is
                // within 1 of this line stops the check for that line. An end within half this
                // line's width plus the absorbed offset plus 50, and within the line's span
                // widened by the other line's thickness, is moved to the intersection when exactly
                // one is found.
                for (Int32 i = 0; i < cvRst.Count; i++)
                {
                    Mi_Curve curve = cvRst[i];

                    List<Int32> bmList = bunchCv[i];
                    Double maxThk = 0.0;
                    foreach (Int32 j in bmList)
                    {
                        if (bwbList[j] > maxThk)
                        {
                            maxThk = bwbList[j];
                        }
                    }

                    cvRstB.Add(maxThk);

                    for (Int32 j = 0; j < cvRst.Count; j++)
                    {
                        if (i != j)
                        {
                            Mi_Curve curve1 = cvRst[j];
                            curve.IsParallelTo(curve1, Mi_Devi.ModelDefault());

                            List<Int32> bmList1 = bunchCv[j];
                            Double maxThk1 = 0.0;
                            foreach (Int32 k in bmList1)
                            {
                                if (bwbList[k] > maxThk1)
                                {
                                    maxThk1 = bwbList[k];
                                }
                            }

                            Mi_XYZ pt = curve1.EndPoint1;
                            for (Int32 m = 0; m < 2; m++)
                            {
                                if (m == 1)
                                    pt = curve1.EndPoint2;

                                Double dist = 0.0;
                                Double rate = 0.0;
                                curve.GetFoot(pt, ref dist, ref rate);

                                if (Math.Abs(dist) < 1)
                                    break;

                                if (Math.Abs(dist) > maxThk * 0.5 + jiaoc[i] + 50)
                                    continue;

                                // The span is widened by the other line's width as a fraction of
                                // this line. For example, width 300 on a 6000 line allows rates
                                // from -0.05 to 1.05.
                                Double rateR = maxThk1 / curve.Length();

                                if (rate < -rateR || rate > 1 + rateR)
                                    continue;

                                {
                                    Mi_XYZ pt1 = new Mi_XYZ();
                                    Mi_XYZ pt2 = new Mi_XYZ();
                                    var result = curve1.IntersectWithCurve(curve, Mi_Devi.ModelDefault(), 0, ref pt1, ref pt2);
                                    if (result == 1)
                                    {
                                        if (m == 0)
                                        {
                                            curve1.EndPoint1 = pt1;
                                        }
                                        else
                                        {
                                            curve1.EndPoint2 = pt1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // A column with no line becomes an isolated joint at its own point. A column with
                // one line adds the foot on that line and stretches that line's end to it when the
                // foot lies outside the span.
                for (Int32 i = 0; i < colLink.Count; i++)
                {
                    List<Int32> lstI = colLink[i];

                    if (lstI.Count == 0)
                    {
                        ptRst.Add(colPts[i]);
                    }

                    if (lstI.Count == 1)
                    {
                        Mi_Curve curve = cvRst[lstI[0]];
                        Double dis = 0.0;
                        Double rate = 0.0;
                        Mi_XYZ pt = curve.GetFoot(colPts[i], ref dis, ref rate);

                        ptRst.Add(pt);
                        if (rate < 0)
                        {
                            cvRst[lstI[0]].EndPoint1 = pt;
                        }
                        else if (rate > 1)
                        {
                            cvRst[lstI[0]].EndPoint2 = pt;
                        }
                    }
                }

                {
                    // Each brace end is checked against the crossings of the merged lines and the
                    // points found so far, using the offsets EccValue reports. The end is added as
                    // a point unless some offset exceeds half the brace section plus 50.
                    if (brList.Count != 0)
                    {
                        List<Mi_XYZ> midPtList = new List<Mi_XYZ>();
                        midPtList = Mi_GeoFun.CalcIntersectPt(cvRst, false);

                        List<Mi_XYZ> midPtList1 = new List<Mi_XYZ>(midPtList);
                        midPtList1.AddRange(ptRst);

                        for (Int32 j = 0; j < brList.Count; j++)
                        {
                            Mi_XYZ pt = null;
                            {
                                Double nbJ = brbList[j];
                                Double nhJ = brhList[j];

                                for (Int32 i = 0; i < 2; i++)
                                {
                                    Boolean bbjud = false;
                                    if (i == 0)
                                    {
                                        pt = brList[j].EndPoint1;
                                    }
                                    else if (i == 1)
                                    {
                                        pt = brList[j].EndPoint2;
                                    }

                                    foreach (Mi_XYZ pp in midPtList1)
                                    {
                                        Int32 minx = 0;
                                        Int32 miny = 0;

                                        pt.EccValue(pt, 0, ref minx, ref miny);

                                        if (Math.Abs(minx) > Math.Abs(nbJ * 0.5) + 50 || Math.Abs(miny) > Math.Abs(nhJ * 0.5) + 50)
                                        {
                                            bbjud = true;
                                            break;
                                        }
                                    }

                                    if (!bbjud)
                                    {
                                        ptRst.Add(pt);
                                    }
                                }
                            }
                        }
                    }

                    // Duplicate points are removed before the axis builder merges everything for
                    // this storey with a 50 tolerance.
                    List<Mi_XYZ> midPt1 = Mi_GeoFun.FilterSamePoint(ptRst);
                    Hi_CreateAxisSystem axGrid = new Hi_CreateAxisSystem((Int32)dFlr.ID, 50.0);

                    // The grid is written shifted by minus the offset. Lines, rebar lines and
                    // points are all moved, so the lookups later in this storey add the offset
                    // back.
                    if (m_bMove)
                    {
                        List<Mi_Curve> tr1 = new List<Mi_Curve>();
                        List<Mi_XYZ> tr2 = new List<Mi_XYZ>();

                        Mi_XYZ moveV = new Mi_XYZ(-m_MoveX, -m_MoveY, 0);

                        foreach (Mi_Curve add in cvRst)
                        {
                            Mi_Curve cvMove = add.TranslateBy(moveV);
                            tr1.Add(cvMove);
                        }

                        foreach (Mi_Curve add in rebarLine)
                        {
                            Mi_Curve cvMove = add.TranslateBy(moveV);
                            tr1.Add(cvMove);
                        }

                        foreach (Mi_XYZ pt in midPt1)
                        {
                            Mi_XYZ mv = pt.Ecc(-m_MoveX, -m_MoveY, 0);
                            tr2.Add(mv);
                        }

                        axGrid.AddCurves(tr1);
                        axGrid.AddPoints(tr2);
                    }
                    else
                    {
                        axGrid.AddCurves(cvRst);
                        axGrid.AddCurves(rebarLine);
                        axGrid.AddPoints(midPt1);
                    }

                    // Axes, grids and joints of this storey are appended to the model. Joints
                    // carry the storey's ID, which the later steps use to filter them.
                    axGrid.CreateAxisData();
                    dm.m_Axis.AddRange(axGrid.GetAxis());
                    dm.m_Grid.AddRange(axGrid.GetGrid());
                    dm.m_Joint.AddRange(axGrid.GetJoint());
                }
            }
        }

        /// <summary>
        // 创建柱
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="dFlr"></param>
        private void CreateColumn(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            if (dm.m_ColSect.Count == 0)
                return;

            if (!m_seList[1])
                return;

            int id = 1;
            foreach (Hi_RcColumn col in rcColumn)
            {
                Mdl_ColSect sec = dm.m_ColSect.Find(e => e.Name == col.Symbol.Name);
                if (col.Point != null && sec != null)
                {
                    PiSection pics = m_piPara.ReturnMatchPara(col.Symbol.Family.family.Id.IntegerValue);

                    Double nBand = 0;
                    Double nHigh = 0;

                    // The match exists, because gathering kept only matched families.
                    pics.GetSectionBandH(col.Symbol.Symbol, ref nBand, ref nHigh);

                    Mi_XYZ pt = ColPoint(col, nBand);

                    // Joints are written shifted, so the offset is added back before comparing
                    // them with the column's model position. Joints farther away than width plus
                    // height are skipped cheaply.
                    int xCount = dm.m_Joint.Count;
                    for (int i = 0; i < xCount; i++)
                    {
                        Mdl_Joint joint = dm.m_Joint[i];

                        if (joint.StdFlrID != dFlr.ID)
                            continue;
                        Mi_XYZ ptJ = new Mi_XYZ(joint.X, joint.Y, 0);

                        if (m_bMove)
                        {
                            ptJ = ptJ.Ecc(m_MoveX, m_MoveY, 0);
                        }

                        if (ptJ.Distance2D(col.Point) > nBand + nHigh)
                            continue;

                        Boolean bJud = PointInColumn(col, ptJ, nBand, nHigh);
                        if (bJud)
                        {
                            Mdl_ColSeg newCol = new Mdl_ColSeg();
                            newCol.ID = Hi_CreateAxisSystem.GetNewID();
                            newCol.No = id;
                            id++;

                            newCol.JtID = joint.ID;
                            newCol.Rotation = (float)Math.Round(col.Rotate * Mi_Angle.RTA);
                            newCol.StdFlrID = dFlr.ID;
                            newCol.SectID = sec.ID;

                            // Base height relative to the storey's bottom level. In split mode a
                            // negative value is set to 0; for example, a base at -500 over a
                            // storey starting at 0 gives -500, which becomes 0.
                            newCol.HDiffB = (Int32)Math.Round((col.BaseOffset + col.BaseLevel.Elevation - m_btnLev[dFlr.No - 1].Elevation));
                            if (m_dividByFloor)
                            {
                                if (newCol.HDiffB < 0)
                                    newCol.HDiffB = 0;
                            }

                            // The top height difference is stored on the joint itself, so beams
                            // and walls on that joint later measure their heights from it. In
                            // split mode a positive value is set to 0. For example, a top at 3600
                            // in a storey with a top at 3300 gives 300, which becomes 0 in split
                            // mode.
                            Int32 hDiff = (Int32)Math.Round((col.TopOffset + col.TopLevel.Elevation - m_topLev[dFlr.No - 1].Elevation));
                            if (m_dividByFloor)
                            {
                                if (hDiff > 0)
                                    hDiff = 0;
                            }
                            if (Math.Abs(hDiff) > 1)
                            {
                                dm.m_Joint[i].HDiff = (float)hDiff;
                            }

                            // The eccentricity between the column's reference point and the joint,
                            // measured in the column's rotated frame.
                            pt.EccValue(ptJ, col.Rotate, ref newCol.EccX, ref newCol.EccY);

                            dm.m_ColSeg.Add(newCol);
                            try
                            {
                                // Whether the load succeeds or throws, the joint search ends after
                                // the first match.
                                m_CreateLoad.CreateColLoad(dm, nBand, nHigh, newCol);
                            }
                            catch { break; }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        // 创建梁
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="dFlr"></param>
        private void CreateWallBeam(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            Int32 gdCount = dm.m_Grid.Count;

            for (Int32 index = 0; index < gdCount; index++)
            {
                Mdl_Grid gd = dm.m_Grid[index];

                if (gd.StdFlrID != dFlr.ID)
                    continue;

                Mi_Curve gdCrv = GetGridCurve(dm, gd);

                // Grids are stored shifted, so the offset is added back to compare them with model
                // lines.
                if (m_bMove)
                {
                    gdCrv = gdCrv.TranslateBy(new Mi_XYZ(m_MoveX, m_MoveY, 0));
                }

                // The returned flag sets the sign applied to every eccentricity on this grid.
                bool nDir = gdCrv.AdjustTerminal(false);

                for (Int32 i = 0; i < cvRst.Count; i++)
                {
                    Mi_Curve cv = cvRst[i];
                    Mi_Curve gdCv = gdCrv.Copy();

                    Double relDis = 0.0;
                    Boolean bJud = cv.IsParallelTo(gdCv, Mi_Devi.ModelDefault(), ref relDis);

                    if (bJud)
                    {
                        // The grid must lie within the merged line's width, and the foot from the
                        // grid's midpoint must fall strictly inside the line's span.
                        if (Math.Abs(relDis) > cvRstB[i])
                            continue;

                        Double dist = 0.0;
                        Double rate = 0.0;
                        Mi_XYZ gdMidPt = gdCrv.PointAt(0.5);
                        cv.GetFoot(gdMidPt, ref dist, ref rate);

                        if (rate > 0 && rate < 1)
                        {
                            // Members of the bunch whose span covers the grid midpoint, with a 50
                            // margin, are taken first. Otherwise up to three fallback slots group
                            // members by rounded mid-height within 50, each keeping the member
                            // nearest mid-span. For example, beams at 3300, 3300 and 3000 fill two
                            // slots.
                            List<Int32> neigh = bunchCv[i];

                            List<Int32> idList = new List<int>();

                            Int32[] nm = new Int32[3] { -10000, -10000, -10000 };
                            Int32[] idx = new Int32[3] { -1, -1, -1 };
                            Double[] dt = new Double[3] { 10000.0, 10000.0, 10000.0 };

                            Double tmpDist = 0;
                            Double tmpRate = 0;

                            Double delDis = 0;

                            foreach (Int32 infi in neigh)
                            {
                                Mi_Curve cvBeam = bwList[infi];
                                cvBeam.GetFoot(gdMidPt, ref tmpDist, ref tmpRate);

                                delDis = Math.Abs(tmpRate - 0.5);

                                Double footLen = cvBeam.Length() * tmpRate;
                                if (footLen > -50 && footLen < cvBeam.Length() + 50)
                                {
                                    idList.Add(infi);
                                }

                                {
                                    for (Int32 mv = 0; mv < 3; mv++)
                                    {
                                        Int32 preDist = nm[mv];

                                        Int32 nowDist = (Int32)Math.Round((cvBeam.EndPoint1.Z + cvBeam.EndPoint2.Z) * 0.5);

                                        Double delt = dt[mv];

                                        if (preDist == -10000)
                                        {
                                            dt[mv] = delDis;
                                            idx[mv] = infi;
                                            nm[mv] = nowDist;

                                            break;
                                        }
                                        else if (Math.Abs(preDist - nowDist) < 50 && delt > delDis)
                                        {
                                            dt[mv] = delDis;
                                            idx[mv] = infi;

                                            break;
                                        }
                                    }
                                }
                            }

                            if (idList.Count == 0)
                            {
                                for (Int32 mv = 0; mv < 3; mv++)
                                {
                                    Int32 prex = nm[mv];
                                    Int32 ix = idx[mv];

                                    if (prex != -10000)
                                        idList.Add(ix);
                                }
                            }
                            for (Int32 k = 0; k < idList.Count; k++)
                            {
                                Int32 indI = idList[k];

                                Int32 nSectPo = 1;
                                Int32 nSegmPo = 1;

                                // Indexes below rcBeam.Count are beams; the rest are walls,
                                // following the layout of bwList.
                                if (indI < rcBeam.Count)
                                {
                                    Hi_RcFraming beNow = rcBeam[indI];

                                    if (m_seList[0])
                                    {
                                        Mdl_BeamSect beSec = dm.m_BeamSect.Find(e => e.Name == beNow.Symbol.Name);

                                        if (beSec == null)
                                            continue;

                                        Mi_Curve curve = beNow.Curve.Copy();
                                        curve.ZtoZore();

                                        // A beam running opposite to the grid (about 180°) swaps
                                        // its end heights and the grid's end coefficients, so
                                        // heights follow the grid's direction.
                                        Double dJd = Math.Abs(curve.DirectionAt(0.5).ToDeg() - gdCrv.DirectionAt(0.5).ToDeg());
                                        Boolean bjd = true;

                                        if (Math.Abs(dJd - 180) < 5)
                                        {
                                            bjd = false;
                                        }
                                        else if (Math.Abs(dJd) < 5)
                                        {
                                            bjd = true;
                                        }

                                        // End heights relative to the storey's top level. For
                                        // example, a reference level at 3300 with an end offset of
                                        // -100, in a storey with a top at 3300, gives -100.
                                        Int32 nHDiffB = (Int32)Math.Round(beNow.ElevEnd0 + beNow.RefLevel.Elevation - m_topLev[dFlr.No - 1].Elevation);
                                        Int32 nHDiffT = (Int32)Math.Round(beNow.ElevEnd1 + beNow.RefLevel.Elevation - m_topLev[dFlr.No - 1].Elevation);

                                        if (!bjd)
                                        {
                                            Int32 n = nHDiffB;
                                            nHDiffB = nHDiffT;
                                            nHDiffT = n;
                                        }

                                        PiSection pics = m_piPara.ReturnMatchPara(beNow.Symbol.Family.family.Id.IntegerValue);

                                        Double nBand = 0;
                                        Double nHigh = 0;
                                        pics.GetSectionBandH(beNow.Symbol.Symbol, ref nBand, ref nHigh);

                                        Mdl_BeamSeg newBeamSeg = new Mdl_BeamSeg();
                                        newBeamSeg.ID = Hi_CreateAxisSystem.GetNewID();
                                        newBeamSeg.No = nSectPo;
                                        nSectPo++;
                                        newBeamSeg.GridID = gd.ID;
                                        newBeamSeg.SectID = beSec.ID;

                                        newBeamSeg.StdFlrID = dFlr.ID;

                                        double coe1 = 0;
                                        double coe2 = 0;

                                        // The grid ends are projected onto the beam and clamped to
                                        // 0 to 1, then the height is interpolated and the joint's
                                        // own difference is subtracted. For example, ends at -100
                                        // and -300 with coefficients 0 and 0.5 and joints at 0
                                        // give -100 and -200.
                                        curve.GetFoot(gdCv.EndPoint1, ref dist, ref coe1);
                                        curve.GetFoot(gdCv.EndPoint2, ref dist, ref coe2);

                                        if (coe1 < 0)
                                        {
                                            coe1 = 0.0;
                                        }
                                        else if (coe1 > 1)
                                        {
                                            coe1 = 1.0;
                                        }

                                        if (coe2 < 0)
                                        {
                                            coe2 = 0.0;
                                        }
                                        else if (coe2 > 1)
                                        {
                                            coe2 = 1.0;
                                        }

                                        Double nBeg = dm.m_Joint.Find(e => e.ID == gd.Jt1ID).HDiff;
                                        Double nEnd = dm.m_Joint.Find(e => e.ID == gd.Jt2ID).HDiff;

                                        if (!bjd)
                                        {
                                            Double cpT = coe1;
                                            coe1 = coe2;
                                            coe2 = cpT;
                                        }
                                        newBeamSeg.HDiff1 = (Int32)Math.Round(((nHDiffT - nHDiffB) * coe1 + nHDiffB) - nBeg + beNow.EccZ);
                                        newBeamSeg.HDiff2 = (Int32)Math.Round(((nHDiffT - nHDiffB) * coe2 + nHDiffB) - nEnd + beNow.EccZ);

                                        newBeamSeg.Rotation = (float)(Math.Round(beNow.Rotation * Mi_Angle.RTA));

                                        Double midEcc = 0;

                                        // For Y alignments other than 1 and 2, a width taken from
                                        // the instance geometry is added to the offset: element 1
                                        // of that list for alignment 0 and element 0 for alignment
                                        // 3.
                                        if (beNow.YAlign != 1 && beNow.YAlign != 2)
                                        {
                                            List<Double> widthList = Hi_TGeo.ReturnFramingWidthByGeo(beNow.Instance);

                                            //整体中心线
                                            if (beNow.YAlign == 0)
                                            {
                                                midEcc = Math.Round(widthList[1]);
                                            }
                                            //左落翼 右齐
                                            else if (beNow.YAlign == 3)
                                            {
                                                midEcc = Math.Round(widthList[0]);
                                            }
                                        }

                                        // Ecc is the negated foot distance plus the member offset,
                                        // signed by the direction match. Values under 50 are
                                        // dropped, arcs flip the sign, and the grid direction sets
                                        // the final sign. For example, a distance of -120 with no
                                        // offsets gives 120.
                                        Int32 ecc = bjd ? 1 : -1;

                                        curve.GetFoot(gdMidPt, ref dist, ref rate);

                                        if (bJud)
                                        {
                                            newBeamSeg.Ecc = (Int32)Math.Round(dist * -1 * ecc + (beNow.EccY + midEcc) * ecc);
                                        }
                                        else
                                        {
                                            newBeamSeg.Ecc = 0;
                                        }

                                        if (Math.Abs(newBeamSeg.Ecc) < 50)
                                        {
                                            newBeamSeg.Ecc = 0;
                                        }
                                        if (curve.IsArc)
                                        {
                                            newBeamSeg.Ecc *= -1;
                                        }

                                        if (Math.Abs(newBeamSeg.Ecc) < 10)
                                        {
                                            newBeamSeg.Ecc = 0;
                                        }

                                        Int32 ecc1 = nDir ? 1 : -1;

                                        newBeamSeg.Ecc *= ecc1;

                                        dm.m_BeamSeg.Add(newBeamSeg);

                                        // Recorded by grid ID so CreateSlab can take the slab edge
                                        // height from these segments.
                                        if (!m_gdBeams.ContainsKey(gd.ID))
                                        {
                                            List<Mdl_BeamSeg> listBeamSeg = new List<Mdl_BeamSeg>();
                                            m_gdBeams.Add(gd.ID, listBeamSeg);
                                        }
                                        m_gdBeams[gd.ID].Add(newBeamSeg);

                                        try
                                        {
                                            m_CreateLoad.CreateBeamLoad(dm, dFlr, nBand, newBeamSeg);
                                        }
                                        catch { }
                                    }
                                }
                                else if (indI > rcBeam.Count - 1)
                                {
                                    Hi_RcWall waNow = rcWall[indI - rcBeam.Count];

                                    if (m_seList[3])
                                    {

                                        // A wall section is found by thickness alone, matching how
                                        // CreateSectionDB kept one section per thickness.
                                        Mdl_WallSect waSec = dm.m_WallSect.Find(e => e.B == waNow.Type.Thick);

                                        if (waSec == null)
                                            continue;

                                        waNow.Curve.AdjustTerminal(false);

                                        Mdl_WallSeg newWallSeg = new Mdl_WallSeg();
                                        newWallSeg.ID = Hi_CreateAxisSystem.GetNewID();
                                        newWallSeg.No = nSegmPo;
                                        nSegmPo++;
                                        newWallSeg.GridID = gd.ID;
                                        newWallSeg.SectID = waSec.ID;
                                        newWallSeg.StdFlrID = dFlr.ID;

                                        // HDiffB is the wall base relative to the storey's bottom
                                        // level. HDiff1 and HDiff2 are the wall top relative to
                                        // the storey's top level, minus each end joint's
                                        // difference.
                                        Int32 nHDiffB = (Int32)Math.Round(waNow.BaseOffset + waNow.BaseConstraint.Elevation - m_btnLev[dFlr.No - 1].Elevation);
                                        Int32 nHDiffT = (Int32)Math.Round(waNow.BaseConstraint.Elevation + waNow.BaseOffset + waNow.Height - m_topLev[dFlr.No - 1].Elevation);

                                        Double nBeg = dm.m_Joint.Find(e => e.ID == gd.Jt1ID).HDiff;
                                        Double nEnd = dm.m_Joint.Find(e => e.ID == gd.Jt2ID).HDiff;

                                        newWallSeg.HDiffB = nHDiffB;
                                        if (m_dividByFloor)
                                        {
                                            if (newWallSeg.HDiffB < 0)
                                                newWallSeg.HDiffB = 0;
                                        }
                                        newWallSeg.HDiff1 = (Int32)Math.Round(nHDiffT - nBeg);
                                        // In split mode, a wall top above the storey is pulled
                                        // back so that its end lands at the storey top. For
                                        // example, a wall top at 6600 in a storey ending at 3300
                                        // gives 3300, which is replaced by minus the joint's
                                        // difference.
                                        if (m_dividByFloor)
                                        {
                                            if (newWallSeg.HDiff1 > 0)
                                                newWallSeg.HDiff1 = (Int32)Math.Round(nBeg * -1);
                                        }

                                        newWallSeg.HDiff2 = (Int32)Math.Round(nHDiffT - nEnd);
                                        if (m_dividByFloor)
                                        {
                                            if (newWallSeg.HDiff2 > 0)
                                                newWallSeg.HDiff2 = (Int32)Math.Round(nEnd * -1);
                                        }

                                        Mi_Curve curve = waNow.Curve.Copy();
                                        curve.ZtoZore();
                                        curve.AdjustTerminal(true);

                                        curve.GetFoot(gdMidPt, ref dist, ref rate);

                                        if (bJud)
                                        {
                                            // The foot distance from the grid's midpoint gives the
                                            // wall eccentricity. Values under 50 are dropped, and
                                            // the grid direction sets the sign.
                                            newWallSeg.Ecc = (Int32)Math.Round(dist * -1);
                                        }
                                        else
                                        {
                                            newWallSeg.Ecc = 0;
                                        }

                                        if (curve.IsArc)
                                        {
                                            newWallSeg.Ecc *= -1;
                                        }

                                        if (Math.Abs(newWallSeg.Ecc) < 10)
                                        {
                                            newWallSeg.Ecc = 0;
                                        }

                                        if (Math.Abs(newWallSeg.Ecc) < 50)
                                        {
                                            newWallSeg.Ecc = 0;
                                        }

                                        Int32 ecc1 = nDir ? 1 : -1;

                                        newWallSeg.Ecc *= ecc1;

                                        dm.m_WallSeg.Add(newWallSeg);

                                        if (!m_gdWalls.ContainsKey(gd.ID))
                                        {
                                            List<Mdl_WallSeg> listWallSeg = new List<Mdl_WallSeg>();
                                            m_gdWalls.Add(gd.ID, listWallSeg);
                                        }
                                        m_gdWalls[gd.ID].Add(newWallSeg);

                                        try
                                        {
                                            m_CreateLoad.CreateWallLoad(dm, dFlr, newWallSeg);
                                        }
                                        catch { }


                                    }
                                }
                            }
                            // Only the first merged line that runs along a grid is used for it.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds one fixed rebar beam section for this storey when rebar lines exist. Every straight
        /// grid of the storey that lies within 50 of a rebar line, with its midpoint's foot inside
        /// that line, gets a segment using that section. A grid along several rebar lines gets one
        /// segment for each.
        /// </summary>
        private void CreateRebarBeam(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            if (rebarLine.Count == 0)
                return;

            //生成钢筋梁；
            Int32 gdCount = dm.m_Grid.Count;

            Mdl_BeamSect reBeam = new Mdl_BeamSect();
            reBeam.ID = Hi_CreateAxisSystem.GetNewID();
            reBeam.Kind = 1;
            reBeam.Mat = 10;
            reBeam.No = dm.m_BeamSect.Count + 1;
            reBeam.ShapeVal = "1,100,100,10," + reBeam.ID.ToString();
            dm.m_BeamSect.Add(reBeam);

            for (Int32 index = 0; index < gdCount; index++)
            {
                Mdl_Grid gd = dm.m_Grid[index];

                if (gd.StdFlrID != dFlr.ID)
                    continue;

                Mi_Curve gdCrv = GetGridCurve(dm, gd);

                if (gdCrv.IsArc)
                    continue;

                if (m_bMove)
                {
                    gdCrv = gdCrv.TranslateBy(new Mi_XYZ(m_MoveX, m_MoveY, 0));
                }

                gdCrv.AdjustTerminal(false);

                for (Int32 i = 0; i < rebarLine.Count; i++)
                {
                    Mi_Curve cv = rebarLine[i];
                    Mi_Curve gdCv = gdCrv.Copy();

                    Double relDis = 0.0;
                    Boolean bjud = cv.IsParallelTo(gdCv, Mi_Devi.ModelDefault(), ref relDis);

                    if (bjud)
                    {
                        // A rebar line has no thickness: a grid runs along it within the 50 mm the
                        // grids are merged by.
                        if (Math.Abs(relDis) > 50.0)
                            continue;

                        Double dist = 0.0;
                        Double rate = 0.0;
                        Mi_XYZ gdMidPt = gdCrv.PointAt(0.5);
                        cv.GetFoot(gdMidPt, ref dist, ref rate);

                        if (rate > 0 && rate < 1)
                        {
                            Mdl_BeamSeg newBeamSeg = new Mdl_BeamSeg();
                            newBeamSeg.ID = Hi_CreateAxisSystem.GetNewID();
                            newBeamSeg.No = dm.m_BeamSeg.Count + 1;
                            newBeamSeg.GridID = gd.ID;
                            newBeamSeg.SectID = reBeam.ID;
                            newBeamSeg.StdFlrID = dFlr.ID;

                            dm.m_BeamSeg.Add(newBeamSeg);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns openings, windows and doors in structural walls into wall holes. Each is placed on
        /// the first grid of this storey that runs along its host wall, within the wall's
        /// thickness, and whose span contains the hole's point. A hole is skipped if its size has
        /// no definition within 1 mm or if it would start before the grid's first end.
        /// </summary>
        public void CreateWallHole(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            if (!m_seList[4])
            {
                return;
            }

            List<Hi_StuOpHole> opList = new List<Hi_StuOpHole>();

            Double zVal = 0.0;
            foreach (Hi_RcOpening opening in rcOpening)
            {
                if (opening.Host != null)
                {
                    Hi_StuOpHole sto = new Hi_StuOpHole();

                    sto.rcHost = opening.Host;
                    // An opening's plan position is the midpoint of its two corner points, with Z
                    // set to 0. nHiddf is its bottom height above the base level's elevation.
                    sto.pt = (opening.PointLb + opening.PointRt) * 0.5;
                    sto.pt.SetZ(0);

                    sto.nWidth = (Int32)Math.Round(opening.Width);
                    sto.nHeight = (Int32)Math.Round(opening.Height);
                    sto.nHiddf = (Int32)Math.Round(opening.BtnOffset + opening.BaseConstraint.Elevation);
                    zVal = opening.BtnOffset;
                    opList.Add(sto);
                }
            }

            foreach (Hi_RcWindow window in rcWindows)
            {
                Hi_StuOpHole sto = new Hi_StuOpHole();

                sto.rcHost = window.Host;
                sto.pt = window.Point;

                // Matches are kept by family and name the family's width and height parameters.
                PiSection pics = m_piPara.ReturnMatchPara(window.Symbol.Family.family.Id.IntegerValue);
                if (pics != null)
                {
                    sto.nWidth = (Int32)Math.Round(Hi_TPara.GetParaValue<double>(window.Symbol.Symbol, pics.paraValue["洞口宽度"]) * 304.8);
                    sto.nHeight = (Int32)Math.Round(Hi_TPara.GetParaValue<double>(window.Symbol.Symbol, pics.paraValue["洞口高度"]) * 304.8);
                    sto.nHiddf = (Int32)Math.Round(window.BtnOffset + window.Host.BaseConstraint.Elevation);
                    zVal = window.BtnOffset;
                    opList.Add(sto);
                }


            }

            foreach (Hi_RcDoor door in rcDoors)
            {
                Hi_StuOpHole sto = new Hi_StuOpHole();

                sto.rcHost = door.Host;
                sto.pt = door.Point;

                // Matches are kept by family and name the family's width and height parameters.
                PiSection pics = m_piPara.ReturnMatchPara(door.Symbol.Family.family.Id.IntegerValue);
                if (pics != null)
                {
                    sto.nWidth = (Int32)Math.Round(Hi_TPara.GetParaValue<double>(door.Symbol.Symbol, pics.paraValue["洞口宽度"]) * 304.8);
                    sto.nHeight = (Int32)Math.Round(Hi_TPara.GetParaValue<double>(door.Symbol.Symbol, pics.paraValue["洞口高度"]) * 304.8);
                    sto.nHiddf = (Int32)Math.Round(door.BtnOffset + door.Host.BaseConstraint.Elevation);
                    zVal = door.BtnOffset;
                    opList.Add(sto);
                }


            }

            Int32 id = 1;
            foreach (Hi_StuOpHole sh in opList)
            {
                // Holes in non-structural walls are never placed.
                if (sh.rcHost.Structural == 0)
                    continue;

                Mdl_WallHoleDef holeDef = dm.m_WallHoleDef.Find(e => Math.Abs(e.B - sh.nWidth) < 1 && Math.Abs(e.H - sh.nHeight) < 1);

                if (holeDef == null)
                    continue;


                Int32 gdCount = dm.m_Grid.Count;

                for (Int32 index = 0; index < gdCount; index++)
                {
                    Mdl_Grid gd = dm.m_Grid[index];
                    if (gd.StdFlrID != dFlr.ID)
                        continue;

                    Mi_Curve gdCv = GetGridCurve(dm, gd);

                    if (m_bMove)
                    {
                        gdCv = gdCv.TranslateBy(new Mi_XYZ(m_MoveX, m_MoveY, 0));
                    }

                    // The host wall's curve is flattened and must match the grid in kind (arc or
                    // straight) and be parallel to it.
                    Mi_Curve wCv = sh.rcHost.Curve.Copy();
                    wCv.ZtoZore();

                    if (wCv.IsArc != gdCv.IsArc)
                        continue;

                    Boolean bJud = wCv.IsParallelTo(gdCv, Mi_Devi.ModelDefault());

                    if (!bJud)
                        continue;

                    Double dist = 0.0;
                    Double rate = 0.0;

                    Mi_XYZ foot = gdCv.GetFoot(sh.pt, ref dist, ref rate);

                    if (Math.Abs(dist) > sh.rcHost.Type.Thick)
                        continue;

                    if (rate < 0 || rate > 1)
                        continue;

                    Mdl_WallHole wh = new Mdl_WallHole();
                    wh.ID = Hi_CreateAxisSystem.GetNewID();
                    wh.SectID = holeDef.ID;
                    wh.No = id;
                    id++;
                    wh.StdFlrID = dFlr.ID;

                    // wHb is the host wall's top (base elevation plus height plus base offset
                    // minus top offset) minus the hole bottom. HDiff is the storey height minus
                    // that. For example, a 3300 storey with a wall from 0 to 3300 and a hole
                    // bottom at 900 gives 900.
                    Double wHb = (sh.rcHost.BaseConstraint.Elevation + sh.rcHost.Height + sh.rcHost.BaseOffset - sh.rcHost.TopOffset - sh.nHiddf);
                    wh.HDiff = (Single)(dFlr.Height - wHb);

                    if (m_dividByFloor)
                    {
                        // Each hole's own bottom (nHiddf, its offset over its wall's base level) and
                        // its wall's base offset, above the storey's bottom level.
                        wh.HDiff = (Single)(sh.nHiddf + sh.rcHost.BaseOffset - m_btnLev[dFlr.No - 1].Elevation);
                    }

                    wh.GridID = gd.ID;
                    // Ecc is the distance from the grid's first end to the hole centre, minus half
                    // the hole width. For example, a centre 1500 along with width 1000 gives 1000.
                    wh.Ecc = (Int32)Math.Round(foot.Distance2D(gdCv.EndPoint1) - sh.nWidth * 0.5);

                    if (wh.Ecc < 0)
                        continue;

                    dm.m_WallHole.Add(wh);
                    break;
                }
            }
        }
        /// <summary>
        /// 生成斜杆
        /// </summary>
        /// <param name="dm"></param>
        /// <param name="dFlr"></param>
        private void CreateBrace(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            if (!m_seList[2])
                return;

            if (dm.m_BraceSect.Count == 0)
                return;

            int id = 1;
            foreach (Hi_RcColumn brace in rcBraceC)
            {
                Mdl_BraceSect sec = dm.m_BraceSect.Find(e => e.Name == brace.Symbol.Name);

                Int32 xCount = dm.m_Joint.Count;

                Double minDist1 = 100000;
                Double minDist2 = 100000;

                Mdl_BraceSeg newBrace = new Mdl_BraceSeg();
                newBrace.ID = Hi_CreateAxisSystem.GetNewID();
                newBrace.No = id;
                id++;
                newBrace.Rotation = (float)Math.Round(brace.Rotate * Mi_Angle.RTA);
                newBrace.StdFlrID = dFlr.ID;
                newBrace.SectID = sec.ID;

                // The brace's sizes come from brbList and brhList at its number minus one, which
                // matches the order CreateGridSystem added curve columns and then framing braces.
                for (Int32 i = 0; i < xCount; i++)
                {
                    Mdl_Joint joint = dm.m_Joint[i];

                    if (joint.StdFlrID != dFlr.ID)
                        continue;

                    Mi_XYZ ptJ = new Mi_XYZ(joint.X, joint.Y, 0);

                    if (m_bMove)
                    {
                        ptJ = ptJ.Ecc(m_MoveX, m_MoveY, 0);
                    }
                    Int32 nIndex = newBrace.No - 1;
                    Double nMinband = brbList[nIndex] > brhList[nIndex] ? brbList[nIndex] : brhList[nIndex];

                    Double distStr = ptJ.Distance2D(brace.Curve.EndPoint1);
                    Double distEd = ptJ.Distance2D(brace.Curve.EndPoint2);

                    if (distStr < nMinband)
                    {
                        // Finding a joint farther than the best end-1 match so far skips the rest
                        // of that joint, including its end-2 check.
                        if (minDist1 < distStr)
                            continue;
                        newBrace.Jt1ID = joint.ID;
                        newBrace.HDiff1 = (Int32)Math.Round((brace.BaseLevel.Elevation + brace.BaseOffset - m_btnLev[dFlr.No - 1].Elevation));
                        // An end height equal to the storey height, within 1, is stored as 1.
                        if (Math.Abs(newBrace.HDiff1 - dFlr.Height) < 1)
                        {
                            newBrace.HDiff1 = 1;
                        }
                        minDist1 = distStr;
                    }

                    if (distEd < nMinband)
                    {
                        if (minDist2 < distEd)
                            continue;
                        newBrace.Jt2ID = joint.ID;
                        newBrace.HDiff2 = (Int32)Math.Round((brace.TopLevel.Elevation + brace.TopOffset - m_btnLev[dFlr.No - 1].Elevation));
                        if (Math.Abs(newBrace.HDiff2 - dFlr.Height) < 1)
                        {
                            newBrace.HDiff2 = 1;
                        }

                        minDist2 = distEd;
                    }

                    // The search stops early once both ends sit within 1 of a joint.
                    if (Math.Abs(minDist1) < 1 && Math.Abs(minDist2) < 1)
                    {
                        break;
                    }
                }

                // Both nearest distances must have changed from their starting value, meaning each
                // end found a joint.
                if (Math.Abs(minDist1 - 100000) > 1 && Math.Abs(minDist2 - 100000) > 1)
                    dm.m_BraceSeg.Add(newBrace);
            }

            foreach (Hi_RcFraming brace in rcBraceB)
            {
                if (!brace.IsBrace)
                    continue;

                Mdl_BraceSect sec = dm.m_BraceSect.Find(e => e.Name == brace.Symbol.Name);

                Int32 xCount = dm.m_Joint.Count;

                Double minDist1 = 100000;
                Double minDist2 = 100000;

                Mdl_BraceSeg newBrace = new Mdl_BraceSeg();
                newBrace.ID = Hi_CreateAxisSystem.GetNewID();
                newBrace.No = id;
                id++;
                newBrace.Rotation = (float)Math.Round(brace.Rotation * Mi_Angle.RTA);
                newBrace.StdFlrID = dFlr.ID;
                newBrace.SectID = sec.ID;

                for (Int32 i = 0; i < xCount; i++)
                {
                    Mdl_Joint joint = dm.m_Joint[i];
                    if (joint.StdFlrID != dFlr.ID)
                        continue;

                    Mi_XYZ ptJ = new Mi_XYZ(joint.X, joint.Y, 0);

                    if (m_bMove)
                    {
                        ptJ = ptJ.Ecc(m_MoveX, m_MoveY, 0);
                    }

                    Int32 nIndex = newBrace.No - 1;

                    Double nMinband = brbList[nIndex] > brhList[nIndex] ? brbList[nIndex] : brhList[nIndex];

                    Double distStr = ptJ.Distance2D(brace.Curve.EndPoint1);
                    Double distEd = ptJ.Distance2D(brace.Curve.EndPoint2);

                    if (distStr < nMinband)
                    {
                        if (minDist1 < distStr)
                            continue;
                        newBrace.Jt1ID = joint.ID;
                        // Framing braces take their end heights from their curve's end Z rather
                        // than from level and offset.
                        newBrace.HDiff1 = (Int32)Math.Round(brace.Curve.EndPoint1.Z - m_btnLev[dFlr.No - 1].Elevation);
                        if (Math.Abs(newBrace.HDiff1 - dFlr.Height) < 1)
                        {
                            newBrace.HDiff1 = 1;
                        }
                        minDist1 = distStr;
                    }

                    if (distEd < nMinband)
                    {
                        if (minDist2 < distEd)
                            continue;
                        newBrace.Jt2ID = joint.ID;
                        newBrace.HDiff2 = (Int32)Math.Round((brace.Curve.EndPoint2.Z - m_btnLev[dFlr.No - 1].Elevation));
                        if (Math.Abs(newBrace.HDiff2 - dFlr.Height) < 1)
                        {
                            newBrace.HDiff2 = 1;
                        }
                        minDist2 = distEd;
                    }

                    if (Math.Abs(minDist1) < 1 && Math.Abs(minDist2) < 1)
                    {
                        break;
                    }
                }

                if (Math.Abs(minDist1 - 100000) > 1 && Math.Abs(minDist2 - 100000) > 1)
                    dm.m_BraceSeg.Add(newBrace);

            }
        }
        /// <summary>
        /// Turns framing symbols whose names contain the given marker into wall sections keyed by
        /// width. It then places each such beam on its grid as a wall segment, and adds a hole
        /// definition as long as the grid and as high as the storey minus the beam depth, plus a
        /// hole on that grid.
        /// </summary>
        private void CreateVkWallBeam(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            Hi_RcTravelElement rcTe = new Hi_RcTravelElement(m_Cmd.commandData);
            List<Hi_RcFamilySymbol> beamSyms = rcTe.ReturnExistStructFramingSymbol();

            //创建构件类型
            Int32 id = dm.m_WallSect.Count + 1;
            Int32 ac = 1;

            foreach (Hi_RcFamilySymbol syml in beamSyms)
            {
                if (syml.Name.Contains("连梁"))
                {
                    Mdl_WallSect newWallSec = new Mdl_WallSect();
                    newWallSec.ID = Hi_CreateAxisSystem.GetNewID();
                    newWallSec.No = id;
                    id++;
                    newWallSec.Mat = 6;
                    newWallSec.Kind = 1;
                    newWallSec.Name = syml.Name;
                    Int32 dH = 0;

                    GetBeamBandH(syml, ref newWallSec.B, ref dH);

                    // One wall section per width, as with the other wall sections.
                    Boolean bJud = dm.m_WallSect.Exists(e => e.B == newWallSec.B);
                    if (!bJud)
                    {
                        dm.m_WallSect.Add(newWallSec);
                    }
                }

            }

            Int32 gdCount = dm.m_Grid.Count;
            Int32 segId = dm.m_WallSeg.Count + 1;

            for (Int32 index = 0; index < gdCount; index++)
            {
                Mdl_Grid gd = dm.m_Grid[index];

                if (gd.StdFlrID != dFlr.ID)
                    continue;

                Mi_Curve gdCrs = GetGridCurve(dm, gd);

                if (m_bMove)
                {
                    gdCrs = gdCrs.TranslateBy(new Mi_XYZ(m_MoveX, m_MoveY, 0));
                }

                for (Int32 i = 0; i < cvRst.Count; i++)
                {
                    Mi_Curve cvRs = cvRst[i];

                    Mi_Curve gdCrs1 = gdCrs.Copy();

                    Double relDis = 0.0;
                    Boolean bJud = cvRs.IsParallelTo(gdCrs1, Mi_Devi.ModelDefault(), ref relDis);

                    if (bJud)
                    {
                        if (Math.Abs(relDis) > cvRstB[i])
                            continue;

                        Double dist = 0.0;
                        Double rate = 0.0;
                        Mi_XYZ foot = gdCrs.PointAt(0.5);
                        cvRs.GetFoot(foot, ref dist, ref rate);

                        if (rate > 0 && rate < 1)
                        {
                            List<Int32> neigh = bunchCv[i];

                            List<Int32> idList = new List<int>();
                            List<Double> indentyDist = new List<double>();

                            Int32 nIndex = -1;
                            Double dt = 10000.0;
                            Double tmpDist = 0;
                            Double tmpRate = 0;
                            Double nearDist = 0;

                            foreach (Int32 infi in neigh)
                            {
                                Mi_Curve cvBeam = bwList[infi];
                                cvBeam.GetFoot(foot, ref tmpDist, ref tmpRate);

                                var ndt = Math.Abs(tmpRate - 0.5);

                                // Bunch members whose span strictly contains the grid midpoint are
                                // kept, with their negated foot distances. If there are none, the
                                // member nearest mid-span is used.
                                if (tmpRate > 0 && tmpRate < 1)
                                {
                                    idList.Add(infi);
                                    indentyDist.Add(tmpDist * -1);
                                }

                                {
                                    if (dt > ndt)
                                    {
                                        dt = ndt;
                                        nIndex = infi;
                                        nearDist = tmpDist * -1;
                                    }
                                }
                            }

                            if (idList.Count == 0)
                            {
                                idList.Add(nIndex);
                                indentyDist.Add(nearDist);
                            }

                            for (Int32 k = 0; k < idList.Count; k++)
                            {
                                Int32 indI = idList[k];

                                if (indI < rcBeam.Count)
                                {
                                    Hi_RcFraming rF = rcBeam[indI];

                                    if (rF.Symbol.Name.Contains("连梁"))

                                    {
                                        Mi_Curve cvWall = rF.Curve.Copy();
                                        cvWall.ZtoZore();
                                        cvWall.AdjustTerminal(true);

                                        Int32 dBFmy = 0;
                                        Int32 dHFmy = 0;
                                        GetBeamBandH(rF.Symbol, ref dBFmy, ref dHFmy);

                                        Mdl_WallSect walSec = dm.m_WallSect.Find(e => e.B == dBFmy);

                                        if (walSec == null)
                                            continue;

                                        Mdl_WallSeg newWallSeg = new Mdl_WallSeg();
                                        newWallSeg.ID = Hi_CreateAxisSystem.GetNewID();
                                        newWallSeg.No = segId;
                                        segId++;
                                        newWallSeg.GridID = gd.ID;
                                        newWallSeg.SectID = walSec.ID;
                                        newWallSeg.StdFlrID = dFlr.ID;

                                        Int32 nHDiffB = 0;
                                        Double nBeg = dm.m_Joint.Find(e => e.ID == gd.Jt1ID).HDiff;
                                        Double nEnd = dm.m_Joint.Find(e => e.ID == gd.Jt2ID).HDiff;

                                        // Wall ends sit at the storey top, minus each end joint's
                                        // difference.
                                        newWallSeg.HDiff1 = (Int32)Math.Round(nHDiffB - nBeg);
                                        newWallSeg.HDiff2 = (Int32)Math.Round(nHDiffB - nEnd);
                                        newWallSeg.HDiffB = 0;

                                        if (bJud)
                                        {
                                            newWallSeg.Ecc = (Int32)Math.Round(indentyDist[k]);
                                        }
                                        else
                                        {
                                            newWallSeg.Ecc = 0;
                                        }

                                        if (rF.Curve.IsArc)
                                        {
                                            newWallSeg.Ecc *= -1;
                                        }

                                        if (Math.Abs(newWallSeg.Ecc) < 10)
                                        {
                                            newWallSeg.Ecc = 0;
                                        }

                                        dm.m_WallSeg.Add(newWallSeg);

                                        // Hole width is the grid length and hole height is storey
                                        // height plus the beam's offsets minus its depth. For
                                        // example, 3300 + 0 + 0 - 600 gives 2700.
                                        Int32 holeDs = (Int32)Math.Round(gdCrs.Length());
                                        Int32 holeHeight = (Int32)Math.Round(dFlr.Height + rF.EccZ + rF.ElevEnd0 - dHFmy);

                                        Mdl_WallHoleDef holeDef = dm.m_WallHoleDef.Find(e => Math.Abs(e.B - holeDs) < 1 && Math.Abs(e.H - holeHeight) < 1);

                                        if (holeDef == null)
                                        {
                                            holeDef = new Mdl_WallHoleDef();
                                            holeDef.ID = Hi_CreateAxisSystem.GetNewID();
                                            holeDef.No = id;
                                            id++;
                                            holeDef.B = holeDs;
                                            holeDef.H = holeHeight;
                                            dm.m_WallHoleDef.Add(holeDef);
                                        }

                                        Mdl_WallHole wh = new Mdl_WallHole();
                                        wh.ID = Hi_CreateAxisSystem.GetNewID();
                                        wh.SectID = holeDef.ID;
                                        wh.No = ac;
                                        ac++;
                                        wh.StdFlrID = dFlr.ID;
                                        wh.HDiff = 0;
                                        wh.GridID = gd.ID;
                                        wh.Ecc = 0;

                                        dm.m_WallHole.Add(wh);
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forms closed areas from this storey's grids and makes one slab per area. The slab takes
        /// its thickness and height from the Revit floor that contains the area's centre; an area
        /// with no floor becomes a slab marked as a hole. A stair found in the area sets the slab
        /// thickness to 0; otherwise a slab load is created.
        /// </summary>
        public void CreateSlab(Hi_DbModelData dm, Mdl_StdFlr dFlr)
        {
            if (!m_seList[5])
            {
                return;
            }

            List<Mi_Curve> lnList = new List<Mi_Curve>();
            List<Mdl_Grid> gdList = new List<Mdl_Grid>();

            // Grid lines are rebuilt from their joints as straight lines in the stored (shifted)
            // coordinates.
            foreach (Mdl_Grid gd in dm.m_Grid)
            {
                if (dFlr.ID == gd.StdFlrID)
                {
                    Mdl_Joint jt1 = dm.m_Joint.Find(e => e.ID == gd.Jt1ID);
                    Mdl_Joint jt2 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID);

                    Mdl_Axis axis = dm.m_Axis.Find(e => e.ID == gd.AxisID);

                    Mi_Line ml = new Mi_Line();
                    ml.EndPoint1 = new Mi_XYZ(jt1.X, jt1.Y, 0);
                    ml.EndPoint2 = new Mi_XYZ(jt2.X, jt2.Y, 0);

                    lnList.Add(ml);
                    gdList.Add(gd);
                }
            }

            List<Mi_Area> outLineList = new List<Mi_Area>();
            List<List<Int32>> mnLinkList = new List<List<int>>();

            // mnLinkList gives, for each closed area, the 1-based positions in lnList of its edge
            // grids, which is why md2 - 1 is used below.
            Mi_GeoFun.FormCloseAreaOutline(1, lnList, ref outLineList, ref mnLinkList);

            Int32 ad = 1;
            Int32 bd = 1;

            //计算楼板厚
            for (Int32 i = 0; i < mnLinkList.Count; i++)
            {
                List<Int32> mnLink = mnLinkList[i];
                Mi_Area cArea = outLineList[i];

                Mdl_Slab newSlab = new Mdl_Slab();
                newSlab.ID = Hi_CreateAxisSystem.GetNewID();
                newSlab.No = ad;
                ad++;
                newSlab.StdFlrID = dFlr.ID;
                newSlab.GridsID = "";

                List<Mdl_Grid> md = new List<Mdl_Grid>();
                foreach (Int32 md2 in mnLink)
                {
                    newSlab.GridsID += gdList[md2 - 1].ID.ToString() + ",";
                    md.Add(gdList[md2 - 1]);
                }

                newSlab.VertexX = "";
                newSlab.VertexY = "";
                newSlab.VertexZ = "";
                newSlab.xc = (float)(cArea.BaryCenter().X);
                newSlab.yc = (float)(cArea.BaryCenter().Y);
                newSlab.RoomIsHole = 0;
                newSlab.cc = 0;
                // 200 is the default thickness, used until a matched floor type supplies a value.
                newSlab.Thickness = 200;

                Boolean bInFloor = false;

                foreach (Hi_RcFloor rcFloor in this.rcFloor)
                {
                    // The centre is in shifted coordinates, so the offset is added back before
                    // testing it against the Revit floor outlines.
                    Mi_XYZ pt = new Mi_XYZ(newSlab.xc, newSlab.yc, 0);
                    if (m_bMove)
                    {
                        pt = pt.Ecc(m_MoveX, m_MoveY, 0);
                    }
                    List<Mi_Area> outLine = new List<Mi_Area>();
                    List<Mi_Area> hole = new List<Mi_Area>();
                    rcFloor.PlateInfo(ref outLine, ref hole);

                    if (outLine.Count == 0)
                        continue;

                    for (Int32 j = 0; j < outLine.Count; j++)
                    {
                        // A centre inside an opening of the floor is not in the floor.
                        if (!outLine[j].PtIn(pt, 50) || hole.Exists(e => e.PtIn(pt, 0))) continue;
                        bInFloor = true;

                        if (bInFloor)
                        {
                            //计算层高；
                            Double minH = 10000.0;

                            // For each edge grid, each end takes the highest beam end height on
                            // that grid plus the joint's difference, or the highest wall end
                            // height if the grid has no beams. minH is the lowest of these across
                            // all edges. For example, edges at -100/-100 and 0/0 give -100.
                            foreach (Mdl_Grid mdlGd in md)
                            {
                                Mdl_Joint jnt1 = dm.m_Joint.Find(e => e.ID == mdlGd.Jt1ID);
                                Mdl_Joint jnt2 = dm.m_Joint.Find(e => e.ID == mdlGd.Jt2ID);

                                //计算梁的高度
                                if (m_gdBeams.ContainsKey(mdlGd.ID))
                                {
                                    List<Mdl_BeamSeg> beLis = m_gdBeams[mdlGd.ID];
                                    Double minhbe1 = beLis[0].HDiff1 + jnt1.HDiff;
                                    Double minhbe2 = beLis[0].HDiff2 + jnt2.HDiff;

                                    for (Int32 k = 1; k < beLis.Count; k++)
                                    {
                                        Double minhbe1C = beLis[k].HDiff1 + jnt1.HDiff;
                                        minhbe1 = minhbe1 < minhbe1C ? minhbe1C : minhbe1;

                                        Double minhbe2C = beLis[k].HDiff2 + jnt2.HDiff;
                                        minhbe2 = minhbe2 < minhbe2C ? minhbe2C : minhbe2;
                                    }

                                    if (minhbe1 < minH)
                                    {
                                        minH = minhbe1;
                                    }

                                    if (minhbe2 < minH)
                                    {
                                        minH = minhbe2;
                                    }
                                }
                                else if (m_gdWalls.ContainsKey(mdlGd.ID))
                                {
                                    List<Mdl_WallSeg> waLis = m_gdWalls[mdlGd.ID];
                                    Double minhbe1 = waLis[0].HDiff1 + jnt1.HDiff;
                                    Double minhbe2 = waLis[0].HDiff2 + jnt2.HDiff;

                                    for (Int32 k = 1; k < waLis.Count; k++)
                                    {
                                        Double minhwa1C = waLis[k].HDiff1 + jnt1.HDiff;
                                        minhbe1 = minhbe1 < minhwa1C ? minhwa1C : minhbe1;

                                        Double minhwa2C = waLis[k].HDiff2 + jnt2.HDiff;
                                        minhbe2 = minhbe2 < minhwa2C ? minhwa2C : minhbe2;
                                    }

                                    if (minhbe1 < minH)
                                    {
                                        minH = minhbe1;
                                    }

                                    if (minhbe2 < minH)
                                    {
                                        minH = minhbe2;
                                    }
                                }
                            }

                            // An area with no beams or walls on its edges is measured from 0.
                            if (minH == 10000.0)
                                minH = 0;

                            Double rcFtZ = (Int32)Math.Round(rcFloor.EccZ);

                            // cc is minH minus the rounded floor offset. For example, a floor
                            // offset of 0 with minH -100 gives 100, and -100 with -100 gives 0.
                            // Inclined floors always get 0.
                            newSlab.cc = (Int32)Math.Round(rcFtZ - minH) * -1;

                            if (rcFloor.IsInclined)
                                newSlab.cc = 0;

                            PiSection pics = m_piPara.ReturnMatchPara(rcFloor.Type.floorType.Id.IntegerValue);

                            if (pics != null)
                            {
                                // Thickness comes from the matched floor type's thickness
                                // parameter, which also ends the search over the floor's outlines.
                                Double thk = Convert.ToDouble(pics.paraValue["厚度(mm)"]);
                                newSlab.Thickness = (Int32)Math.Round(thk);
                                break;
                            }
                        }
                    }

                    if (bInFloor)
                        break;
                }

                // An area outside every floor is added as a slab flagged as a hole, with one slab
                // hole. If a stair is placed in it, the hole is removed and the thickness set to
                // 0. Errors from stair or load creation are ignored.
                if (!bInFloor)
                {
                    newSlab.RoomIsHole = 1;
                    Mdl_SlabHole sh = new Mdl_SlabHole();
                    sh.ID = Hi_CreateAxisSystem.GetNewID();
                    sh.No = bd;
                    bd++;
                    sh.StdFlrID = dFlr.ID;
                    sh.SlabID = newSlab.ID;
                    sh.EccX = 0;
                    sh.EccY = 0;
                    sh.Rotation = 0f;
                    dm.m_SlabHole.Add(sh);

                    dm.m_Slab.Add(newSlab);
                    try
                    {
                        Boolean bJud = CreateStair(dm, rcStairs, dFlr.ID, newSlab, cArea);
                        if (bJud)
                        {
                            dm.m_SlabHole.Remove(sh);
                            dm.m_Slab[dm.m_Slab.Count - 1].Thickness = 0;
                        }
                        else
                        {
                            m_CreateLoad.CreateSlabLoad(dm, dFlr, newSlab, cArea);
                        }

                    }
                    catch { }
                }
                else
                {
                    // An area inside a floor gets the fixed load and edge defaults below before it
                    // is added.
                    newSlab.dead = 5.0f;
                    newSlab.live = 2.0f;
                    newSlab.TransWay = 0;
                    newSlab.Ang1 = 0.0f;
                    newSlab.Ang2 = 0.0f;
                    newSlab.nEdge = 0;
                    newSlab.EdgeSupport = "";
                    newSlab.EdgeSupport = "";
                    newSlab.Shape = 0;

                    dm.m_Slab.Add(newSlab);

                    try
                    {
                        Boolean bJud = CreateStair(dm, rcStairs, dFlr.ID, newSlab, cArea);
                        if (bJud)
                        {
                            dm.m_Slab[dm.m_Slab.Count - 1].Thickness = 0;
                        }
                        else
                        {
                            m_CreateLoad.CreateSlabLoad(dm, dFlr, newSlab, cArea);
                        }

                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Takes the first stair whose first run path has its centre inside the area, within 50,
        /// and whose type name contains one of the two markers. It builds that stair and returns
        /// true. Stairs matching neither marker are passed over, and false means no stair was
        /// placed.
        /// </summary>
        public Boolean CreateStair(Hi_DbModelData dm, List<Hi_RcStair> rcStairs, Int32 stdFlrID, Mdl_Slab dSlab, Mi_Area mArea)
        {
            foreach (Hi_RcStair hs in rcStairs)
            {
                CurveLoop loop = hs.GetFirstRunPath();

                List<Mi_Curve> crvList = new List<Mi_Curve>();

                foreach (Curve cl in loop)
                {
                    Mi_Curve cv = Hi_TGeo.TransCv(cl);
                    crvList.Add(cv);
                }


                Mi_Area arr = new Mi_Area(crvList);

                Mi_XYZ pt = arr.BaryCenter();

                if (!mArea.PtIn(pt, 50))
                    continue;

                if (hs.rvtStairsType.Name.Contains("直形楼梯"))
                {
                    Hi_ExtStairModel.CreateStraightStair(dm, arr, hs, stdFlrID, dSlab);
                    return true;
                }
                else if (hs.rvtStairsType.Name.Contains("ST"))
                {
                    Hi_ExtStairModel.CreateSTStair(dm, arr, hs, stdFlrID, dSlab);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the last four characters of the document path, the extension, with ".ydb". For
        /// example, "model.rvt" becomes "model.ydb". A path shorter than four characters, such as
        /// that of an unsaved document, makes Substring throw.
        /// </summary>
        public String GetFilePath()
        {
            String dbFile = m_Cmd.Doc.PathName.Substring(0, m_Cmd.Doc.PathName.Length - 4) + ".ydb";

            return dbFile;
        }

        /// <summary>
        /// Wraps every level of the document, in the order the helper returns them.
        /// </summary>
        public List<Hi_RcLevel> ReturnExistLevel()
        {
            List<Level> levList = Hi_TLevel.FindDocumnetLevel(m_Cmd.Doc);
            List<Hi_RcLevel> rcLevs = new List<Hi_RcLevel>();
            foreach (Level lev in levList)
            {
                Hi_RcLevel rcLev = new Hi_RcLevel(m_Cmd.commandData, lev);
                rcLevs.Add(rcLev);
            }
            return rcLevs;
        }

        /// <summary>
        /// Phase names in collection order. JudgePhase compares these positions with m_phaseIdx.
        /// </summary>
        public List<String> ReturnPhaseList()
        {
            List<Element> elems = m_Cmd.Doc.ErgodicElement<Phase>();

            List<String> phNames = elems.ConvertAll(e => e.Name);

            return phNames;
        }

        /// <summary>
        /// Writes the settings as "key = value," lines next to the document, replacing any earlier
        /// file. Booleans are written with ToString, and the list settings follow as three lines.
        /// </summary>
        public void SaveParaFile()
        {
            String filePara = m_Cmd.Doc.PathName.Substring(0, m_Cmd.Doc.PathName.Length - 4) + "_EmFlr.ini";
            if (File.Exists(filePara))
                File.Delete(filePara);

            StreamWriter sw = new StreamWriter(filePara);

            String m_txtSelect = "";
            for (Int32 i = 0; i < m_seList.Count; i++)
            {
                m_txtSelect += m_seList[i].ToString() + ",";
            }
            sw.WriteLine("构件选择 = " + m_txtSelect);
            sw.WriteLine("分层规则 = " + m_isByRefFlr + ",");
            sw.WriteLine("定位随轴网 = " + m_isFollowAxis + ",");
            sw.WriteLine("按层拆分 = " + m_dividByFloor + ",");
            sw.WriteLine("底标高 = " + m_baseEve + ",");

            // The shift is written with the invariant culture so the decimal separator is always a
            // point, whatever the machine's culture.
            sw.WriteLine("模型平移X = " + m_MoveX.ToString(CultureInfo.InvariantCulture) + ",");
            sw.WriteLine("模型平移Y = " + m_MoveY.ToString(CultureInfo.InvariantCulture) + ",");

            List<Int32> slList = null;
            String txtJ = "";
            // The three id lists, in order: selected levels, space levels and natural floors, each
            // value followed by a comma.
            for (Int32 j = 0; j < 3; j++)
            {
                switch (j)
                {
                    case 0:
                        slList = m_slList;
                        txtJ = "选中标高 = ";
                        break;
                    case 1:
                        slList = m_spaceList;
                        txtJ = "选中空间层 = ";
                        break;
                    case 2:
                        slList = m_ntrFlr;
                        txtJ = "自然层信息 = ";
                        break;
                }

                for (Int32 i = 0; i < slList.Count; i++)
                {
                    txtJ += slList[i].ToString() + ",";
                }
                sw.WriteLine(txtJ);
            }
            sw.Close();
        }
        /// <summary>
        /// Reads back the file SaveParaFile writes, if it exists. Spaces are removed and each line
        /// goes to the first key it contains. Keys that are absent leave the current values
        /// unchanged.
        /// </summary>
        public void ReadParaFile()
        {
            String filePara = m_Cmd.Doc.PathName.Substring(0, m_Cmd.Doc.PathName.Length - 4) + "_EmFlr.ini";

            if (!File.Exists(filePara))
                return;

            StreamReader sr = new StreamReader(filePara);

            String val = "";
            while (!sr.EndOfStream)
            {
                val = sr.ReadLine();

                val = val.Replace(" ", "");
                if (val.Contains("构件选择"))
                {
                    List<Boolean> m_seList = Hi_TString.ResolveString<Boolean>(val);
                    for (Int32 i = 0; i < m_seList.Count; i++)
                    {
                        // Values overwrite m_seList by position. A saved line with more values
                        // than the list holds throws.
                        this.m_seList[i] = m_seList[i];
                    }
                }
                else if (val.Contains("定位随轴网"))
                {
                    m_isFollowAxis = Hi_TString.ResolveString<Boolean>(val)[0];
                }
                else if (val.Contains("分层规则"))
                {
                    m_isByRefFlr = Hi_TString.ResolveString<Boolean>(val)[0];
                }
                else if (val.Contains("模型平移X"))
                {
                    m_MoveX = Hi_TString.ResolveString<Double>(val)[0];
                }
                else if (val.Contains("模型平移Y"))
                {
                    m_MoveY = Hi_TString.ResolveString<Double>(val)[0];
                }

                else if (val.Contains("按层拆分"))
                {
                    m_dividByFloor = Hi_TString.ResolveString<Boolean>(val)[0];
                }
                else if (val.Contains("底标高"))
                {
                    m_baseEve = Hi_TString.ResolveString<Int32>(val)[0];
                }
                else if (val.Contains("选中标高"))
                {
                    // The list settings are replaced whole by the parsed values.
                    m_slList = Hi_TString.ResolveString<Int32>(val);
                }
                else if (val.Contains("选中空间层"))
                {
                    m_spaceList = Hi_TString.ResolveString<Int32>(val);
                }
                else if (val.Contains("自然层信息"))
                {
                    m_ntrFlr = Hi_TString.ResolveString<Int32>(val);
                }
            }

            sr.Close();
        }

        /// <summary>
        /// Measures the point's offset from the column's reference point in the column's rotated
        /// frame. The point counts as inside when each offset is within half the section size plus
        /// 50. For example, with width 500, an offset of 290 is inside (limit 300) and 310 is
        /// outside.
        /// </summary>
        private Boolean PointInColumn(Hi_RcColumn col, Mi_XYZ pt, Double dB, Double dH)
        {
            Int32 minx = 0;
            Int32 miny = 0;

            Mi_XYZ colPt = ColPoint(col, dB);
            colPt.EccValue(pt, col.Rotate, ref minx, ref miny);

            if (Math.Abs(minx) > dB * 0.5 + 50 || Math.Abs(miny) > dH * 0.5 + 50)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns bit flags for the point's position relative to the brace ends: 1 when it lies
        /// outside the end-1 box, 2 when outside the end-2 box. So 0 means it is near both ends and
        /// 3 means it is near neither. Each box is half the section size plus 50 on each axis.
        /// </summary>
        private Int32 PointInBrace(Int32 brIdx, Mi_XYZ pt, Double dB, Double dH)
        {
            Int32 dMx = 0;

            Int32 minx = 0;
            Int32 miny = 0;

            Mi_Curve curve = brList[brIdx];

            curve.EndPoint1.EccValue(pt, 0, ref minx, ref miny);
            if (Math.Abs(minx) > Math.Abs(dB * 0.5) + 50 || Math.Abs(miny) > Math.Abs(dH * 0.5) + 50)
            {
                dMx++;
            }

            curve.EndPoint2.EccValue(pt, 0, ref minx, ref miny);
            if (Math.Abs(minx) > Math.Abs(dB * 0.5) + 50 || Math.Abs(miny) > Math.Abs(dH * 0.5) + 50)
            {
                dMx += 2;
            }

            return dMx;
        }

        /// <summary>
        /// Rebuilds a grid's curve in plan from its joints. A negative first joint on its axis
        /// marks an arc, whose third point is the joint with that number's absolute value.
        /// </summary>
        private Mi_Curve GetGridCurve(Hi_DbModelData dm, Mdl_Grid gd)
        {
            Mi_Curve curve = null;

            {

                Mdl_Joint jt1 = dm.m_Joint.Find(e => e.ID == gd.Jt1ID);
                Mdl_Joint jt2 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID);

                Mi_XYZ pt1 = new Mi_XYZ(jt1.X, jt1.Y, 0);
                Mi_XYZ pt2 = new Mi_XYZ(jt2.X, jt2.Y, 0);

                Mdl_Axis axis = dm.m_Axis.Find(e => e.ID == gd.AxisID);

                if (axis.Jt1ID < 0)
                {
                    Mdl_Joint toJt = dm.m_Joint.Find(e => e.ID == Math.Abs(axis.Jt1ID));

                    Mi_XYZ ptJ = new Mi_XYZ(toJt.X, toJt.Y, 0);

                    curve = new Mi_Arc(pt1, pt2, ptJ);
                }
                else
                {
                    curve = new Mi_Line(pt1, pt2);
                }

            };

            return curve;
        }

        /// <summary>
        /// For families whose name carries the L-shape marker, the point moves along the rotated X
        /// direction by half of (width - b1), with b1 converted from feet to mm. For example, width
        /// 600 and b1 400 give a shift of 100. A b1 within 1 leaves the point unchanged.
        /// </summary>
        private Mi_XYZ ColPoint(Hi_RcColumn col, Double dB)
        {
            Mi_XYZ pt = col.Point.Copy();

            if (col.Symbol.Family.Name.Contains("L形"))
            {
                Double nb = Hi_TPara.GetParaValue<Double>(col.Symbol.Symbol, "b1") * 304.8;
                if (Math.Abs(nb) > 1)
                {
                    pt = pt.Ecc((dB - nb) * 0.5, 0, col.Rotate);
                }
            }
            return pt;
        }

        /// <summary>
        /// Returns the section width and height rounded to whole millimetres. The family must have
        /// a match, because the lookup result is used without a check.
        /// </summary>
        private void GetBeamBandH(Hi_RcFamilySymbol beSymbol, ref Int32 nB, ref Int32 nH)
        {
            Int32 nFid = beSymbol.Family.family.Id.IntegerValue;
            PiSection pics = m_piPara.ReturnMatchPara(nFid);

            Double nBand = 0;
            Double nHigh = 0;

            pics.GetSectionBandH(beSymbol.Symbol, ref nBand, ref nHigh);

            nB = Convert.ToInt32(Math.Round(nBand));
            nH = Convert.ToInt32(Math.Round(nHigh));
        }

        /// <summary>
        /// Reuses any existing joint within 50 in 3D, treating HDiff as Z; otherwise it adds a new
        /// space joint (storey -1) with rounded coordinates. It checks against all joints, which
        /// are only space joints because this runs before any storey grid exists.
        /// </summary>
        public Int32 AddSpaceJoint(Hi_DbModelData dm, Mi_XYZ pt)
        {
            foreach (Mdl_Joint joint in dm.m_Joint)
            {
                Mi_XYZ jir = new Mi_XYZ((Double)joint.X, (Double)joint.Y, (Double)joint.HDiff);
                if (pt.Distance3D(jir) < 50)
                    return joint.ID;
            }

            //创建新节点;
            Mdl_Joint joit = new Mdl_Joint();

            joit.ID = Hi_CreateAxisSystem.GetNewID();

            joit.No = dm.m_Joint.Count + 1;
            joit.StdFlrID = -1;

            joit.X = (Single)Math.Round(pt.X);
            joit.Y = (Single)Math.Round(pt.Y);
            joit.HDiff = (Single)Math.Round(pt.Z);
            dm.m_Joint.Add(joit);

            return joit.ID;
        }
        /// <summary>
        /// Keeps an element when its creation phase index is at most m_phaseIdx and its demolition
        /// index is greater. For example, with phases [A, B] and m_phaseIdx 1, an element created
        /// in A with no demolition passes, and one demolished in B fails (1 is not greater than 1).
        /// With the default of -1, only elements whose creation phase is unset or not in the list
        /// pass.
        /// </summary>
        public Boolean JudgePhase(Element elem, List<String> phaseList)
        {
            Int32 idxS = -1;
            Int32 idxD = 1000;

            List<Parameter> phS = elem.GetParameters("创建的阶段").ToList();
            List<Parameter> phD = elem.GetParameters("拆除的阶段").ToList();

            if (phS.Count > 0)
            {
                ElementId phe = phS[0].AsElementId();
                if (phe.IntegerValue != -1)
                {
                    // A phase name missing from the list gives index -1 for creation. For
                    // demolition, a missing name keeps the starting value of 1000.
                    String tex = m_Cmd.Doc.GetElement(phe).Name;

                    Int32 index = phaseList.IndexOf(tex);

                    idxS = index;
                }
            }
            if (phD.Count > 0)
            {
                ElementId phe = phD[0].AsElementId();
                if (phe.IntegerValue != -1)
                {
                    String tex = m_Cmd.Doc.GetElement(phe).Name;

                    Int32 index = phaseList.IndexOf(tex);

                    if (index != -1)
                        idxD = index;
                }
            }

            if (idxS <= m_phaseIdx && idxD > m_phaseIdx)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads the active location's east-west and north-south values at the model origin, drops
        /// the elevation, and converts the point with the geometry helper.
        /// </summary>
        public Mi_XYZ BasePointCoord()
        {
            ProjectLocation ploc = m_Cmd.Doc.ActiveProjectLocation;//获取激活的位置，也可获取其他位置           
            XYZ xYZ = new XYZ(0, 0, 0);
            ProjectPosition pp = ploc.get_ProjectPosition(xYZ);// 项目文件中的绝对坐标
            XYZ ooo = new XYZ(pp.EastWest, pp.NorthSouth, 0);

            Mi_XYZ ptm = Hi_TGeo.TransPt(ooo);
            return ptm;
        }

        /// <summary>
        /// Holds one wall hole before it is placed: its host wall, its plan position, its width and
        /// height in millimetres, and its bottom height above its wall's base level elevation.
        /// </summary>
        public struct Hi_StuOpHole
        {
            public Hi_RcWall rcHost;
            public Mi_XYZ pt;
            public Int32 nWidth;
            public Int32 nHeight;
            public Int32 nHiddf;
        }
    }
}
