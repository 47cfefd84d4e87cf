/*
 * Turns the structural elements of the open Revit document into a floor-by-floor model database
 * and writes it to a .ydb file beside the project, while the user's floor and element choices are
 * kept in a companion _EmFlr.ini file. CreateModel drives a run: CreateFlrDB turns the selected
 * elevations in m_flrList into floors, and CreateSectionDB builds section and hole-size tables
 * from families that have matched parameters. CreateSpaceFlrInfo then adds the members above an
 * optional space level, and each regular floor is handled by DividByFlr followed by CreateFlrInfo.
 * DividByFlr fills the shared rc* lists with the elements whose representative elevation falls in
 * the floor, and the Create* methods match those elements to the grids of that floor's standard
 * floor. Columns run before beams and walls because they record in inColumn and sizeColumn the
 * grids that lie inside or touch column footprints. Beams and walls run before slabs, which read
 * m_gdBeams and m_gdWalls to set slab heights.
 */
using Autodesk.Revit.DB;
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RevitModel
{
    /// <summary>
    /// m_Cmd is not declared here, so it comes from Hi_BdrTmEntity; it supplies the document and
    /// the command data that every element query uses.
    /// </summary>
    public class Hi_OpereExtModel : Hi_BdrTmEntity
    {
        /// <summary>
        /// Parameter-matching table, read once in the constructor; ReturnMatchPara returns null for
        /// an element ID with no match, and the section builders skip such families.
        /// </summary>
        Hi_PiParameter m_piPara;
        public Hi_CreateNorratroModel m_createYm;
        /// <summary>
        /// Element switches by index: 0 snaps beam and wall lines to axes in CreateAxis, 1 beams, 2
        /// columns, 3 braces, 4 walls, 5 wall holes, 6 slabs and 7 stairs. The code reads indexes
        /// up to 7, so a list loaded from file must keep eight entries.
        /// </summary>
        public List<bool> m_selElem = new List<bool>() { false, true, true, true, true, true, true, true };
        public bool m_bIsMerge = true;
        /// <summary>
        /// Distance tolerance in the same length units as element coordinates; it governs axis
        /// snapping, curve merging and end matching, and it is also the shortest plan length a
        /// merged axis curve may have.
        /// </summary>
        public double m_mergeDis = 500;
        /// <summary>
        /// Candidate elevations; only entries with bIsSel bound floors, and CreateFlrDB reads them
        /// in list order, so they must be stored in ascending elevation.
        /// </summary>
        public List<Hi_StuOpEm> m_flrList = new List<Hi_StuOpEm>();

        /// <summary>
        /// Grid ID to the beam segments placed on that grid, including ones held back from dm as
        /// duplicates; CreateSlab reads it to find edge support heights. Nothing here clears it
        /// between floors or runs, and it is keyed by grid IDs.
        /// </summary>
        Dictionary<int, List<Mdl_BeamSeg>> m_gdBeams = new Dictionary<int, List<Mdl_BeamSeg>>();
        /// <summary>
        /// Grid ID to wall segments on that grid, used the same way as m_gdBeams by CreateSlab.
        /// </summary>
        Dictionary<int, List<Mdl_WallSeg>> m_gdWalls = new Dictionary<int, List<Mdl_WallSeg>>();
        /// <summary>
        /// The rc lists hold the current floor's elements; DividByFlr clears and refills them
        /// before CreateFlrInfo reads them.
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
        /// Read by CreateVkWallBeam; DividByFlr neither clears nor fills this list.
        /// </summary>
        public List<Hi_RcFraming> rcVkWaBeam = new List<Hi_RcFraming>();

        /// <summary>
        /// Grids whose two joints both lie inside a column footprint. CreateBeam and CreateWall
        /// skip them as ordinary grids and later fill one with a member connected end to end,
        /// removing the entry once it is filled.
        /// </summary>
        List<Mdl_Grid> inColumn = new List<Mdl_Grid>();
        /// <summary>
        /// Grid ID to the mean of the column section width and depth, for grids with at least one
        /// end inside a column; the first column found wins, and CreateBeam shortens the required
        /// overlap on such grids by this size.
        /// </summary>
        Dictionary<int, double> sizeColumn = new Dictionary<int, double>();
        /// <summary>
        /// Rounded elevation of the first selected space entry; -10000 is the marker for no space
        /// level, and CreateFlrDB resets it to that marker at the start of every run.
        /// </summary>
        int m_SpaceLev = -10000;
        /// <summary>
        /// Match parameters are read here, before any section lookup can run, and the model helper
        /// receives this instance so that it can reach the same settings.
        /// </summary>
        public Hi_OpereExtModel(Hi_TCommandData commandData)
        {
            m_Cmd = commandData;
            m_piPara = new Hi_PiParameter(m_Cmd);
            m_piPara.ReadMatchPara();
            m_createYm = new Hi_CreateNorratroModel(this);
        }

        /// <summary>
        /// Wraps each level found by Hi_TLevel.FindDocumnetLevel in a Hi_RcLevel, keeping the order
        /// in which they were found.
        /// </summary>
        public List<Hi_RcLevel> ReturnExistLevel()
        {
            List<Level> rvtLevels = Hi_TLevel.FindDocumnetLevel(m_Cmd.Doc);
            List<Hi_RcLevel> rcLevels = new List<Hi_RcLevel>();
            foreach (Level lv in rvtLevels)
            {
                Hi_RcLevel rcl = new Hi_RcLevel(m_Cmd.commandData, lv);
                rcLevels.Add(rcl);
            }
            return rcLevels;
        }
        /// <summary>
        /// The level found by name is passed to Hi_RcLevel without a not-found check.
        /// </summary>
        public Hi_RcLevel ReturnRcLevelByName(string strName)
        {
            Level flr = Hi_TLevel.FindLevelByName(m_Cmd.Doc, strName);
            Hi_RcLevel rcLevel = new Hi_RcLevel(m_Cmd.commandData, flr);
            return rcLevel;
        }

        /// <summary>
        /// Drops the last four characters of the document path, so "Tower.rvt" gives "Tower". The
        /// document must have been saved with a four-character extension; an empty PathName makes
        /// Substring throw.
        /// </summary>
        public string GetProjectPath()
        {
            string pp = m_Cmd.Doc.PathName.Substring(0, m_Cmd.Doc.PathName.Length - 4);
            return pp;
        }
        /// <summary>
        /// Same stem with ".ydb" appended; this is the file CreateModel writes.
        /// </summary>
        public string GetFilePath()
        {
            string fp = m_Cmd.Doc.PathName.Substring(0, m_Cmd.Doc.PathName.Length - 4) + ".ydb";
            return fp;
        }
        /// <summary>
        /// Same stem with "_EmFlr.ini" appended, e.g. "Tower_EmFlr.ini"; SaveParaFile and
        /// ReadParaFile share this path.
        /// </summary>
        public string GetParaPath()
        {
            string pp = m_Cmd.Doc.PathName.Substring(0, m_Cmd.Doc.PathName.Length - 4) + "_EmFlr.ini";
            return pp;
        }
        /// <summary>
        /// Writes each setting as "key = value,value,...," with a trailing comma; ReadParaFile
        /// finds lines by these exact keys, so any key text changed here must be changed there too.
        /// </summary>
        public void SaveParaFile()
        {
            string parP = GetParaPath();
            if (System.IO.File.Exists(parP))
            {
                System.IO.File.Delete(parP);
            }
            // The old file is deleted and a new one written; StreamWriter's default UTF-8 encoding
            // keeps the Chinese keys readable for ReadParaFile.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(parP);
            string strLine = "";
            // Gives one entry per flag, e.g. "False,True,True,True,True,True,True,True," for the
            // defaults.
            for (int ik = 0; ik < m_selElem.Count; ik++)
            {
                strLine += m_selElem[ik].ToString() + ",";
            }
            sw.WriteLine("构件选择 = " + strLine);
            sw.WriteLine("是否归并 = " + m_bIsMerge + ",");
            sw.WriteLine("归并距离 = " + m_mergeDis + ",");
            // One line per floor entry in list order: selected flag, elevation, name, space flag,
            // e.g. "True,3300,Floor2,False,".
            for (int ik = 0; ik < m_flrList.Count; ik++)
            {
                Hi_StuOpEm ops = m_flrList[ik];
                string strM = "标高信息 = " + ops.bIsSel + "," + ops.dEve.ToString() + "," + ops.Name + "," +
                    ops.bIsSpace + ",";
                sw.WriteLine(strM);
            }
            sw.Close();
        }
        /// <summary>
        /// When the file is missing nothing changes, not even m_flrList. Otherwise the floor list
        /// is rebuilt from the file in its line order, and the other settings change only when
        /// their key lines are present.
        /// </summary>
        public void ReadParaFile()
        {
            string parP = GetParaPath();
            if (!System.IO.File.Exists(parP)) return;
            System.IO.StreamReader sr = new System.IO.StreamReader(parP);
            m_flrList.Clear();
            string strLine = "";
            while (!sr.EndOfStream)
            {
                // All spaces are removed from the whole line, so "key = a," becomes "key=a,", and
                // spaces inside floor names are lost as well.
                strLine = sr.ReadLine().Replace(" ", "");
                // Each line is tested against the keys in a fixed order and the continue
                // statements let it set only one setting.
                if (strLine.Contains("构件选择"))
                {
                    m_selElem = Hi_TString.ResolveString<bool>(strLine);
                    continue;
                }
                if (strLine.Contains("是否归并"))
                {
                    m_bIsMerge = Hi_TString.ResolveString<bool>(strLine)[0];
                    continue;
                }
                if (strLine.Contains("归并距离"))
                {
                    m_mergeDis = Hi_TString.ResolveString<double>(strLine)[0];
                    continue;
                }
                if (strLine.Contains("标高信息"))
                {
                    // Expects at least four values per floor line in the order SaveParaFile writes
                    // them; Convert throws on text that is not a valid boolean or number.
                    List<string> strp = Hi_TString.ResolveString<string>(strLine);
                    Hi_StuOpEm ops = new Hi_StuOpEm();
                    ops.bIsSel = System.Convert.ToBoolean(strp[0]);
                    // Elevations are rounded to whole units on load, so a saved 3300.4 comes back
                    // as 3300.
                    ops.dEve = Math.Round(System.Convert.ToDouble(strp[1]));
                    ops.Name = strp[2];
                    ops.bIsSpace = System.Convert.ToBoolean(strp[3]);
                    m_flrList.Add(ops);
                }
            }
            sr.Close();
        }
        public void CreateModel()
        {
            Hi_DbModelData dm = new Hi_DbModelData();
            // CreateFlrDB runs first because it sets m_SpaceLev, which CreateSpaceFlrInfo and the
            // floor loop read; sections come next because every later member lookup matches
            // sections by name or thickness.
            CreateFlrDB(dm);
            CreateSectionDB(dm);

            // The bar's total is the floor count: value 0 covers the space data and each floor
            // index ik reports ik + 1.
            Hi_TDlgProgressBar ppbar = new Hi_TDlgProgressBar();
            ppbar.SetTotal(dm.m_Floor.Count);
            ppbar.Show();
            ppbar.SetValue(0, "创建空间层数据");
            // Runs before any floor adds grids, because CreateSpaceFlrInfo pairs members with
            // grids by their position in dm.m_Grid starting from an empty list.
            CreateSpaceFlrInfo(dm);
            for (int ik = 0; ik < dm.m_Floor.Count; ik++)
            {
                ppbar.SetValue(ik + 1, "创建第" + (ik + 1).ToString() + "模型数据");
                Mdl_Floor dFlr = dm.m_Floor[ik];
                // The space floor carries StdFlrID -1 and is skipped here; its members were
                // already written by CreateSpaceFlrInfo.
                if (dFlr.StdFlrID != -1)
                {
                    // Floors whose top is above the space level are skipped; with the space level
                    // at 6600, a floor with base 6600 and height 3300 reaches 9900 and is left
                    // out, while one ending exactly at 6600 is kept.
                    if (m_SpaceLev != -10000 && dFlr.LevelB + dFlr.Height > m_SpaceLev)
                        continue;
                    // DividByFlr must run before CreateFlrInfo, since CreateFlrInfo reads only the
                    // rc lists that DividByFlr fills for this floor.
                    DividByFlr(dFlr);
                    CreateFlrInfo(dFlr, dm);
                }
            }
            ppbar.SetValue(dm.m_Floor.Count, "生成YJK模型文件");
            Hi_DbModelWtInfo dbw = new Hi_DbModelWtInfo();
            dbw.CreateDatabaseInfo(GetFilePath(), dm);
            ppbar.Close();
            ppbar.Dispose();
        }
        /// <summary>
        /// Replaces the project parameters with two fixed entries, IDs 1 and 4, which carry the
        /// same fixed value.
        /// </summary>
        public void CreatePrjPara(Hi_DbModelData dm)
        {
            dm.m_ProjectPara.Clear();

            Mdl_ProjectPara mpp = new Mdl_ProjectPara();
            mpp.ID = 1; mpp.ParaVal = "20120101";
            dm.m_ProjectPara.Add(mpp);

            Mdl_ProjectPara mpp1 = new Mdl_ProjectPara();
            mpp1.ID = 4; mpp1.ParaVal = "20120101";
            dm.m_ProjectPara.Add(mpp1);
        }
        /// <summary>
        /// Adds a standard floor, its parameter rows and a floor that points at it. For a space
        /// floor the standard floor gets ID -1 and the floor ID 0 instead of fresh IDs, so the
        /// floor's StdFlrID of -1 is the marker CreateModel tests.
        /// </summary>
        void InsertNewFloor(Hi_DbModelData dm, int nNo, int nHeight, int nLevB, string strName, bool bIsSpace = false)
        {
            Mdl_StdFlr msd = new Mdl_StdFlr();
            msd.ID = Hi_CreateAxisSystem.GetNewID();
            if (bIsSpace)
                msd.ID = -1;
            msd.No = nNo;
            msd.Height = nHeight;
            dm.m_StdFlr.Add(msd);

            // Twenty-four fixed values, each stored as one row whose nKind is its position 0 to
            // 23; reordering them changes which kind each value fills.
            float[] dfv = new float[] { 9999, 100, 200, 15,
                        250,250,250,2,2,50,
                        100,200,2,0,9999,
                        250,1,1,1,1,1,
                        235,5,2};
            for (int ip = 0; ip < dfv.Length; ip++)
            {
                Mdl_StdFlrPara mfp = new Mdl_StdFlrPara();
                mfp.nStdFlrID = msd.ID;
                mfp.nKind = ip;
                mfp.dParas = dfv[ip];
                dm.m_StdFlrPara.Add(mfp);
            }

            // The floor copies No and Height from its standard floor; LevelB is its base
            // elevation.
            Mdl_Floor mf = new Mdl_Floor();
            mf.ID = Hi_CreateAxisSystem.GetNewID();
            if (bIsSpace)
                mf.ID = 0;
            mf.No = nNo; mf.Name = strName;
            mf.StdFlrID = msd.ID;
            mf.LevelB = nLevB;
            mf.Height = msd.Height;
            dm.m_Floor.Add(mf);
        }
        public void CreateFlrDB(Hi_DbModelData dm)
        {
            m_SpaceLev = -10000;
            Hi_StuOpEm opPrv = null;
            // Consecutive selected entries bound a floor. With selected entries at 0, 3300 and
            // 6600 (space), and an unselected one at 4500, this yields Floor1 from 0 to 3300,
            // Floor2 from 3300 to 6600, then SpaceFloor. With no selected entries at all, no floor
            // is created.
            for (int ik = 0; ik < m_flrList.Count; ik++)
            {
                Hi_StuOpEm op = m_flrList[ik];
                if (op.bIsSel)
                {
                    // The first selected entry only becomes opPrv; it is the base of the first
                    // floor.
                    if (opPrv != null)
                    {
                        // Height is the elevation difference and the base is the lower entry, both
                        // rounded, so 3300.0 and 6600.0 give height 3300 and base 3300.
                        int nh = (int)Math.Round(op.dEve - opPrv.dEve);
                        int nlb = (int)Math.Round(opPrv.dEve);
                        string strName = "Floor" + (dm.m_Floor.Count + 1).ToString();
                        InsertNewFloor(dm, dm.m_Floor.Count + 1, nh, nlb, strName);
                    }
                    opPrv = op;
                    // The floor that reaches up to the space entry has already been added; the
                    // break makes every later entry ignored.
                    if (op.bIsSpace && m_SpaceLev == -10000)
                    {
                        m_SpaceLev = (int)Math.Round(op.dEve);
                        break;
                    }
                }
            }
            // SpaceFloor is appended last with height 0 and base 0.
            if (m_SpaceLev != -10000)
                InsertNewFloor(dm, dm.m_Floor.Count + 1, 0, 0, "SpaceFloor", true);
            // When the first selected entry is itself the space level, dm holds only the space
            // floor, so a default Floor1 with No 2, height 3300 and base 0 is added to give the
            // run a regular floor.
            if (dm.m_Floor.Count == 1 && dm.m_Floor[0].StdFlrID == -1)
                InsertNewFloor(dm, 2, 3300, 0, "Floor1");
        }
        /// <summary>
        /// Builds, on standard floor -1, the members whose mid elevation is above the space level,
        /// using absolute elevations. Each member becomes an axis and grid of its own, joints
        /// within 50 in 3D are shared, and then beam, column and brace segments are pointed at
        /// those grids.
        /// </summary>
        public void CreateSpaceFlrInfo(Hi_DbModelData dm)
        {
            if (m_SpaceLev == -10000)
                return;
            List<Hi_RcFraming> ListFraming = new List<Hi_RcFraming>();
            List<Hi_RcColumn> ListColumn = new List<Hi_RcColumn>();
            Hi_RcTravelElement rcTa = new Hi_RcTravelElement(m_Cmd.commandData);
            var rcFms = rcTa.ReturnStructFraming();
            foreach (Hi_RcFraming framing in rcFms)
            {
                // With beams switched off the loop leaves at once; braces belong to the column
                // list here and follow switch 2, not switch 3.
                if (!m_selElem[1])
                    break;

                // Mid elevation of the two ends, e.g. reference level 6600 with end offsets 0 and
                // -200 gives 6500; only values above m_SpaceLev + 1 are kept.
                double dlv = framing.RefLevel.Elevation + (framing.ElevEnd0 + framing.ElevEnd1) * 0.5;
                if (dlv <= m_SpaceLev + 1) continue;
                ListFraming.Add(framing);
            }
            var rcCos = rcTa.ReturnStructColumn();
            foreach (Hi_RcColumn col in rcCos)
            {
                if (!m_selElem[2])
                    break;

                // Mid height of a column from its base and top constraints plus offsets, filtered
                // against the same space-level threshold.
                double dlv = (col.BaseLevel.Elevation + col.BaseOffset +
                    col.TopLevel.Elevation + col.TopOffset) * 0.5;
                if (dlv <= m_SpaceLev + 1) continue;
                ListColumn.Add(col);
            }
            //创建轴线数据
            List<Mi_Line> lines = new List<Mi_Line>();
            // Lines are built framing first, then columns; the loops after the axis step walk the
            // same two lists in the same order and use nGridIndex to pair each member with its
            // grid, so both must skip the same members.
            foreach (Hi_RcFraming fm in ListFraming)
            {
                if (fm.Curve == null) continue;
                Mi_Curve cfm = fm.Curve.Copy();
                Mi_Line lfm = null;
                // Beam end Z comes from the level elevation plus the end offsets; for braces the
                // curve Z is moved from the level's ProjectElevation basis to its Elevation basis.
                if (fm.Instance.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Beam)
                {
                    cfm.EndPoint1.SetZ(fm.ElevEnd0 + fm.RefLevel.Elevation);
                    cfm.EndPoint2.SetZ(fm.ElevEnd1 + fm.RefLevel.Elevation);
                }
                else if (fm.Instance.StructuralType == Autodesk.Revit.DB.Structure.StructuralType.Brace)
                {
                    double dvalPt1 = cfm.EndPoint1.Z - fm.RefLevel.ProjectElevation + fm.RefLevel.Elevation;
                    double dvalPt2 = cfm.EndPoint2.Z - fm.RefLevel.ProjectElevation + fm.RefLevel.Elevation;
                    cfm.EndPoint1.SetZ(dvalPt1);
                    cfm.EndPoint2.SetZ(dvalPt2);
                }
                // A vertical eccentricity over 1 moves the curve along the instance's own Z
                // direction by EccZ.
                if (Math.Abs(fm.EccZ) > 1)
                {
                    Transform trsfm = fm.Instance.GetTransform();
                    var uzfm = trsfm.OfVector(new XYZ(0, 0, 1));
                    cfm = cfm.TranslateBy(new Mi_XYZ(uzfm.X, uzfm.Y, uzfm.Z) * fm.EccZ);
                }
                // Arcs are replaced by the straight chord between their ends, so every space axis
                // is a line.
                if (cfm.IsArc)
                    lfm = new Mi_Line(cfm.EndPoint1, cfm.EndPoint2);
                else
                    lfm = cfm as Mi_Line;

                // Extensions less cut-backs become fractions of the line length; a 6000 line with
                // StartExtension 300 and no cut-back gives dts 0.05.
                double dts = 0, dte = 0;
                dts = (fm.StartExtension - fm.StartCutBack) / lfm.Length();
                dte = (fm.EndExtension - fm.EndCutBack) / lfm.Length();
                // The ends are adjusted only when an extension exceeds 50 in size; cut-backs alone
                // never trigger it.
                if (Math.Abs(fm.StartExtension) > 50 ||
                    Math.Abs(fm.EndExtension) > 50)
                {
                    lfm = lfm.PartOf((dts * -1), dte + 1) as Mi_Line;
                    // End Z values are then moved by the same fractions of the new line's rise,
                    // keeping the slope along the extended parts.
                    double dlvs = lfm.EndPoint2.Z - lfm.EndPoint1.Z;
                    double dcts = lfm.EndPoint1.Z + dlvs * dts * -1;
                    double dcts1 = lfm.EndPoint2.Z + dlvs * dte;
                    lfm.EndPoint1.SetZ(dcts);
                    lfm.EndPoint2.SetZ(dcts1);
                }

                lines.Add(lfm);
            }
            // Point-based columns become vertical lines from base to top at their point;
            // curve-based ones keep their curve with base and top Z.
            foreach (Hi_RcColumn col in ListColumn)
            {
                Mi_Line lcol = null;
                double dvalt = col.BaseLevel.Elevation + col.BaseOffset;
                double dvalt1 = col.TopLevel.Elevation + col.TopOffset;
                if (col.Curve != null)
                {
                    lcol = col.Curve.Copy() as Mi_Line;
                    lcol.EndPoint1.SetZ(dvalt);
                    lcol.EndPoint2.SetZ(dvalt1);
                }
                if (col.Point != null)
                {
                    Mi_XYZ pCl = col.Point.Copy();
                    pCl.SetZ(dvalt);
                    Mi_XYZ pCl1 = col.Point.Copy();
                    pCl1.SetZ(dvalt1);
                    lcol = new Mi_Line(pCl, pCl1);
                }
                lines.Add(lcol);
            }

            // Every line gets an axis and a grid with the same No, both on standard floor -1 and
            // with joints shared through AddSpaceJoint.
            int nAxisNo = 1;
            foreach (Mi_Line line in lines)
            {
                Mdl_Axis ax = new Mdl_Axis();
                ax.ID = Hi_CreateAxisSystem.GetNewID();
                ax.No = nAxisNo;
                ax.StdFlrID = -1;
                ax.Name = "";
                ax.Jt1ID = AddSpaceJoint(dm, line.EndPoint1);
                ax.Jt2ID = AddSpaceJoint(dm, line.EndPoint2);
                dm.m_Axis.Add(ax);

                Mdl_Grid grd = new Mdl_Grid();
                grd.ID = Hi_CreateAxisSystem.GetNewID();
                grd.No = nAxisNo;
                grd.Jt1ID = ax.Jt1ID;
                grd.Jt2ID = ax.Jt2ID;
                grd.StdFlrID = -1;
                grd.AxisID = ax.ID;
                dm.m_Grid.Add(grd);
                nAxisNo++;
            }
            // nGridIndex walks dm.m_Grid in the order lines were added, and it advances even when
            // a member has no section so later members stay paired with their own grids.
            int nGridIndex = 0;
            int nBeamNo = 1;
            foreach (Hi_RcFraming fm in ListFraming)
            {
                if (fm.Curve == null) continue;
                Mdl_BeamSect bs = dm.m_BeamSect.Find(e => e.Name == fm.Symbol.Name);
                if (bs == null)
                {
                    nGridIndex++; continue;
                }
                Mdl_BeamSeg bm = new Mdl_BeamSeg();
                bm.ID = Hi_CreateAxisSystem.GetNewID();
                bm.StdFlrID = -1;
                bm.No = nBeamNo; nBeamNo++;
                bm.SectID = bs.ID;
                // Rotation is scaled by Mi_Angle.RTA and rounded to a whole value.
                bm.Rotation = (float)Math.Round(fm.Rotation * Mi_Angle.RTA);
                bm.GridID = dm.m_Grid[nGridIndex].ID;
                nGridIndex++;
                dm.m_BeamSeg.Add(bm);
            }
            // Column grids follow all framing grids, so nGridIndex continues from where the
            // framing loop stopped.
            int nColNo = 1, nBraceNo = 1;
            foreach (Hi_RcColumn col in ListColumn)
            {
                if (col.Point != null)
                {
                    Mdl_ColSect cs = dm.m_ColSect.Find(e => e.Name == col.Symbol.Name);
                    if (cs == null)
                    {
                        nGridIndex++; continue;
                    }
                    Mdl_ColSeg cg = new Mdl_ColSeg();
                    cg.ID = Hi_CreateAxisSystem.GetNewID();
                    cg.StdFlrID = -1;
                    cg.No = nColNo; nColNo++;
                    // The column stands on the grid's second joint, the top end of its vertical
                    // line, and HDiffB is its absolute base elevation because the space floor's
                    // base is 0.
                    cg.JtID = dm.m_Grid[nGridIndex].Jt2ID;
                    nGridIndex++;
                    cg.SectID = cs.ID;
                    cg.HDiffB = (int)Math.Round(col.BaseLevel.Elevation + col.BaseOffset);
                    cg.Rotation = (float)Math.Round(col.Rotate * Mi_Angle.RTA);
                    dm.m_ColSeg.Add(cg);
                }
                else if (col.Curve != null)
                {
                    Mdl_BraceSect brs = dm.m_BraceSect.Find(e => e.Name == col.Symbol.Name);
                    if (brs == null)
                    {
                        nGridIndex++; continue;
                    }
                    Mdl_BraceSeg bg = new Mdl_BraceSeg();
                    bg.ID = Hi_CreateAxisSystem.GetNewID();
                    bg.StdFlrID = -1;
                    bg.No = nBraceNo; nBraceNo++;
                    bg.SectID = brs.ID;
                    bg.Jt1ID = dm.m_Grid[nGridIndex].Jt1ID;
                    bg.Jt2ID = dm.m_Grid[nGridIndex].Jt2ID;
                    nGridIndex++;
                    // Brace end heights are absolute base and top elevations for the same reason.
                    bg.HDiff1 = (int)Math.Round(col.BaseLevel.Elevation + col.BaseOffset);
                    bg.HDiff2 = (int)Math.Round(col.TopLevel.Elevation + col.TopOffset);
                    bg.Rotation = (float)Math.Round(col.Rotate * Mi_Angle.RTA);
                    dm.m_BraceSeg.Add(bg);
                }
            }
        }
        /// <summary>
        /// Reuses any existing joint within 50 in 3D, reading HDiff as Z, e.g. a point at (1000,
        /// 2000, 3020) reuses a joint at (1000, 2000, 3000); otherwise it adds a joint with rounded
        /// coordinates, numbered after the existing ones.
        /// </summary>
        public int AddSpaceJoint(Hi_DbModelData dm, Mi_XYZ pt)
        {
            foreach (Mdl_Joint mj in dm.m_Joint)
            {
                Mi_XYZ ptj = new Mi_XYZ(mj.X, mj.Y, mj.HDiff);
                if (pt.Distance3D(ptj) < 50)
                {
                    return mj.ID;
                }
            }
            Mdl_Joint m = new Mdl_Joint();
            m.ID = Hi_CreateAxisSystem.GetNewID();
            m.No = dm.m_Joint.Count + 1;
            m.StdFlrID = -1;
            m.X = (float)Math.Round(pt.X);
            m.Y = (float)Math.Round(pt.Y);
            m.HDiff = (float)Math.Round(pt.Z);
            dm.m_Joint.Add(m);
            return m.ID;
        }

        /// <summary>
        /// Builds beam, column and brace sections from framing and column family types, wall
        /// sections from wall types, and hole-size definitions from openings, doors and windows.
        /// Only types whose family or type has matched parameters take part.
        /// </summary>
        public void CreateSectionDB(Hi_DbModelData dm)
        {
            Hi_RcTravelElement rcTe = new Hi_RcTravelElement(m_Cmd.commandData);
            int nNo = 1;
            List<Hi_RcFamilySymbol> beam_cols = null;
            // Passes 1 and 2 both read column symbols, so a matched column symbol yields both a
            // column section and a brace section under the same name, and CreateColumn picks
            // between them by the column's shape.
            for (int j = 0; j < 3; j++)
            {
                if (j == 0)
                    beam_cols = rcTe.ReturnExistStructFramingSymbol();
                else
                    beam_cols = rcTe.ReturnExistStructColumnSymbol();
                foreach (Hi_RcFamilySymbol fs in beam_cols)
                {
                    int dFmid = fs.Family.family.Id.IntegerValue;
                    PiSection piS = m_piPara.ReturnMatchPara(dFmid);
                    if (piS == null) continue;
                    Mdl_Section bsect = null;
                    if (j == 0)
                        bsect = new Mdl_BeamSect();
                    else if (j == 1)
                        bsect = new Mdl_ColSect();
                    else if (j == 2)
                        bsect = new Mdl_BraceSect();
                    bsect.ID = Hi_CreateAxisSystem.GetNewID();
                    bsect.No = nNo; nNo++;
                    bsect.Name = fs.Name;
                    // Kind is the size of the section type code, so a negative secType gives the
                    // same Kind as its positive counterpart.
                    bsect.Kind = Math.Abs(piS.secType);
                    string strMat = piS.GetParaName("材料类别");
                    bsect.Mat = Hi_TString.GetMaterialID(strMat);
                    List<string> liPara = piS.GetLenParaName();
                    // ShapeVal lists Kind, each length parameter, the material and the section ID,
                    // each followed by a comma, e.g. "1,300,600,<mat>,<id>," for a 300 by 600
                    // section.
                    bsect.ShapeVal = bsect.Kind.ToString() + ",";
                    for (int k = 0; k < liPara.Count; k++)
                    {
                        double dll = Hi_TPara.GetParaValue<double>(fs.Symbol, liPara[k]);
                        // Revit length parameters are in feet, so multiplying by 304.8 gives
                        // millimetres, kept to two decimals: 0.984252 ft becomes 300.
                        dll *= 304.8; dll = Math.Round(dll, 2);
                        bsect.ShapeVal += dll.ToString() + ",";
                    }
                    bsect.ShapeVal += bsect.Mat.ToString() + "," + bsect.ID.ToString() + ",";
                    if (j == 0)
                    {
                        Mdl_BeamSect mf = bsect as Mdl_BeamSect;
                        dm.m_BeamSect.Add(mf);
                    }
                    else if (j == 1)
                    {
                        Mdl_ColSect mf = bsect as Mdl_ColSect;
                        dm.m_ColSect.Add(mf);
                    }
                    else if (j == 2)
                    {
                        Mdl_BraceSect mf = bsect as Mdl_BraceSect;
                        dm.m_BraceSect.Add(mf);
                    }
                }
            }

            // One wall section per distinct thickness; the first type seen with a thickness names
            // it, and CreateWall later matches walls by thickness alone.
            List<Hi_RcWallType> rcWs = rcTe.ReturnExistWallType();
            nNo = 1;
            List<int> lstThi = new List<int>();
            foreach (var wa in rcWs)
            {
                int ndM = wa.wallType.Id.IntegerValue;
                PiSection piS = m_piPara.ReturnMatchPara(ndM);
                if (piS == null) continue;
                Mdl_WallSect msw = new Mdl_WallSect();
                msw.ID = Hi_CreateAxisSystem.GetNewID();
                msw.No = nNo; nNo++;
                string strMat = piS.GetParaName("材料类别");
                msw.Mat = Hi_TString.GetMaterialID(strMat);
                msw.Kind = 1;
                msw.Name = wa.Name;
                // The thickness parameter is read as text and must be a whole number, or Convert
                // throws.
                msw.B = System.Convert.ToInt32(piS.GetParaName("厚度(mm)"));
                // A second type with a thickness already used is dropped, yet nNo still advances,
                // so section numbers can skip values.
                if (!lstThi.Contains(msw.B))
                {
                    dm.m_WallSect.Add(msw);
                    lstThi.Add(msw.B);
                }
            }

            // nBs and nHs are parallel lists: the opening sizes from ReturnOpeningSymbol come
            // first, then each matched door and window size is appended.
            List<int> nBs = new List<int>();
            List<int> nHs = new List<int>();
            rcTe.ReturnOpeningSymbol(ref nBs, ref nHs);
            List<Hi_RcFamilySymbol> doors_wins = rcTe.ReturnExistDoorSymbol();
            doors_wins.AddRange(rcTe.ReturnExistWindowSymbol());
            foreach (Hi_RcFamilySymbol fs in doors_wins)
            {
                int dFmid = fs.Family.family.Id.IntegerValue;
                PiSection piS = m_piPara.ReturnMatchPara(dFmid);
                if (piS == null) continue;
                string strWidth = piS.GetParaName("洞口宽度");
                string strHeight = piS.GetParaName("洞口高度");
                // Door and window sizes are converted from feet and rounded to whole millimetres.
                int dWidth = (int)Math.Round(Hi_TPara.GetParaValue<double>(fs.Symbol, strWidth) * 304.8);
                nBs.Add(dWidth);
                double dHeigh = Math.Round(Hi_TPara.GetParaValue<double>(fs.Symbol, strHeight) * 304.8);
                nHs.Add((int)dHeigh);
            }
            nNo = 1;
            // Every width and height pair becomes a definition, duplicates included;
            // CreateWallHole takes the first definition that matches.
            for (int j = 0; j < nBs.Count; j++)
            {
                Mdl_WallHoleDef hd = new Mdl_WallHoleDef();
                hd.ID = Hi_CreateAxisSystem.GetNewID();
                hd.No = nNo; nNo++;
                hd.B = nBs[j];
                hd.H = nHs[j];
                dm.m_WallHoleDef.Add(hd);
            }
        }
        /// <summary>
        /// Fills the rc lists for one floor. An element belongs to the floor when its
        /// representative elevation is above base + 1 and at most top + 1; for base 3300 and height
        /// 3300 that is the range (3301, 6601], so a beam on the 6600 level belongs here and not to
        /// the floor above.
        /// </summary>
        public void DividByFlr(Mdl_Floor dFlr)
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
            Hi_RcTravelElement rcTa = new Hi_RcTravelElement(m_Cmd.commandData);
            int nTop = dFlr.LevelB + dFlr.Height;
            int nBot = dFlr.LevelB;

            //查找轴线
            rcAxis = rcTa.ReturnAxis();

            //查找梁
            var rcFms = rcTa.ReturnStructFraming();
            foreach (Hi_RcFraming framing in rcFms)
            {
                if (framing.Curve == null) continue;
                // Beams are placed by their reference level alone; end offsets are ignored.
                double dlv = framing.RefLevel.Elevation;
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcBeam.Add(framing);
            }
            //柱构件分配
            var rcCos = rcTa.ReturnStructColumn();
            foreach (Hi_RcColumn col in rcCos)
            {
                double dlv = (col.BaseLevel.Elevation + col.BaseOffset +
                    col.TopLevel.Elevation + col.TopOffset) * 0.5;
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcColumn.Add(col);
            }
            //墙
            var rcWas = rcTa.ReturnWall();
            foreach (Hi_RcWall wa in rcWas)
            {
                try
                {
                    // Non-structural walls are skipped, and any exception while reading a wall's
                    // elevation skips that wall through the empty catch.
                    if (wa.Structural == 0) continue;
                    double dlv = 0;
                    // Without a top level the wall's mid height uses base + offset + half its
                    // height; otherwise it is the mean of base and top elevations.
                    if (wa.HightType.rvtLevel == null)
                        dlv = wa.BaseConstraint.Elevation + wa.BaseOffset + wa.Height * 0.5;
                    else
                        dlv = (wa.HightType.Elevation + wa.TopOffset + wa.BaseConstraint.Elevation + wa.BaseOffset) * 0.5;
                    if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                    rcWall.Add(wa);
                }
                catch
                { }
            }
            //楼板
            var rcFrs = rcTa.ReturnFloor();
            foreach (Hi_RcFloor flr in rcFrs)
            {
                double dlv = flr.Level.Elevation;
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcFloor.Add(flr);
            }
            //开洞构件
            var rcObs = rcTa.ReturnOpening();
            foreach (Hi_RcOpening op in rcObs)
            {
                // Openings without a host wall are skipped; those with one use only the top-level
                // formula of the host.
                Hi_RcWall wa = op.Host;
                if (wa == null) continue;
                double dlv = (wa.HightType.Elevation + wa.TopOffset + wa.BaseConstraint.Elevation + wa.BaseOffset) * 0.5;
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcOpening.Add(op);
            }
            //分配窗户
            var rcWis = rcTa.ReturnWindow();
            foreach (Hi_RcWindow wi in rcWis)
            {
                // Windows use the same two formulas as walls, applied to the host wall.
                Hi_RcWall wa = wi.Host;
                double dlv = 0;
                if (wa.HightType.rvtLevel == null)
                    dlv = wa.BaseConstraint.Elevation + wa.BaseOffset + wa.Height * 0.5;
                else
                    dlv = (wa.HightType.Elevation + wa.TopOffset + wa.BaseConstraint.Elevation + wa.BaseOffset) * 0.5;
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcWindows.Add(wi);
            }
            //分配门
            var rcDrs = rcTa.ReturnDoor();
            foreach (Hi_RcDoor dr in rcDrs)
            {
                Hi_RcWall wa = dr.Host;
                double dlv = 0;
                // For doors, a failure in the top-level formula falls back to the
                // unconnected-height formula.
                try
                {
                    if (wa.HightType.rvtLevel == null)
                        dlv = wa.BaseConstraint.Elevation + wa.BaseOffset + wa.Height * 0.5;
                    else
                        dlv = (wa.HightType.Elevation + wa.TopOffset + wa.BaseConstraint.Elevation + wa.BaseOffset) * 0.5;
                }
                catch
                {
                    dlv = wa.BaseConstraint.Elevation + wa.BaseOffset + wa.Height * 0.5;
                }
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcDoors.Add(dr);
            }
            //楼梯
            var rcSts = rcTa.ReturnStair();
            foreach (Hi_RcStair st in rcSts)
            {
                // Stairs use the mean of height and BaseElevation as their representative
                // elevation.
                double dlv = (st.height + st.BaseElevation) * 0.5;
                if (dlv <= nBot + 1 || dlv > nTop + 1) continue;
                rcStairs.Add(st);
            }
        }
        /// <summary>
        /// Grid info is created first because every following step matches elements against the
        /// grids and joints of dFlr.StdFlrID. Holes follow walls, and slabs come last.
        /// </summary>
        public void CreateFlrInfo(Mdl_Floor dFlr, Hi_DbModelData dm)
        {
            m_createYm.CreateGridInfo(dm, dFlr, 1);
            CreateColumn(dm, dFlr);
            CreateBeam(dm, dFlr);//梁
            CreateWall(dm, dFlr);//墙
            CreateWallHole(dm, dFlr);//门窗洞
            CreateSlab(dm, dFlr);//楼板
        }
        /// <summary>
        /// Derives axes, grids and joints for one standard floor from beam and wall lines,
        /// optionally snapped to existing axes, then merged, joined at intersections, and completed
        /// with member end points and column points before Hi_CreateAxisSystem turns them into
        /// model data.
        /// </summary>
        public void CreateAxis(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            List<Mi_XYZ> xyzs = new List<Mi_XYZ>();
            foreach (Hi_RcColumn col in rcColumn)
            {
                if (col.Point != null)
                    xyzs.Add(col.Point);
                else if (col.Curve != null)
                {
                    xyzs.Add(col.Curve.EndPoint1);
                    xyzs.Add(col.Curve.EndPoint2);
                }
            }
            //轴线线条
            List<Mi_Curve> lines = new List<Mi_Curve>();
            foreach (Hi_RcAxis ax in rcAxis)
            {
                lines.Add(ax.Curve);
            }
            List<Mi_Curve> axWalPot = new List<Mi_Curve>();
            //梁、墙线条
            List<Mi_XYZ> periFbeam = new List<Mi_XYZ>();
            foreach (Hi_RcFraming frm in rcBeam)
            {
                if (!m_selElem[1])
                    break;
                axWalPot.Add(frm.Curve);
                periFbeam.Add(frm.Curve.EndPoint1);
                periFbeam.Add(frm.Curve.EndPoint2);
            }
            foreach (Hi_RcWall wa in rcWall)
            {
                if (!m_selElem[4])
                    break;
                axWalPot.Add(wa.Curve);
                periFbeam.Add(wa.Curve.EndPoint1);
                periFbeam.Add(wa.Curve.EndPoint2);
            }
            int nStdID = dFlr.StdFlrID;
            // Tolerance pair: m_mergeDis for distance and the sine of 5, scaled by Mi_Angle.ATR,
            // for angle.
            Mi_Devi devi = new Mi_Devi(m_mergeDis, Math.Sin(5 * Mi_Angle.ATR));

            List<Mi_Curve> linPts = new List<Mi_Curve>();
            foreach (Mi_Curve ax in axWalPot)
            {
                Mi_Curve axC = null;
                // With axis snapping on, each line moves onto the first parallel axis lying within
                // m_mergeDis; otherwise, or when none is close, a copy is kept unchanged.
                if (m_selElem[0])
                {
                    foreach (Mi_Curve ln in lines)
                    {
                        double dval = 0;
                        bool bPr = ax.IsParallelTo(ln, Mi_Devi.ModelDefault(), ref dval);
                        if (!bPr) continue;
                        if (Math.Abs(dval) > m_mergeDis)
                            continue;
                        axC = ax.OffsetBy(dval); break;
                    }
                }
                if (axC == null)
                {
                    axC = ax.Copy();
                }
                linPts.Add(axC);
            }

            List<Mi_Curve> cvRes = new List<Mi_Curve>();
            List<int> lCh = new List<int>();
            // Each unprocessed line, flattened to Z = 0, absorbs every other unprocessed line that
            // connects to it or runs parallel within m_mergeDis and overlaps it; absorbed indexes
            // go into lCh so they are not used again.
            for (int ik = 0; ik < linPts.Count; ik++)
            {
                if (lCh.Contains(ik))
                    continue;
                Mi_Curve pt = linPts[ik].Copy();
                pt.ZtoZore();
                int nCon = 0;
                // A pass that absorbs a line breaks out and starts again; the loop ends when every
                // index in a pass was either skipped or rejected, that is, when nCon equals the
                // line count.
                do
                {
                    nCon = 0;
                    for (int i1 = 0; i1 < linPts.Count; i1++)
                    {
                        if (lCh.Contains(i1))
                        {
                            nCon++; continue;
                        }
                        else if (i1 == ik)
                        {
                            nCon++; continue;
                        }
                        Mi_Curve pt1 = linPts[i1].Copy();
                        pt1.ZtoZore();
                        if (pt.Connect3D(pt1, devi, true))
                        {
                            lCh.Add(i1); break;
                        }
                        //同一跨
                        double dval1 = 0;
                        // For overlapping parallels the other line is first moved onto pt. With pt
                        // from 0 to 3000 and another line from 2800 to 6000, the foot of 2800
                        // falls inside pt and changes nothing, while 6000 lies at parameter 2, so
                        // pt's end moves to 6000.
                        bool bP = pt1.IsParallelTo(pt, Mi_Devi.ModelDefault(), ref dval1);
                        if (!bP || Math.Abs(dval1) > m_mergeDis)
                        {
                            nCon++; continue;
                        }
                        pt1 = pt1.OffsetBy(dval1);
                        bP = pt.IsOverlapTo(pt1, Mi_Devi.ModelDefault());
                        if (bP)
                        {
                            double dd1 = 0, dd2 = 0;
                            Mi_XYZ ft0 = pt.GetFoot(pt1.EndPoint1, ref dd1, ref dd2);
                            if (dd2 < 0) pt.EndPoint1 = ft0;
                            else if (dd2 > 1) pt.EndPoint2 = ft0;
                            Mi_XYZ ft1 = pt.GetFoot(pt1.EndPoint2, ref dd1, ref dd2);
                            if (dd2 < 0) pt.EndPoint1 = ft1;
                            else if (dd2 > 1) pt.EndPoint2 = ft1;
                            lCh.Add(i1); break;
                        }
                        nCon++;
                    }
                } while (nCon != linPts.Count);
                // Merged lines no longer than m_mergeDis in plan are dropped.
                double dle = pt.EndPoint1.Distance2D(pt.EndPoint2);
                if (dle > m_mergeDis)
                    cvRes.Add(pt);
                lCh.Add(ik);
            }
            List<Mi_Curve> cvRes1 = new List<Mi_Curve>();
            // Each line's ends are then moved onto a single intersection with a non-parallel line,
            // when that intersection lies within m_mergeDis of both lines and of the end, using
            // the points IntersectWithCurve returns.
            for (int ik = 0; ik < cvRes.Count; ik++)
            {
                Mi_Curve pt = cvRes[ik].Copy();
                for (int i1 = 0; i1 < cvRes.Count; i1++)
                {
                    if (i1 == ik)
                        continue;
                    Mi_Curve pt1 = cvRes[i1].Copy();
                    bool bp = pt.IsParallelTo(pt1, devi);
                    if (bp) continue;
                    Mi_XYZ ptjj = new Mi_XYZ();
                    Mi_XYZ ppdd = new Mi_XYZ();
                    int nrF = pt.IntersectWithCurve(pt1, devi, 0, ref ptjj, ref ppdd);
                    if (pt1.DistanceTo(ptjj) > m_mergeDis) continue;
                    if (pt.DistanceTo(ptjj) > m_mergeDis) continue;
                    if (nrF != 1) continue;
                    if (ptjj.Equal2D(pt.EndPoint1, m_mergeDis)) pt.EndPoint1 = ptjj;
                    else if (ptjj.Equal2D(pt.EndPoint2, m_mergeDis)) pt.EndPoint2 = ppdd;
                }
                cvRes1.Add(pt);
            }
            List<Mi_XYZ> gridPts = new List<Mi_XYZ>();
            Mi_GeoFun.DividGridByLnPt(ref gridPts, ref cvRes1, 50);
            // Beam and wall ends are snapped to the first line passing within m_mergeDis of them,
            // with a margin of m_mergeDis beyond either end. For a 6000 line the margin is 500 /
            // 6000 ≈ 0.083; an end at parameter 0.05 is 300 from the start, so the start point is
            // used, while one at 0.5 uses its foot.
            foreach (Mi_XYZ pt in periFbeam)
            {
                double dval = 0; double dval1 = 0;
                Mi_XYZ foot = null;
                bool bPcon = false;
                foreach (Mi_Curve pt1 in cvRes1)
                {
                    foot = pt1.GetFoot(pt, ref dval, ref dval1);
                    double dlenS = pt1.Length() * Math.Abs(dval1);
                    double dlenE = pt1.Length() * Math.Abs(1 - dval1);
                    double dtan = m_mergeDis / pt1.Length();
                    if (Math.Abs(dval) < m_mergeDis &&
                        dval1 > dtan * (-1) && dval1 < 1 + dtan)
                    {
                        if (dlenS < m_mergeDis)
                            gridPts.Add(pt1.EndPoint1);
                        else if (dlenE < m_mergeDis)
                            gridPts.Add(pt1.EndPoint2);
                        else gridPts.Add(foot);
                        bPcon = true; break;
                    }
                }
                if (!bPcon)
                    gridPts.Add(pt);
            }
            // Column points are added only when columns or braces are switched on, and only when
            // no grid point lies within m_mergeDis of them in plan.
            foreach (Mi_XYZ pt in xyzs)
            {
                if (!m_selElem[2] && !m_selElem[3])
                    break;
                bool bNear = false;
                foreach (Mi_XYZ ptg in gridPts)
                {
                    if (ptg.Distance2D(pt) < m_mergeDis)
                    {
                        bNear = true; break;
                    }
                }
                if (!bNear)
                    gridPts.Add(pt);
            }

            Hi_CreateAxisSystem ccaxs = new Hi_CreateAxisSystem(nStdID, m_mergeDis);
            ccaxs.AddCurves(cvRes1);
            ccaxs.AddPoints(gridPts);
            ccaxs.CreateAxisData();

            dm.m_Axis.AddRange(ccaxs.GetAxis());
            dm.m_Grid.AddRange(ccaxs.GetGrid());
            dm.m_Joint.AddRange(ccaxs.GetJoint());
        }
        /// <summary>
        /// Places column segments on joints inside each column's footprint and brace segments
        /// between joints near the brace ends, while recording, for every grid, whether it touches
        /// or lies within a column.
        /// </summary>
        public void CreateColumn(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            if (dm.m_ColSect.Count == 0) return;
            int nIdx = 1;
            foreach (Hi_RcColumn col in rcColumn)
            {
                Mdl_ColSect sc = dm.m_ColSect.Find(e => e.Name == col.Symbol.Name);
                if (sc != null)
                {
                    // Only the first joint of this standard floor inside the footprint, with a
                    // tolerance of 50, receives the column.
                    if (col.Point != null && m_selElem[2])
                    {
                        int ndCo = dm.m_Joint.Count;
                        Mi_Area areaF = new Mi_Area();
                        Mi_XYZ pcenF = new Mi_XYZ();
                        m_createYm.CalcColumnBoundingBox(m_piPara, col, ref areaF, ref pcenF);
                        for (int i = 0; i < ndCo; i++)
                        {
                            var nd = dm.m_Joint[i];
                            if (nd.StdFlrID == dFlr.StdFlrID)
                            {
                                Mi_XYZ pnd = new Mi_XYZ(nd.X, nd.Y, 0);
                                if (areaF.PtIn(pnd, 50))
                                {
                                    Mdl_ColSeg sg = new Mdl_ColSeg();
                                    sg.ID = Hi_CreateAxisSystem.GetNewID();
                                    sg.No = nIdx; nIdx++;
                                    sg.JtID = nd.ID;
                                    sg.Rotation = (float)Math.Round(col.Rotate * Mi_Angle.RTA);
                                    sg.StdFlrID = dFlr.StdFlrID;
                                    sg.HDiffB = (int)Math.Round(col.BaseLevel.Elevation + col.BaseOffset - dFlr.LevelB);
                                    sg.SectID = sc.ID;
                                    // When the column top differs from the floor top by more than
                                    // 1, the joint itself is moved: a top at 6400 under a floor
                                    // top of 6600 sets the joint's HDiff to -200, and beam and
                                    // wall heights on that joint are later measured from it.
                                    int nHeightAdj = (int)Math.Round(col.TopLevel.Elevation + col.TopOffset - dFlr.LevelB - dFlr.Height);
                                    if (Math.Abs(nHeightAdj) > 1)
                                    {
                                        dm.m_Joint[i].HDiff = nHeightAdj;
                                    }
                                    pcenF.EccValue(pnd, col.Rotate, ref sg.EccX, ref sg.EccY);

                                    dm.m_ColSeg.Add(sg);
                                    break;
                                }
                            }
                        }
                        // Every grid in dm is tested against the footprint, and a grid with one
                        // end inside records the column's size in sizeColumn.
                        int nGridCount = dm.m_Grid.Count;
                        for (int ic = 0; ic < nGridCount; ic++)
                        {
                            int Jd1ID = dm.m_Grid[ic].Jt1ID;
                            int Jd2ID = dm.m_Grid[ic].Jt2ID;
                            Mdl_Joint nd = dm.m_Joint.First(e => e.ID == Jd1ID);
                            Mdl_Joint nd2 = dm.m_Joint.First(e => e.ID == Jd2ID);
                            Mi_XYZ pnd = new Mi_XYZ(nd.X, nd.Y, 0);
                            Mi_XYZ pnd2 = new Mi_XYZ(nd2.X, nd2.Y, 0);
                            bool be = areaF.PtIn(pnd, 50);
                            bool be1 = areaF.PtIn(pnd2, 50);
                            if (be || be1)
                            {
                                PiSection piS = m_piPara.ReturnMatchPara(col.Symbol.Family.family.Id.IntegerValue);
                                double d4 = 0, d44 = 0;
                                piS.GetSectionBandH(col.Symbol.Symbol, ref d4, ref d44);
                                if (!sizeColumn.ContainsKey(dm.m_Grid[ic].ID))
                                {
                                    sizeColumn.Add(dm.m_Grid[ic].ID, (d4 + d44) * 0.5);
                                }
                            }
                            // A grid with both ends inside the footprint lies within the column
                            // and is added to inColumn.
                            if (be)
                            {
                                if (be1)
                                {
                                    inColumn.Add(dm.m_Grid[ic]);
                                }
                            }
                        }
                    }
                    // Braces are handled inside the same column-section check, so a brace needs a
                    // column section of the same name as well as a brace section.
                    Mdl_BraceSect bc = dm.m_BraceSect.Find(e => e.Name == col.Symbol.Name);
                    if (col.Curve != null && m_selElem[3])
                    {
                        int ndCo = dm.m_Joint.Count;
                        int nHv = 0;
                        Mdl_BraceSeg sg = new Mdl_BraceSeg();
                        sg.ID = Hi_CreateAxisSystem.GetNewID();
                        sg.No = nIdx; nIdx++;
                        sg.Rotation = (float)Math.Round(col.Rotate * Mi_Angle.RTA);
                        sg.StdFlrID = dFlr.StdFlrID;
                        sg.SectID = bc.ID;
                        for (int i = 0; i < ndCo; i++)
                        {
                            var nd = dm.m_Joint[i];
                            if (nd.StdFlrID == dFlr.StdFlrID)
                            {
                                Mi_XYZ pnd = new Mi_XYZ(nd.X, nd.Y, 0);
                                if (pnd.Distance2D(col.Curve.EndPoint1) < m_mergeDis)
                                {
                                    sg.Jt1ID = nd.ID;
                                    sg.HDiff1 = (int)Math.Round(col.BaseLevel.Elevation + col.BaseOffset - dFlr.LevelB);
                                    // An end height equal to the floor height, within 1, is stored
                                    // as 1.
                                    if (Math.Abs(sg.HDiff1 - dFlr.Height) < 1)
                                        sg.HDiff1 = 1;
                                    nHv++;
                                }
                                if (pnd.Distance2D(col.Curve.EndPoint2) < m_mergeDis)
                                {
                                    sg.Jt2ID = nd.ID;
                                    sg.HDiff2 = (int)Math.Round(col.TopLevel.Elevation + col.TopOffset - dFlr.LevelB);
                                    if (Math.Abs(sg.HDiff2 - dFlr.Height) < 1)
                                        sg.HDiff2 = 1;
                                    nHv++;
                                }
                                if (nHv == 2)
                                    break;
                            }
                        }
                        // The brace is kept only after two end matches are counted.
                        if (nHv == 2)
                            dm.m_BraceSeg.Add(sg);
                    }
                }
            }
        }
        /// <summary>
        /// Places beam segments on grids of this standard floor that run parallel to a beam within
        /// its section width and share enough length with it, setting end heights, eccentricity and
        /// duplicate suppression.
        /// </summary>
        public void CreateBeam(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            if (dm.m_BeamSect.Count == 0) return;
            if (!m_selElem[1]) return;
            int nIdx = 1;
            Mi_Devi devi = new Mi_Devi(m_mergeDis, Math.Sin(5 * Mi_Angle.ATR));
            foreach (Hi_RcFraming be in rcBeam)
            {
                Mdl_BeamSect bs = dm.m_BeamSect.Find(e => e.Name == be.Symbol.Name);
                if (bs == null) continue;

                // End heights are measured from the floor top: base 3300 with height 3300 and a
                // beam on the 6600 level with end offsets 0 and -300 gives nHi1 = 0 and nHi2 =
                // -300.
                int nHi1 = (int)Math.Round(be.ElevEnd0 + be.RefLevel.Elevation + be.EccZ - dFlr.LevelB - dFlr.Height);
                int nHi2 = (int)Math.Round(be.ElevEnd1 + be.RefLevel.Elevation + be.EccZ - dFlr.LevelB - dFlr.Height);
                Mi_Curve gd = be.Curve.Copy();
                gd.ZtoZore();
                // When AdjustTerminal returns false, the end heights swap and the width-based
                // offset sign is negated, so both stay tied to the ends of the adjusted curve.
                bool bYAlign = gd.AdjustTerminal(true);
                if (!bYAlign)
                {
                    int nt = nHi1;
                    nHi1 = nHi2; nHi2 = nt;
                }
                int nIsY = bYAlign ? 1 : -1;
                int dEccY = 0;
                // For YAlign 0 or 3 the offset comes from one of the widths that
                // ReturnFramingWidthByGeo reports; YAlign 1 and 2 add none.
                if (be.YAlign != 1 && be.YAlign != 2)
                {
                    List<double> dBandH = Hi_TGeo.ReturnFramingWidthByGeo(be.Instance);
                    if (be.YAlign == 0)
                        dEccY = (int)Math.Round(dBandH[1]) * nIsY;
                    else if (be.YAlign == 3)
                        dEccY = (int)Math.Round(dBandH[0]) * nIsY;
                }

                //查找轴线
                int nGridCount = dm.m_Grid.Count;
                // The section width ds is the tolerance for radius, centre and parallel offset
                // below; the beam's family must have matched parameters.
                PiSection piS = m_piPara.ReturnMatchPara(be.Symbol.Family.family.Id.IntegerValue);
                double ds = 0, dh = 0;
                piS.GetSectionBandH(be.Symbol.Symbol, ref ds, ref dh);
                for (int ic = 0; ic < nGridCount; ic++)
                {
                    Mdl_Grid gd2 = dm.m_Grid[ic];
                    if (gd2.StdFlrID != dFlr.StdFlrID) continue;
                    Mi_Curve ln = GetGridCurve(dm, gd2);
                    if (gd.IsArc != ln.IsArc) continue;
                    Mi_Curve lnT = ln.Copy();
                    double dvalp = 0;
                    // An arc grid is tested only when its radius is within ds of the beam's; when
                    // the centres are within ds too, the grid arc is moved onto the beam's centre
                    // and offset to the beam's radius.
                    if (lnT.IsArc)
                    {
                        Mi_Arc arc = lnT as Mi_Arc;
                        double drad = (gd as Mi_Arc).Radius;
                        if (Math.Abs(arc.Radius - drad) > ds) continue;
                        Mi_XYZ ptCent = (gd as Mi_Arc).EndPointC.Copy();
                        if (arc.EndPointC.Distance2D(ptCent) < ds)
                        {
                            Mi_XYZ pOff = ptCent - arc.EndPointC;
                            lnT = lnT.TranslateBy(pOff);
                            lnT = lnT.OffsetBy(arc.Radius - drad);
                        }
                    }
                    bool bP = lnT.IsParallelTo(gd, Mi_Devi.ModelDefault(), ref dvalp);
                    if (!bP || Math.Abs(dvalp) > ds) continue;

                    lnT = lnT.OffsetBy(dvalp);
                    Mi_XYZ foot0 = new Mi_XYZ(), foot1 = new Mi_XYZ();
                    // A beam lying on the grid, or a grid lying on the beam, is accepted at once;
                    // otherwise the shared length must reach dlen.
                    if (ln.PtOn(gd.EndPoint1, Mi_Devi.Default()) &&
                        ln.PtOn(gd.EndPoint2, Mi_Devi.Default()))
                        bP = true;
                    else if (gd.PtOn(ln.EndPoint1, Mi_Devi.Default()) &&
                        gd.PtOn(ln.EndPoint2, Mi_Devi.Default()))
                        bP = true;
                    else
                    {
                        bP = gd.IsOverlapTo(lnT, Mi_Devi.ModelDefault(), ref foot0, ref foot1);
                        // dlen is half the grid length, or half of it less the column size on
                        // grids touching a column: a 6000 grid at a 600 column needs an overlap of
                        // 2700.
                        double dlen = ln.Length() * 0.5;
                        if (sizeColumn.ContainsKey(gd2.ID))
                        {
                            dlen = (ln.Length() - sizeColumn[gd2.ID]) * 0.5;
                        }
                        if (foot0.Distance2D(foot1) < dlen)
                        {
                            bP = false; continue;
                        }
                    }
                    if (!bP) continue;

                    // Grids lying inside a column are never used directly; they are filled by the
                    // loop at the end of this method.
                    if (inColumn.Exists(e => e.ID == gd2.ID))
                        continue;
                    Mdl_BeamSeg bm = new Mdl_BeamSeg();
                    bm.ID = Hi_CreateAxisSystem.GetNewID();
                    bm.No = nIdx; nIdx++;
                    bm.GridID = gd2.ID;
                    bm.SectID = bs.ID;
                    bm.StdFlrID = dFlr.StdFlrID;

                    double dval4s = 0, dval4e = 0;
                    // The grid ends are located along the beam as parameters clamped to 0..1 and
                    // the beam heights are interpolated there, less each joint's HDiff. With nHi1
                    // = 0, nHi2 = -300, a grid from parameter 0.5 to 1 and joints at 0, this gives
                    // -150 and -300.
                    gd.PtOn(lnT.EndPoint1, devi, ref dval4s);
                    gd.PtOn(lnT.EndPoint2, devi, ref dval4e);
                    if (dval4s < 0) dval4s = 0; else if (dval4s > 1) dval4s = 1;
                    if (dval4e < 0) dval4e = 0; else if (dval4e > 1) dval4e = 1;
                    double yV1 = dm.m_Joint.Find(e => e.ID == gd2.Jt1ID).HDiff;
                    double yV2 = dm.m_Joint.Find(e => e.ID == gd2.Jt2ID).HDiff;
                    bm.HDiff1 = (int)Math.Round((nHi2 - nHi1) * dval4s + nHi1 - yV1);
                    bm.HDiff2 = (int)Math.Round((nHi2 - nHi1) * dval4e + nHi1 - yV2);
                    bm.Rotation = (float)Math.Round(be.Rotation * Mi_Angle.RTA);

                    double dyval = 0;
                    // Eccentricity is the plan offset from the grid plus the beam's own EccY and
                    // the width offset; it is negated on arcs and values under 10 become 0.
                    bP = ln.IsParallelTo(gd, devi, ref dyval);
                    if (bP)
                        bm.Ecc = (int)Math.Round(dyval + be.EccY + dEccY);
                    else
                        bm.Ecc = 0;
                    if (gd.IsArc)
                        bm.Ecc = bm.Ecc * -1;
                    if (Math.Abs(bm.Ecc) < 10)
                        bm.Ecc = 0;

                    bP = true;
                    // A beam whose summed end heights and eccentricity are each within 50 of one
                    // already on the grid is recorded in m_gdBeams but not written to dm; e.g.
                    // -160 and -290 against -150 and -300 both sum to -450.
                    if (!m_gdBeams.ContainsKey(gd2.ID))
                    {
                        List<Mdl_BeamSeg> bmlt = new List<Mdl_BeamSeg>();
                        m_gdBeams.Add(gd2.ID, bmlt);
                    }
                    else
                    {
                        List<Mdl_BeamSeg> bmlt = m_gdBeams[gd2.ID];
                        foreach (Mdl_BeamSeg bm1 in bmlt)
                        {
                            double dval = bm1.HDiff1 + bm1.HDiff2 - bm.HDiff1 - bm.HDiff2;
                            double dcc = bm.Ecc - bm1.Ecc;
                            if (Math.Abs(dval) < 50 && Math.Abs(dcc) < 50)
                            {
                                bP = false;
                            }
                        }
                    }
                    m_gdBeams[gd2.ID].Add(bm);
                    if (bP)
                        dm.m_BeamSeg.Add(bm);

                    // The first grid inside a column that joins this grid end to end gets a beam
                    // of the same section, with heights from nHi1 and nHi2 less its joint HDiff,
                    // and is then removed from inColumn so nothing else fills it.
                    for (int iGc = 0; iGc < inColumn.Count; iGc++)
                    {
                        Mdl_Grid inGird = inColumn[iGc];
                        if (gd2.Jt1ID == inGird.Jt2ID ||
                            gd2.Jt2ID == inGird.Jt1ID)
                        {
                            Mdl_BeamSeg bm1 = new Mdl_BeamSeg();
                            bm1.ID = Hi_CreateAxisSystem.GetNewID();
                            bm1.No = nIdx; nIdx++;
                            bm1.GridID = inGird.ID;
                            bm1.SectID = bs.ID;
                            bm1.StdFlrID = dFlr.StdFlrID;
                            double y1 = dm.m_Joint.Find(e => e.ID == inGird.Jt1ID).HDiff;
                            double y2 = dm.m_Joint.Find(e => e.ID == inGird.Jt2ID).HDiff;
                            bm1.HDiff1 = (int)Math.Round(-y1 + nHi1);
                            bm1.HDiff2 = (int)Math.Round(-y2 + nHi2);
                            bm1.Rotation = bm.Rotation;

                            dm.m_BeamSeg.Add(bm1);
                            if (!m_gdBeams.ContainsKey(gd2.ID))
                            {
                                List<Mdl_BeamSeg> bmlt = new List<Mdl_BeamSeg>();
                                m_gdBeams.Add(gd2.ID, bmlt);
                            }
                            m_gdBeams[gd2.ID].Add(bm);

                            inColumn.Remove(inGird);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places wall segments on grids that run parallel to a structural wall within its
        /// thickness and share at least half the grid length, with base and top heights relative to
        /// the floor.
        /// </summary>
        public void CreateWall(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            if (dm.m_WallSect.Count == 0) return;
            if (!m_selElem[4]) return;
            int nIdx = 1;
            Mi_Devi devi = new Mi_Devi(m_mergeDis, Math.Sin(5 * Mi_Angle.ATR));
            foreach (Hi_RcWall wa in rcWall)
            {
                // Walls are matched to sections by thickness, since CreateSectionDB keeps one
                // section per thickness.
                Mdl_WallSect ws = dm.m_WallSect.Find(e => e.B == wa.Type.Thick);
                if (ws == null) continue;
                int nGridCount = dm.m_Grid.Count;
                for (int ic = 0; ic < nGridCount; ic++)
                {
                    Mdl_Grid gd = dm.m_Grid[ic];
                    if (inColumn.Exists(e => e.ID == gd.ID))
                        continue;
                    if (gd.StdFlrID != dFlr.StdFlrID) continue;
                    Mi_Curve ln = GetGridCurve(dm, gd);
                    Mi_Curve lnT = wa.Curve.Copy();
                    lnT.ZtoZore();
                    if (lnT.IsArc != ln.IsArc) continue;
                    Mi_Curve lnT1 = ln.Copy();
                    double dvalp = 0;
                    if (lnT1.IsArc)
                    {
                        Mi_Arc arc = lnT1 as Mi_Arc;
                        double drad = (lnT as Mi_Arc).Radius;
                        if (Math.Abs(arc.Radius - drad) > wa.Type.Thick) continue;
                        Mi_XYZ ptCent = (lnT as Mi_Arc).EndPointC.Copy();
                        if (arc.EndPointC.Distance2D(ptCent) < wa.Type.Thick)
                        {
                            Mi_XYZ pOff = ptCent - arc.EndPointC;
                            lnT1 = lnT1.TranslateBy(pOff);
                            lnT1 = lnT1.OffsetBy(arc.Radius - drad);
                        }
                    }
                    bool bP = lnT1.IsParallelTo(lnT, Mi_Devi.ModelDefault(), ref dvalp);
                    if (!bP || Math.Abs(dvalp) > wa.Type.Thick) continue;

                    lnT1 = lnT1.OffsetBy(dvalp);
                    Mi_XYZ foot0 = new Mi_XYZ(), foot1 = new Mi_XYZ();
                    if (ln.PtOn(lnT.EndPoint1, Mi_Devi.Default()) &&
                        ln.PtOn(lnT.EndPoint2, Mi_Devi.Default()))
                        bP = true;
                    else if (lnT.PtOn(ln.EndPoint1, Mi_Devi.Default()) &&
                        lnT.PtOn(ln.EndPoint2, Mi_Devi.Default()))
                        bP = true;
                    else
                    {
                        bP = lnT.IsOverlapTo(lnT1, Mi_Devi.ModelDefault(), ref foot0, ref foot1);
                        if (foot0.Distance2D(foot1) < ln.Length() * 0.5)
                            bP = false;
                    }
                    if (!bP) continue;

                    Mdl_WallSeg bm = new Mdl_WallSeg();
                    bm.ID = Hi_CreateAxisSystem.GetNewID();
                    bm.No = nIdx; nIdx++;
                    bm.GridID = gd.ID;
                    bm.SectID = ws.ID;
                    bm.StdFlrID = dFlr.StdFlrID;

                    // HDiffB is the base above the floor base and nHt2 the top against the floor
                    // top: base 3300 and a top at 6500 under a floor top of 6600 give 0 and -100.
                    int nHt1 = (int)Math.Round(wa.BaseConstraint.Elevation + wa.BaseOffset - dFlr.LevelB);
                    int nHt2 = 0;
                    if (wa.HightType.rvtLevel != null)
                        nHt2 = (int)Math.Round(wa.HightType.Elevation + wa.TopOffset - dFlr.LevelB - dFlr.Height);
                    else
                        nHt2 = (int)Math.Round(wa.BaseConstraint.Elevation + wa.BaseOffset + wa.Height - dFlr.LevelB - dFlr.Height);
                    double yV1 = dm.m_Joint.Find(e => e.ID == gd.Jt1ID).HDiff;
                    double yV2 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID).HDiff;
                    bm.HDiffB = nHt1;
                    bm.HDiff1 = (int)Math.Round(nHt2 - yV1);
                    bm.HDiff2 = (int)Math.Round(nHt2 - yV2);
                    double dyval = 0;
                    bP = ln.IsParallelTo(lnT, devi, ref dyval);
                    if (bP)
                        bm.Ecc = (int)Math.Round(dyval);
                    else
                        bm.Ecc = 0;
                    if (lnT.IsArc)
                        bm.Ecc = bm.Ecc * -1;
                    if (Math.Abs(bm.Ecc) < 10)
                        bm.Ecc = 0;
                    // Unlike beams, every matching wall segment is written; there is no duplicate
                    // check.
                    dm.m_WallSeg.Add(bm);

                    if (!m_gdWalls.ContainsKey(gd.ID))
                    {
                        List<Mdl_WallSeg> bmlt = new List<Mdl_WallSeg>();
                        m_gdWalls.Add(gd.ID, bmlt);
                    }
                    m_gdWalls[gd.ID].Add(bm);

                    // A grid inside a column joining this grid end to end gets a wall segment with
                    // zero heights and is removed from inColumn.
                    for (int iGc = 0; iGc < inColumn.Count; iGc++)
                    {
                        Mdl_Grid inGird = inColumn[iGc];
                        if (gd.Jt1ID == inGird.Jt2ID ||
                            gd.Jt2ID == inGird.Jt1ID)
                        {
                            Mdl_WallSeg bm1 = new Mdl_WallSeg();
                            bm1.ID = Hi_CreateAxisSystem.GetNewID();
                            bm1.No = nIdx; nIdx++;
                            bm1.GridID = inGird.ID;
                            bm1.SectID = ws.ID;
                            bm1.StdFlrID = dFlr.StdFlrID;
                            bm1.HDiff1 = 0;
                            bm1.HDiff2 = 0;
                            bm1.HDiffB = 0;

                            dm.m_WallSeg.Add(bm1);
                            if (!m_gdWalls.ContainsKey(gd.ID))
                            {
                                List<Mdl_WallSeg> bmlt = new List<Mdl_WallSeg>();
                                m_gdWalls.Add(gd.ID, bmlt);
                            }

                            inColumn.Remove(inGird);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collects openings, windows and doors as hole records, then places each one on the first
        /// grid of this floor that overlaps its structural host wall and has a hole definition of
        /// equal size.
        /// </summary>
        public void CreateWallHole(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            if (!m_selElem[5]) return;
            List<Hi_StuOpHole> OpHoles = new List<Hi_StuOpHole>();
            foreach (Hi_RcOpening op in rcOpening)
            {
                if (op.Host == null) continue;
                Hi_StuOpHole sh = new Hi_StuOpHole();
                sh.rcHost = op.Host;
                // An opening's centre is the midpoint of its lower-left and upper-right points,
                // flattened to Z = 0.
                sh.pt = (op.PointLb + op.PointRt) * 0.5;
                sh.pt.SetZ(0);
                sh.nWidth = (int)Math.Round(op.Width);
                sh.nHeight = (int)Math.Round(op.Height);
                // Hole bottoms are measured from the floor base.
                sh.nHiddf = (int)Math.Round(op.BtnOffset + op.Host.BaseConstraint.Elevation - dFlr.LevelB);
                OpHoles.Add(sh);
            }
            foreach (Hi_RcWindow wi in rcWindows)
            {
                Hi_StuOpHole sh = new Hi_StuOpHole();
                sh.rcHost = wi.Host;
                sh.pt = wi.Point;
                // Windows and doors are looked up by their type's own element ID, and their sizes
                // are read as text from paraValue.
                PiSection piS = m_piPara.ReturnMatchPara(wi.Symbol.Symbol.Id.IntegerValue);
                if (piS == null) continue;
                sh.nWidth = System.Convert.ToInt32(piS.paraValue["洞口宽度"]);
                sh.nHeight = System.Convert.ToInt32(piS.paraValue["洞口高度"]);
                sh.nHiddf = (int)Math.Round(wi.BtnOffset + wi.Level.Elevation - dFlr.LevelB);
                OpHoles.Add(sh);
            }
            foreach (Hi_RcDoor dr in rcDoors)
            {
                Hi_StuOpHole sh = new Hi_StuOpHole();
                sh.rcHost = dr.Host;
                sh.pt = dr.Point;
                PiSection piS = m_piPara.ReturnMatchPara(dr.Symbol.Symbol.Id.IntegerValue);
                if (piS == null) continue;
                sh.nWidth = System.Convert.ToInt32(piS.paraValue["洞口宽度"]);
                sh.nHeight = System.Convert.ToInt32(piS.paraValue["洞口高度"]);
                sh.nHiddf = (int)Math.Round(dr.BtnOffset + dr.Level.Elevation - dFlr.LevelB);
                OpHoles.Add(sh);
            }
            Mi_Devi devi = new Mi_Devi(m_mergeDis, Math.Sin(5 * Mi_Angle.ATR));
            int nIdx = 1;
            foreach (Hi_StuOpHole sh in OpHoles)
            {
                if (sh.rcHost.Structural == 0) continue;
                // The size test is below 1 on whole numbers, so width and height must be equal;
                // among duplicates the first definition is used.
                List<Mdl_WallHoleDef> sides = dm.m_WallHoleDef.FindAll(e => (Math.Abs(e.B - sh.nWidth) < 1) &&
                     (Math.Abs(e.H - sh.nHeight) < 1));
                if (sides == null || sides.Count == 0) continue;
                Mdl_WallHoleDef side = sides[0];
                int nGridCount = dm.m_Grid.Count;
                for (int ic = 0; ic < nGridCount; ic++)
                {
                    Mdl_Grid gd = dm.m_Grid[ic];
                    if (gd.StdFlrID != dFlr.StdFlrID) continue;
                    Mi_Curve ln = GetGridCurve(dm, gd);
                    Mi_Curve ln1 = sh.rcHost.Curve.Copy();
                    ln1.ZtoZore();
                    if (ln1.IsArc != ln.IsArc) continue;
                    bool b4 = ln1.IsOverlapTo(ln, devi);
                    if (!b4) continue;
                    Mdl_WallHole wh = new Mdl_WallHole();
                    wh.ID = Hi_CreateAxisSystem.GetNewID();
                    wh.SectID = side.ID;
                    wh.No = nIdx; nIdx++;
                    wh.StdFlrID = dFlr.StdFlrID;
                    wh.HDiff = sh.nHiddf;
                    wh.GridID = gd.ID;
                    Mi_XYZ ptP = ln.GetFoot(sh.pt);
                    // Ecc is the hole's left edge measured from the grid start: a centre
                    // projecting 2500 from the start with width 900 gives 2050. A negative value
                    // skips this grid and the next is tried.
                    wh.Ecc = (int)Math.Round(ptP.Distance2D(ln.EndPoint1) - sh.nWidth * 0.5);
                    if (wh.Ecc < 0) continue;
                    dm.m_WallHole.Add(wh);
                    break;
                }
            }
        }
        /// <summary>
        /// Forms slabs from the closed areas bounded by this floor's grids. An area whose centroid
        /// lies in a Revit floor becomes a loaded slab, with its height offset taken from the
        /// supporting members; any other area becomes a slab marked as a hole. A stair found inside
        /// either sets its thickness to 0.
        /// </summary>
        public void CreateSlab(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            if (!m_selElem[6])
                return;
            List<Mi_Curve> li = new List<Mi_Curve>();
            List<Mdl_Grid> grds = new List<Mdl_Grid>();
            foreach (Mdl_Grid gd in dm.m_Grid)
            {
                if (dFlr.StdFlrID == gd.StdFlrID)
                {
                    Mdl_Joint nd = dm.m_Joint.Find(e => e.ID == gd.Jt1ID);
                    Mdl_Joint nd1 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID);
                    Mdl_Axis ax = dm.m_Axis.Find(e => e.ID == gd.AxisID);
                    // A negative Jt1ID on the axis marks an arc whose centre joint has ID |Jt1ID|,
                    // the same convention GetGridCurve reads.
                    if (ax.Jt1ID > 0)
                    {
                        Mi_Line ln = new Mi_Line();
                        ln.EndPoint1 = new Mi_XYZ(nd.X, nd.Y, 0);
                        ln.EndPoint2 = new Mi_XYZ(nd1.X, nd1.Y, 0);
                        li.Add(ln);
                    }
                    else
                    {
                        Mdl_Joint ndh = dm.m_Joint.Find(e => e.ID == Math.Abs(ax.Jt1ID));
                        Mi_Arc ln = new Mi_Arc();
                        ln.EndPoint1 = new Mi_XYZ(nd.X, nd.Y, 0);
                        ln.EndPoint2 = new Mi_XYZ(nd1.X, nd1.Y, 0);
                        ln.EndPointC = new Mi_XYZ(ndh.X, ndh.Y, 0);
                        li.Add(ln);
                    }
                    grds.Add(gd);
                }
            }
            List<Mi_Area> areas = new List<Mi_Area>();
            List<List<int>> lstAr = new List<List<int>>();
            // lstAr lists each area's bounding curves as 1-based positions in li, which matches
            // grds by position, hence val - 1.
            Mi_GeoFun.FormCloseAreaOutline(1, li, ref areas, ref lstAr);
            int nIdx = 1, nH = 1;
            for (int i = 0; i < lstAr.Count; i++)
            {
                List<int> down = lstAr[i];
                Mi_Area cuIn = areas[i];
                Mdl_Slab sg = new Mdl_Slab();
                sg.ID = Hi_CreateAxisSystem.GetNewID();
                sg.No = nIdx; nIdx++;

                sg.StdFlrID = dFlr.StdFlrID;
                sg.GridsID = "";
                List<Mdl_Grid> gds = new List<Mdl_Grid>();
                foreach (int val in down)
                {
                    sg.GridsID += grds[val - 1].ID.ToString() + ",";
                    gds.Add(grds[val - 1]);
                }

                sg.VertexX = ""; sg.VertexY = ""; sg.VertexZ = "";
                sg.xc = (float)cuIn.BaryCenter().X;
                sg.yc = (float)cuIn.BaryCenter().Y;
                sg.RoomIsHole = 0;
                sg.cc = 0;
                // Defaults are kept when no floor type with matched parameters covers the area.
                sg.Thickness = 200;

                bool bIn = false;
                foreach (Hi_RcFloor flr in rcFloor)
                {
                    Mi_XYZ ptFs = new Mi_XYZ(sg.xc, sg.yc, 0);
                    if (flr.BoundaryPlan().Count == 0) continue;
                    // Only the first plan boundary of each floor is tested, with a tolerance of
                    // 50.
                    if (!flr.BoundaryPlan()[0].PtIn(ptFs, 50)) continue;
                    bIn = true;
                    if (bIn)
                    {
                        // For each edge grid the highest member top is taken at each end (segment
                        // HDiff plus joint HDiff), and dmin is the lowest of these across the
                        // edges. Tops of 0, 0, -300 and 0 give -300; with no members on any edge
                        // it falls back to 0.
                        double dmin = 10000;
                        foreach (Mdl_Grid gd in gds)
                        {
                            Mdl_Joint mt = dm.m_Joint.Find(e => e.ID == gd.Jt1ID);
                            Mdl_Joint mt1 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID);
                            if (m_gdBeams.ContainsKey(gd.ID))
                            {
                                List<Mdl_BeamSeg> beams = m_gdBeams[gd.ID];
                                double dd1 = beams[0].HDiff1 + mt.HDiff;
                                double dd2 = beams[0].HDiff2 + mt1.HDiff;
                                for (int ig = 1; ig < beams.Count; ig++)
                                {
                                    double dd3 = beams[ig].HDiff1 + mt.HDiff;
                                    dd1 = dd1 < dd3 ? dd3 : dd1;
                                    double dd4 = beams[ig].HDiff2 + mt1.HDiff;
                                    dd2 = dd2 < dd4 ? dd4 : dd2;
                                }
                                if (dd1 < dmin)
                                    dmin = dd1;
                                if (dd2 < dmin)
                                    dmin = dd2;
                            }
                            if (m_gdWalls.ContainsKey(gd.ID))
                            {
                                List<Mdl_WallSeg> walls = m_gdWalls[gd.ID];
                                double dd1 = walls[0].HDiff1 + mt.HDiff;
                                double dd2 = walls[0].HDiff2 + mt1.HDiff;
                                for (int ig = 1; ig < walls.Count; ig++)
                                {
                                    double dd3 = walls[ig].HDiff1 + mt.HDiff;
                                    dd1 = dd1 < dd3 ? dd3 : dd1;
                                    double dd4 = walls[ig].HDiff2 + mt1.HDiff;
                                    dd2 = dd2 < dd4 ? dd4 : dd2;
                                }
                                if (dd1 < dmin)
                                    dmin = dd1;
                                if (dd2 < dmin)
                                    dmin = dd2;
                            }
                        }
                        if (dmin == 10000)
                            dmin = 0;
                        double dEle = Math.Round(flr.EccZ + flr.Level.Elevation);
                        // cc is the slab top's offset from the lowest support, negated: slab top
                        // 6500, dmin -300 and floor top 6600 give 6500 + 300 - 6600 = 200, so cc =
                        // -200. Inclined floors keep 0.
                        sg.cc = (int)Math.Round(dEle - dmin - dFlr.LevelB - dFlr.Height) * -1;
                        if (flr.IsInclined)
                            sg.cc = 0;
                        PiSection piS = m_piPara.ReturnMatchPara(flr.Type.floorType.Id.IntegerValue);
                        if (piS != null)
                        {
                            double d4 = Convert.ToDouble(piS.paraValue["厚度(mm)"]);
                            sg.Thickness = (int)Math.Round(d4);
                            // The loop stops at the first containing floor whose type has matched
                            // parameters; containing floors without them still set cc and let the
                            // loop go on.
                            break;
                        }
                    }
                }
                // An uncovered area is written as a slab flagged RoomIsHole with a matching
                // slab-hole record; a stair found inside removes the record and sets the last
                // slab's thickness to 0.
                if (bIn == false)
                {
                    sg.RoomIsHole = 1;

                    Mdl_SlabHole sph = new Mdl_SlabHole();
                    sph.ID = Hi_CreateAxisSystem.GetNewID();
                    sph.No = nH; nH++;
                    sph.StdFlrID = dFlr.StdFlrID;
                    sph.SlabID = sg.ID;
                    sph.EccX = 0;
                    sph.EccY = 0;
                    sph.Rotation = 0;
                    dm.m_SlabHole.Add(sph);

                    dm.m_Slab.Add(sg);

                    bool br = CreateStair(dm, rcStairs, dFlr, sg, cuIn);
                    if (br)
                    {
                        dm.m_SlabHole.Remove(sph);
                        dm.m_Slab[dm.m_Slab.Count - 1].Thickness = 0;
                    }
                }
                else
                {
                    // Covered slabs get fixed load and support values before being added.
                    sg.dead = 5;
                    sg.live = 2;
                    sg.TransWay = 0;
                    sg.Ang1 = 0;
                    sg.Ang2 = 0;
                    sg.nEdge = 0;
                    sg.EdgeSupport = "";
                    sg.EdgeSupport = "";
                    sg.Shape = 0;
                    dm.m_Slab.Add(sg);

                    bool br = CreateStair(dm, rcStairs, dFlr, sg, cuIn);
                    if (br)
                    {
                        dm.m_Slab[dm.m_Slab.Count - 1].Thickness = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Builds wall sections from framing types whose name contains 连梁, then turns each such
        /// beam in rcVkWaBeam into a wall segment on matching grids, with a hole below the beam
        /// that spans its length.
        /// </summary>
        public void CreateVkWallBeam(Hi_DbModelData dm, Mdl_Floor dFlr)
        {
            Mi_Devi devi = new Mi_Devi(m_mergeDis, Math.Sin(5 * Mi_Angle.ATR));
            Hi_RcTravelElement rcTe = new Hi_RcTravelElement(m_Cmd.commandData);
            List<Hi_RcFamilySymbol> rcBes = rcTe.ReturnExistStructFramingSymbol();
            // Section numbers continue after the existing wall sections, and new hole definitions
            // below take their numbers from the same counter.
            int nIdx = dm.m_WallSect.Count + 1;
            foreach (Hi_RcFamilySymbol fs in rcBes)
            {
                if (fs.Name.Contains("连梁"))
                {
                    Mdl_WallSect mv = new Mdl_WallSect();
                    mv.ID = Hi_CreateAxisSystem.GetNewID();
                    mv.No = nIdx; nIdx++;
                    mv.Mat = 6;
                    mv.Kind = 1;
                    mv.Name = fs.Name;
                    int nH = 0;
                    // The beam section width becomes the wall thickness, and a section is added
                    // only when no wall section has that thickness.
                    GetBeamBandH(fs, ref mv.B, ref nH);
                    bool bIn = dm.m_WallSect.Exists(e=>e.B == mv.B);
                    if (!bIn)
                        dm.m_WallSect.Add(mv);
                }
            }
            {
                int nWallBmIndex = dm.m_WallSeg.Count + 1;
                int nHoleIdx = 1;
                foreach (Hi_RcFraming be in rcVkWaBeam)
                {
                    if (be.Symbol.Name.Contains("连梁"))
                    {
                        int dBFmy = 0, dBFmyh = 0;
                        GetBeamBandH(be.Symbol, ref dBFmy, ref dBFmyh);
                        Mdl_WallSect bs = dm.m_WallSect.Find(e => (e.B == dBFmy));
                        if (bs == null) continue;

                        int nGridCount = dm.m_Grid.Count;
                        for (int ic = 0; ic < nGridCount; ic++)
                        {
                            Mdl_Grid gd = dm.m_Grid[ic];
                            if (inColumn.Exists(e => e.ID == gd.ID))
                                continue;
                            if (gd.StdFlrID != dFlr.StdFlrID) continue;
                            Mi_Curve ln = GetGridCurve(dm, gd);
                            Mi_Curve lnT = be.Curve.Copy();
                            lnT.ZtoZore();
                            if (lnT.IsArc != ln.IsArc) continue;
                            Mi_Curve lnT1 = ln.Copy();
                            double dvalp = 0;
                            if (lnT1.IsArc)
                            {
                                Mi_Arc arc = lnT1 as Mi_Arc;
                                double drad = (lnT as Mi_Arc).Radius;
                                if (Math.Abs(arc.Radius - drad) > bs.B) continue;
                                Mi_XYZ ptCent = (lnT as Mi_Arc).EndPointC.Copy();
                                if (arc.EndPointC.Distance2D(ptCent) < bs.B)
                                {
                                    Mi_XYZ pOff = ptCent - arc.EndPointC;
                                    lnT1 = lnT1.TranslateBy(pOff);
                                    lnT1 = lnT1.OffsetBy(arc.Radius - drad);
                                }
                            }
                            bool bP = lnT1.IsParallelTo(lnT, Mi_Devi.ModelDefault(), ref dvalp);
                            if (!bP || Math.Abs(dvalp) > bs.B) continue;

                            lnT1 = lnT1.OffsetBy(dvalp);
                            Mi_XYZ foot0 = new Mi_XYZ(), foot1 = new Mi_XYZ();
                            bP = lnT.IsOverlapTo(lnT1, Mi_Devi.ModelDefault(), ref foot0, ref foot1);
                            // A shared length of a fifth of the grid is enough here, against half
                            // for walls, and the beam is not limited to a single grid.
                            if (foot0.Distance2D(foot1) < ln.Length() * 0.2)
                            {
                                bP = false;
                            }
                            if (!bP) continue;

                            Mdl_WallSeg bm = new Mdl_WallSeg();
                            bm.ID = Hi_CreateAxisSystem.GetNewID();
                            bm.No = nWallBmIndex; nWallBmIndex++;
                            bm.GridID = gd.ID;
                            bm.SectID = bs.ID;
                            bm.StdFlrID = dFlr.StdFlrID;

                            // Both heights are 0, so each end's HDiff is the negated joint HDiff
                            // and the wall top sits at the floor top.
                            int nHt1 = 0;
                            int nHt2 = 0;
                            double yV1 = dm.m_Joint.Find(e => e.ID == gd.Jt1ID).HDiff;
                            double yV2 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID).HDiff;
                            bm.HDiffB = nHt1;
                            bm.HDiff1 = (int)Math.Round(nHt2 - yV1);
                            bm.HDiff2 = (int)Math.Round(nHt2 - yV2);
                            double dyval = 0;
                            bP = ln.IsParallelTo(lnT, devi, ref dyval);
                            if (bP)
                                bm.Ecc = (int)Math.Round(dyval);
                            else
                                bm.Ecc = 0;
                            if (lnT.IsArc)
                                bm.Ecc = bm.Ecc * -1;
                            if (Math.Abs(bm.Ecc) < 10)
                                bm.Ecc = 0;
                            dm.m_WallSeg.Add(bm);
                            if (!m_gdWalls.ContainsKey(gd.ID))
                            {
                                List<Mdl_WallSeg> bmlt = new List<Mdl_WallSeg>();
                                m_gdWalls.Add(gd.ID, bmlt);
                            }

                            int dBFmx = 0, dBFmxh = 0;
                            GetBeamBandH(be.Symbol, ref dBFmx, ref dBFmxh);
                            int holeB = (int)Math.Round(be.Curve.Length());
                            // Hole height is floor height plus the beam's end offset and EccZ less
                            // the beam depth: 3300 + 0 + 0 - 600 = 2700, with a width equal to the
                            // beam length.
                            int holeH = (int)Math.Round(dFlr.Height + be.EccZ + be.ElevEnd0 - dBFmxh);
                            List<Mdl_WallHoleDef> sides = dm.m_WallHoleDef.FindAll(e => (Math.Abs(e.B - holeB) < 1) &&
                                 (Math.Abs(e.H - holeH) < 1));
                            Mdl_WallHoleDef side = null;
                            if (sides == null || sides.Count == 0)
                            {
                                Mdl_WallHoleDef hd = new Mdl_WallHoleDef();
                                hd.ID = Hi_CreateAxisSystem.GetNewID();
                                hd.No = nIdx; nIdx++;
                                hd.B = holeB;
                                hd.H = holeH;
                                dm.m_WallHoleDef.Add(hd);
                                side = hd;
                            }
                            else
                                side = sides[0];

                            Mdl_WallHole wh = new Mdl_WallHole();
                            wh.ID = Hi_CreateAxisSystem.GetNewID();
                            wh.SectID = side.ID;
                            wh.No = nHoleIdx; nHoleIdx++;
                            wh.StdFlrID = dFlr.StdFlrID;
                            wh.HDiff = 0;
                            wh.GridID = gd.ID;
                            Mi_XYZ ptP = ln.GetFoot(lnT.PointAt(0.5));
                            wh.Ecc = (int)Math.Round(ptP.Distance2D(ln.EndPoint1) - holeB * 0.5);
                            // Ecc is the hole's start measured from the grid start; a beam centred
                            // 1000 from the start with a 2000 width gives 0, which is stored as 1.
                            if (wh.Ecc == 0)
                                wh.Ecc = 1;
                            dm.m_WallHole.Add(wh);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds a grid's plan curve from its joints: a line, or an arc through the centre joint
        /// |Jt1ID| when the axis's Jt1ID is negative.
        /// </summary>
        Mi_Curve GetGridCurve(Hi_DbModelData dm, Mdl_Grid gd)
        {
            Mi_Curve ret = null;
            Mdl_Joint nd = dm.m_Joint.Find(e => e.ID == gd.Jt1ID);
            Mdl_Joint nd1 = dm.m_Joint.Find(e => e.ID == gd.Jt2ID);
            Mi_XYZ p1 = new Mi_XYZ(nd.X, nd.Y, 0);
            Mi_XYZ p2 = new Mi_XYZ(nd1.X, nd1.Y, 0);
            Mdl_Axis ax = dm.m_Axis.Find(e => e.ID == gd.AxisID);
            if (ax.Jt1ID < 0)
            {
                Mdl_Joint ndh = dm.m_Joint.Find(e => e.ID == Math.Abs(ax.Jt1ID));
                Mi_XYZ pnt = new Mi_XYZ(ndh.X, ndh.Y, 0);
                ret = new Mi_Arc(p1, p2, pnt);
            }
            else
                ret = new Mi_Line(p1, p2);
            return ret;
        }
        /// <summary>
        /// Returns the section width and depth of a framing type, rounded to whole values; the
        /// type's family must have matched parameters.
        /// </summary>
        void GetBeamBandH(Hi_RcFamilySymbol beSymbol, ref int nB, ref int nH)
        {
            int dFmid = beSymbol.Family.family.Id.IntegerValue;
            PiSection piS = m_piPara.ReturnMatchPara(dFmid);
            double dBand = 0, dH = 0;
            piS.GetSectionBandH(beSymbol.Symbol, ref dBand, ref dH);
            nB = System.Convert.ToInt32(Math.Round(dBand));
            nH = System.Convert.ToInt32(Math.Round(dH));
        }

        /// <summary>
        /// Uses the first stair whose first run's centroid lies in the slab area within 50 and
        /// whose type name contains 直形楼梯 or ST, tested in that order, and reports whether a stair
        /// was created; other stairs in the area are skipped.
        /// </summary>
        public bool CreateStair(Hi_DbModelData dm, List<Hi_RcStair> rcStairs, Mdl_Floor dFlr, Mdl_Slab dSlab, Mi_Area mArea)
        {
            if (!m_selElem[7])
                return false;
            foreach (Hi_RcStair rcst in rcStairs)
            {
                CurveLoop cl = rcst.GetFirstRunPath();
                List<Mi_Curve> cvs = new List<Mi_Curve>();
                foreach (Autodesk.Revit.DB.Curve cv in cl)
                {
                    Mi_Curve mcv = Hi_TGeo.TransCv(cv);
                    cvs.Add(mcv);
                }
                Mi_Area a1 = new Mi_Area(cvs);
                var ca = a1.BaryCenter();
                if (!mArea.PtIn(ca, 50))
                    continue;
                if (rcst.rvtStairsType.Name.Contains("直形楼梯"))
                {
                    Hi_ExtStairModel.CreateStraightStair(dm, a1, rcst, dFlr.StdFlrID, dSlab);
                    return true;
                }
                else if (rcst.rvtStairsType.Name.Contains("ST"))
                {
                    Hi_ExtStairModel.CreateSTStair(dm, a1, rcst, dFlr.StdFlrID, dSlab);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Hole data gathered by CreateWallHole: host wall, plan point, width, height and bottom
        /// height above the floor base.
        /// </summary>
        public struct Hi_StuOpHole
        {
            public Hi_RcWall rcHost;
            public Mi_XYZ pt;
            public int nWidth;
            public int nHeight;
            public int nHiddf;
        }
    }
}
