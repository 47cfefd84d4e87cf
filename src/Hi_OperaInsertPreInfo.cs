/*
 * Copies structural pre-processing attributes from a stored calculation model into parameters on
 * Revit beams, columns, braces, walls and floors. The InsertInfoTo methods open a transaction,
 * load the project's floors, and for each floor load that floor's attribute store into m_SpreInfo
 * (or the tower store into m_SpreTowInfo for slabs). They then collect the Revit elements whose
 * levels fall within that floor and match each one to a model segment by geometry. For each
 * matched segment they read each requested attribute as text through the matching Return…ParaValue
 * switch and write it with InsertParaValue. The Return…ParaName lists supply attribute keys, the
 * FamilyInstance/Wall/Slab methods list existing Revit parameter names, and the Bind methods
 * create and bind text shared parameters for chosen names.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitElment;
using RevitGeo;
using RevitData;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// Holds the command context and geometry operation object for one run; the attribute stores
    /// are reloaded per floor, so an instance keeps only the last floor's data after an insert
    /// finishes.
    /// </summary>
    public class Hi_OperaInsertPreInfo
    {
        /// <summary>
        /// Per-floor attribute store; every Return…ParaValue method except the slab one reads from
        /// it, so it must have been loaded for the right floor first, which the InsertInfoTo loops
        /// do at the top of each floor.
        /// </summary>
        private Hi_LoadSpre m_SpreInfo;

        /// <summary>
        /// Tower-level store read by ReturnSlabParaValue; it is only assigned inside
        /// InsertInfoToSlab before its floor loop.
        /// </summary>
        private Hi_SpreTowerInfo m_SpreTowInfo;

        /// <summary>
        /// Supplies commandData for element collection and parameter listing, Doc for transactions
        /// and categories, and Apc for shared parameter creation.
        /// </summary>
        private Hi_TCommandData m_Cmd;

        /// <summary>
        /// Converts Revit curves through CvR2Y before they are matched against model segments in
        /// every insert method except the slab one.
        /// </summary>
        public Hi_BpOperation m_Bopera = null;

        /// <summary>
        /// Only the command data and geometry operation object are taken here; both attribute
        /// stores stay unset until an insert method loads them.
        /// </summary>
        public Hi_OperaInsertPreInfo(Hi_TCommandData cmd, Hi_BpOperation pera)
        {
            this.m_Cmd = cmd;
            this.m_Bopera = pera;
        }

        /// <summary>
        /// 梁构件相关信息
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnBeamParaName()
        {
            // Each string is a key that ReturnBeamParaValue's switch must match exactly; a key
            // with no matching case yields an empty string rather than an error.
            List<string> names = new List<string>()
            {
                "梁混凝土强度等级",
                "梁刚度系数",
                "梁构造措施抗震等级",
                "梁抗震等级",
                "是否耗能梁",
                "是否连梁",
                "是否门钢梁",
                "是否调幅梁",
                "是否转换梁",
                "是否组合梁",
                "扭矩折减系数",
                "左端约束情况",
                "右端约束情况",
                "梁钢号",
                "梁型钢骨的钢号",
                "调幅系数",
                "连梁配筋方式",
                "梁是否按实体计算",
                "平面外长度",
                "梁是否包络设计",
                "梁重要性系数",
                "是否人防梁",
                "梁性能设计类型",
                "梁活荷质量折减系数",
                "梁活荷载折减"
            };

            // A new list is built on each call, so callers can change it freely.
            return names;
        }

        /// <summary>
        /// 获取柱构件信息名称
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnColumnParaName()
        {
            // Keys consumed by ReturnColumnParaValue; the six length-coefficient and length
            // entries are read from one ColumnCL call made before the switch.
            List<string> values = new List<string>()
            {
                "柱X向计算长度系数",
                "柱Y向计算长度系数",
                "柱X向无侧移计算长度系数",
                "柱Y向无侧移计算长度系数",
                "柱混凝土强度等级",
                "柱重要性系数",
                "柱抗震构造措施的抗震等级",
                "柱抗震等级",
                "柱活荷载质量折减",
                "柱活荷载折减",
                "柱性能设计类型",
                "柱底端约束",
                "柱顶端约束",
                "柱X向剪力系数",
                "柱Y向剪力系数",
                "柱钢号",
                "柱型钢骨的钢号",
                "轴压比限值增量",
                "是否包络设计柱",
                "是否人防柱",
                "是否按实体单元计算柱",
                "是否角柱",
                "是否门钢柱",
                "是否水平转换柱",
                "是否贮仓支柱",
                "是否转换柱"
            };

            // Returned fresh per call like the other name lists.
            return values;
        }

        /// <summary>
        /// 斜撑构件信息
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnBraceParaName()
        {
            // Keys consumed by RetrunBraceParaValue; the order here is the order a caller would
            // present them, and it has no effect on lookup.
            List<string> values = new List<string>()
               {
                   "支撑X向计算长度系数",
                   "支撑Y向计算长度系数",
                   "支撑混凝土强度",
                   "支撑重要性系数",
                   "支撑抗震构造措施的抗震等级",
                   "支撑活荷折减系数",
                   "支撑抗震等级",
                   "支撑性能设计类型",
                   "支撑底端约束",
                   "支撑顶端约束",
                   "支撑钢号",
                   "支撑型钢骨钢号",
                   "是否为人防支撑",
                   "是否包络设计支撑",
                   "是否是角柱撑",
                   "是否水平转换撑",
                   "是否是转换撑"
               };

            // Returned fresh per call.
            return values;
        }

        /// <summary>
        /// Keys for wall beams, read by RetrunWallBeamParaValue when InsertInfoToWall runs with
        /// bWallBeam set to true.
        /// </summary>
        public List<string> ReturnWallBeamParaName()
        {
            // Several of these strings are shared with the wall column list, so the same key can
            // be sent to either value method depending on the flag chosen in InsertInfoToWall.
            List<string> values = new List<string>()
               {"是否为人防墙",
                   "是否为包络设计墙",
                   "墙混凝土强度",
                   "墙梁重要性系数",
                   "连梁折减系数",
                   "墙抗震构造措施的抗震等级",
                   "墙抗震等级",
                   "墙梁按性能设计时的构件类型",
                   "墙梁钢号",
                   "墙梁配筋方式"
               };

            // Returned fresh per call.
            return values;
        }

        /// <summary>
        /// 墙柱信息
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnWallColumnParaName()
        {
            // Keys read by ReturnWallColumnParaValue; some of them return two values joined by a
            // semicolon when a second wall column object is found.
            List<string> values = new List<string>()
               {
                   "是否是双肢墙",
                   "是否是短肢剪力墙",
                   "是否是地下室外墙",
                   "墙混凝土强度",
                   "是否是临空墙",
                   "是否为人防墙",
                   "是否为包络设计墙",
                   "墙柱的重要性系数",
                   "墙抗震构造措施的抗震等级",
                   "墙柱活荷载折减系数",
                   "墙抗震等级",
                   "墙柱按性能设计时的构件类型",
                   "墙柱钢号"
               };

            // Returned fresh per call.
            return values;
        }

        /// <summary>
        /// 楼板参数
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnSlabParaName()
        {
            // The only slab key; ReturnSlabParaValue recognises just this one name.
            List<string> values = new List<string>()
            {
                "楼板混凝土强度"
            };

            // Returned fresh per call.
            return values;
        }

        /// <summary>
        /// 获取指定梁信息的值
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="nBeamNo"></param>
        /// <returns></returns>
        public string ReturnBeamParaValue(string strName, int nBeamNo)
        {
            // The initial object is replaced by the out argument of the lookup, so only the
            // lookup's result is used below.
            Hi_SpreBeamInfo spreBeam = new Hi_SpreBeamInfo();
            // nBeamNo is the one-based model number, which InsertInfoToBeam forms as the matched
            // segment's Idx plus one; m_SpreInfo must already hold the current floor's data.
            bool bFind = m_SpreInfo.ReturnSpreBeamInfoByMdlNo(nBeamNo, out spreBeam);
            // A beam missing from the store yields an empty string, which InsertParaValue then
            // writes or fails to convert depending on the parameter's storage type.
            if (!bFind)
            {
                return "";
            }

            // Stays empty for any key not handled below, and for enumerated cases whose code falls
            // outside the mapped values.
            string strValue = "";
            //梁构件信息
            switch (strName)
            {
                case "梁混凝土强度等级":
                    strValue = spreBeam.BeamConcreteGrade();
                    break;
                // Rounding to two places and then formatting with "0.00" always gives two
                // decimals, for example 1.005 rounds and prints as "1.00" or "1.01" depending on
                // binary representation, and 2 prints as "2.00".
                case "梁刚度系数":
                    double dGangDuCoef = System.Math.Round(spreBeam.BeamGangDuCoef(), 2);
                    strValue = dGangDuCoef.ToString("0.00");
                    break;
                case "梁构造措施抗震等级":
                    strValue = spreBeam.BeamGZKZDJ();
                    break;
                case "梁抗震等级":
                    strValue = spreBeam.BeamKZDJ();
                    break;
                case "箍筋等级":
                    strValue = spreBeam.BeamHoopStl();
                    break;
                case "是否混凝土梁":
                    strValue = ConvertToString(spreBeam.BeamIsConcrete());
                    break;
                case "是否耗能梁":
                    strValue = ConvertToString(spreBeam.BeamIsHaoNeng());
                    break;
                case "是否连梁":
                    strValue = ConvertToString(spreBeam.BeamIsLianLiang());
                    break;
                case "是否门钢梁":
                    strValue = ConvertToString(spreBeam.BeamIsMenGang());
                    break;
                case "是否劲性混凝土":
                    strValue = ConvertToString(spreBeam.BeamIsRainCon());
                    break;
                case "是否钢结构":
                    strValue = ConvertToString(spreBeam.BeamIsSteel());
                    break;
                // Unlike the other yes/no cases this one writes "0" or "1" rather than the yes/no
                // words, so any nonzero result such as 2 becomes "1".
                case "是否调幅梁":
                    int nIsTiaofu = spreBeam.BeamIsTiaofu();
                    if (nIsTiaofu == 0)
                    {
                        strValue = "0";
                    }
                    else
                    {
                        strValue = "1";
                    }

                    break;
                case "是否转换梁":
                    strValue = ConvertToString(spreBeam.BeamIsZhuanHuan());
                    break;
                case "是否组合梁":
                    strValue = ConvertToString(spreBeam.BeamIsZuHe());
                    break;
                case "梁主筋等级":
                    strValue = spreBeam.BeamMainStl();
                    break;
                case "扭矩折减系数":
                    double dNiuZhuanCoef = System.Math.Round(spreBeam.BeamNiuZhuanCoef(), 2);
                    strValue = dNiuZhuanCoef.ToString("0.00");
                    break;
                // BeamRest fills both ends in one call; this case keeps only the left value and
                // maps it through ConvertToRestString, so 1 becomes the hinged label.
                case "左端约束情况":
                    int nLeftRest = 0;
                    int nRightRest = 0;
                    spreBeam.BeamRest(out nLeftRest, out nRightRest);
                    strValue = ConvertToRestString(nLeftRest);
                    break;
                // Separate local names are needed because case sections in one switch share a
                // scope; this case keeps the right value.
                case "右端约束情况":
                    int nLeftRest2 = 0;
                    int nRightRest2 = 0;
                    spreBeam.BeamRest(out nLeftRest2, out nRightRest2);
                    strValue = ConvertToRestString(nRightRest2);
                    break;
                case "梁钢号":
                    strValue = spreBeam.BeamSteelGrade();
                    break;
                case "梁型钢骨的钢号":
                    strValue = spreBeam.BeamSteelRibGrade();
                    break;
                case "保护层参数":
                    strValue = spreBeam.BeamStlCover().ToString();
                    break;
                case "调幅系数":
                    double dTiaoFuCoef = System.Math.Round(spreBeam.BeamTiaoFuCoef(), 2);
                    strValue = dTiaoFuCoef.ToString("0.00");
                    break;
                // Codes 1 to 3 map to the three reinforcement layouts; any other code leaves the
                // result empty.
                case "连梁配筋方式":
                    if (spreBeam.BeamWallStlType() == 1)
                    {
                        strValue = "交叉配筋";
                    }
                    else if (spreBeam.BeamWallStlType() == 2)
                    {
                        strValue = "对角暗撑";
                    }
                    else if (spreBeam.BeamWallStlType() == 3)
                    {
                        strValue = "对角斜筋";
                    }

                    break;
                case "梁是否按实体计算":
                    strValue = ConvertToString(spreBeam.IsBeamSolid());
                    break;
                case "平面外长度":
                    double dMianwai = System.Math.Round(spreBeam.BeamMianwai(), 2);
                    strValue = dMianwai.ToString("0.00");
                    break;
                // BeamRigid returns both ends as floats; each case keeps one side and formats it
                // with two decimals.
                case "左端刚域":
                    float fLeftRigid = 0f;
                    float fRightRigid = 0f;
                    spreBeam.BeamRigid(out fLeftRigid, out fRightRigid);
                    strValue = fLeftRigid.ToString("0.00");
                    break;
                case "右端刚域":
                    float fLeftRigid2 = 0f;
                    float fRightRigid2 = 0f;
                    spreBeam.BeamRigid(out fLeftRigid2, out fRightRigid2);
                    strValue = fRightRigid2.ToString("0.00");
                    break;
                // BeamDKF also returns a left/right pair, split across this and the following case
                // in the same way as the rigid zones.
                case "底框梁左端轴力":
                    float fLeftDkf = 0f;
                    float fRightDkf = 0f;
                    spreBeam.BeamDKF(out fLeftDkf, out fRightDkf);
                    strValue = fLeftDkf.ToString("0.00");
                    break;
                case "底框梁右端轴力":
                    float fLeftDkf2 = 0f;
                    float fRightDkf2 = 0f;
                    spreBeam.BeamDKF(out fLeftDkf2, out fRightDkf2);
                    strValue = fRightDkf2.ToString("0.00");
                    break;
                // Formatted with plain ToString after rounding, so 0.8 prints as "0.8" rather than
                // "0.80" as the mass case does.
                case "梁活荷载折减":
                    double dCoef = System.Math.Round(spreBeam.BeamHHZJXS(), 2);
                    strValue = dCoef.ToString();
                    break;
                // Not rounded first; the "0.00" format rounds while printing, so 0.855 may appear
                // as "0.86" or "0.85".
                case "梁活荷质量折减系数":
                    double dMass = spreBeam.BeamHHGEXS();
                    strValue = dMass.ToString("0.00");
                    break;
                case "梁是否包络设计":
                    strValue = ConvertToString(spreBeam.IsBeamEnvelope());
                    break;
                // Also printed without a fixed format, so 1.0 appears as "1".
                case "梁重要性系数":
                    strValue = System.Math.Round(spreBeam.BeamEta(), 2).ToString();
                    break;
                case "是否人防梁":
                    strValue = ConvertToString(spreBeam.IsBeamAd());
                    break;
                // Performance type codes 1, 2 and 3 map to key, ordinary vertical and
                // energy-dissipating labels; any other code leaves the result empty.
                case "梁性能设计类型":
                    if (spreBeam.BeamPerformType() == 1)
                    {
                        strValue = "关键";
                    }
                    else if (spreBeam.BeamPerformType() == 2)
                    {
                        strValue = "普通竖向";
                    }
                    else if (spreBeam.BeamPerformType() == 3)
                    {
                        strValue = "耗能";
                    }

                    break;
            }

            // The same text is written to the Revit parameter, so its form must suit that
            // parameter's storage type.
            return strValue;
        }

        /// <summary>
        /// 返回柱构件信息
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="nColNo"></param>
        /// <returns></returns>
        public string ReturnColumnParaValue(string strName, int nColNo)
        {
            // The lookup replaces this placeholder through its out argument.
            Hi_SpreColumnInfo spreCol = new Hi_SpreColumnInfo();
            bool bFind = m_SpreInfo.ReturnSpreColumnInfoByMdlNo(nColNo, out spreCol);
            // A missing column returns empty before ColumnCL is called, so the length values below
            // are read only for found columns.
            if (!bFind)
            {
                return "";
            }

            string strValue = "";
            //按查询名称赋值
            float fColumnCLX = 0.0f;
            float fColumnCLY = 0.0f;
            float fColumnLX = 0.0f;
            float fColumnLY = 0.0f;
            float fColumnQX208 = 0.0f;
            float fColumnQY208 = 0.0f;
            // One call yields six values up front; the X/Y coefficient, no-sidesway coefficient
            // and length cases below just format whichever one they need.
            spreCol.ColumnCL(out fColumnLX, out fColumnLY, out fColumnQX208, out fColumnQY208,
                out fColumnCLX, out fColumnCLY);

            //柱构件信息
            switch (strName)
            {
                case "是否边框柱":
                    strValue = ConvertToString(spreCol.ColumnBK());
                    break;
                case "柱X向计算长度系数":
                    strValue = fColumnLX.ToString("0.00");
                    break;
                case "柱Y向计算长度系数":
                    strValue = fColumnLY.ToString("0.00");
                    break;
                case "柱X向无侧移计算长度系数":
                    strValue = fColumnQX208.ToString("0.00");
                    break;
                case "柱Y向无侧移计算长度系数":
                    strValue = fColumnQY208.ToString("0.00");
                    break;
                case "X向计算长度":
                    strValue = fColumnCLX.ToString("0.00");
                    break;
                case "Y向计算长度":
                    strValue = fColumnCLY.ToString("0.00");
                    break;
                case "柱混凝土强度等级":
                    strValue = spreCol.ColumnConcreteGrade();
                    break;
                // Formatted directly with "0.00", so 1.1 prints as "1.10".
                case "柱重要性系数":
                    double dBctEta = spreCol.ColumnEta();
                    strValue = dBctEta.ToString("0.00");
                    break;
                case "柱抗震构造措施的抗震等级":
                    strValue = spreCol.ColumnGZKZDJ();
                    break;
                // Rounded to two places and then printed with two decimals, for example 0.5
                // becomes "0.50".
                case "柱活荷载质量折减":
                    double dCoef = System.Math.Round(spreCol.ColumnHHGEXS(), 2);
                    strValue = dCoef.ToString("0.00");
                    break;
                case "柱活荷载折减":
                    double dCoef2 = System.Math.Round(spreCol.ColumnHHZJXS(), 2);
                    strValue = dCoef2.ToString("0.00");
                    break;
                case "柱箍筋等级":
                    strValue = spreCol.ColumnHoopStl();
                    break;
                case "是否为混凝土":
                    strValue = ConvertToString(spreCol.ColumnIsConcrete());
                    break;
                case "是否为劲性混凝土":
                    strValue = ConvertToString(spreCol.ColumnIsRainCon());
                    break;
                case "是否为钢柱":
                    strValue = ConvertToString(spreCol.ColumnIsSteel());
                    break;
                case "柱抗震等级":
                    strValue = spreCol.ColumnKZDJ();
                    break;
                case "主筋等级":
                    strValue = spreCol.ColumnMainStl();
                    break;
                // Same 1 to 3 code mapping as the beam case; other codes give an empty string.
                case "柱性能设计类型":
                    if (spreCol.ColumnPerformType() == 1)
                    {
                        strValue = "关键";
                    }
                    else if (spreCol.ColumnPerformType() == 2)
                    {
                        strValue = "普通竖向";
                    }
                    else if (spreCol.ColumnPerformType() == 3)
                    {
                        strValue = "耗能";
                    }

                    break;
                case "柱底端约束":
                    int r1 = 0;
                    int r2 = 0;
                    // The first out value (top) goes to r2 and the second (bottom) to r1, and this
                    // case writes the second, as a restraint name like those of beams and braces.
                    spreCol.ColumnRest(out r2, out r1);
                    strValue = ConvertToRestString(r1);
                    break;
                // Here the first out value lands in r4, and that one is converted, so this case
                // reports the end that ColumnRest returns first.
                case "柱顶端约束":
                    int r3 = 0;
                    int r4 = 0;
                    spreCol.ColumnRest(out r4, out r3);
                    strValue = ConvertToRestString(r4);
                    break;
                case "柱底端刚域":
                    float f1 = 0f;
                    float f2 = 0f;
                    spreCol.ColumnRigid(out f1, out f2);
                    strValue = f1.ToString("0.00");
                    break;
                case "柱顶端刚域":
                    float f3 = 0f;
                    float f4 = 0f;
                    spreCol.ColumnRigid(out f3, out f4);
                    strValue = f3.ToString("0.00");
                    break;
                // ColumnShear returns the X and Y coefficients together; this case formats the
                // first, the next case the second.
                case "柱X向剪力系数":
                    float f11 = 0f;
                    float f22 = 0f;
                    spreCol.ColumnShear(out f11, out f22);
                    strValue = f11.ToString("0.00");
                    break;
                case "柱Y向剪力系数":
                    float f33 = 0f;
                    float f44 = 0f;
                    spreCol.ColumnShear(out f33, out f44);
                    strValue = f44.ToString("0.00");
                    break;
                case "柱钢号":
                    strValue = spreCol.ColumnSteelGrade();
                    break;
                case "柱型钢骨的钢号":
                    strValue = spreCol.ColumnSteelRibGrade();
                    break;
                // Printed with the default ToString, so the value's own type decides the text
                // form.
                case "保护层厚度":
                    strValue = spreCol.ColumnStlCover().ToString();
                    break;
                // Fixed two-decimal text, so an increment of 0.05 becomes "0.05" and 0 becomes
                // "0.00".
                case "轴压比限值增量":
                    strValue = spreCol.ColumnZYBZJ().ToString("0.00");
                    break;
                case "是否包络设计柱":
                    strValue = ConvertToString(spreCol.IsColmEnvelope());
                    break;
                case "是否人防柱":
                    strValue = ConvertToString(spreCol.IsColumnAd());
                    break;
                case "是否按实体单元计算柱":
                    strValue = ConvertToString(spreCol.IsColumnSolid());
                    break;
                case "是否角柱":
                    strValue = ConvertToString(spreCol.IsJIAOZHU());
                    break;
                case "是否门钢柱":
                    strValue = ConvertToString(spreCol.IsMENGANGZHU());
                    break;
                case "是否水平转换柱":
                    strValue = ConvertToString(spreCol.IsSPZH());
                    break;
                case "是否贮仓支柱":
                    strValue = ConvertToString(spreCol.IsZCZZ());
                    break;
                case "是否转换柱":
                    strValue = ConvertToString(spreCol.IsZHUANHUANZHU());
                    break;
            }
            // Empty for unknown keys, for unmatched enumerated codes, and for a column not found
            // in the store.
            return strValue;
        }

        /// <summary>
        /// 返回支撑的信息
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="nBraceNo"></param>
        /// <returns></returns>
        public string RetrunBraceParaValue(string strName, int nBraceNo)
        {
            // Replaced by the lookup's out argument.
            Hi_SpreBraceInfo spreBrace = new Hi_SpreBraceInfo();
            // nBraceNo is the brace segment's Idx plus one, as formed in InsertInfoToBrace;
            // m_SpreInfo must hold the brace data for the current floor.
            bool bFind = m_SpreInfo.ReturnSpreBraceInfoByMdlNo(nBraceNo, out spreBrace);
            if (!bFind)
            {
                return "";
            }

            float rx = 0f;
            float ry = 0f;
            float rx2 = 0f;
            float ry2 = 0f;
            // One call supplies the X/Y coefficients and the X/Y lengths used by the first four
            // cases.
            spreBrace.BraceCL(out rx, out ry, out rx2, out ry2);
            string strValue = "";
            switch (strName)
            {
                case "支撑X向计算长度系数":
                    strValue = rx.ToString("0.00");
                    break;
                case "支撑Y向计算长度系数":
                    strValue = ry.ToString("0.00");
                    break;
                case "支撑X向计算长度":
                    strValue = rx2.ToString("0.00");
                    break;
                case "支撑Y向计算长度":
                    strValue = ry2.ToString("0.00");
                    break;
                case "支撑混凝土强度":
                    strValue = spreBrace.BraceConcreteGrade();
                    break;
                case "支撑重要性系数":
                    double dBctEta = spreBrace.BraceEta();
                    strValue = dBctEta.ToString("0.00");
                    break;
                case "支撑抗震构造措施的抗震等级":
                    strValue = spreBrace.BraceGZKZDJ();
                    break;
                // The gravity combination coefficient is printed with two decimals, for example
                // 0.5 becomes "0.50".
                case "支撑活荷重力荷载代表值组合系数":
                    double dHHZSXS = spreBrace.BraceHHGEXS();
                    strValue = dHHZSXS.ToString("0.00");
                    break;
                case "支撑活荷折减系数":
                    strValue = spreBrace.BraceHHZJXS().ToString("0.00");
                    break;
                case "箍筋等级":
                    strValue = spreBrace.BraceHoopStl();
                    break;
                case "是否为混凝土":
                    strValue = ConvertToString(spreBrace.BraceIsConcrete());
                    break;
                case "是否是劲性混凝土":
                    strValue = ConvertToString(spreBrace.BraceIsRainCon());
                    break;
                case "是否为钢结构":
                    strValue = ConvertToString(spreBrace.BraceIsSteel());
                    break;
                case "支撑抗震等级":
                    strValue = spreBrace.BraceKZDJ();
                    break;
                case "主筋等级":
                    strValue = spreBrace.BraceMainStl();
                    break;
                // Codes 1 to 3 map to the three performance labels; anything else leaves the
                // result empty.
                case "支撑性能设计类型":
                    if (spreBrace.BracePerformType() == 1)
                    {
                        strValue = "关键";
                    }
                    else if (spreBrace.BracePerformType() == 2)
                    {
                        strValue = "普通竖向";
                    }
                    else if (spreBrace.BracePerformType() == 3)
                    {
                        strValue = "耗能";
                    }

                    break;
                // BraceRest's second out value lands in ru, and that value is converted for this
                // case.
                case "支撑底端约束":
                    int ru = 0;
                    int rv = 0;
                    spreBrace.BraceRest(out rv, out ru);
                    strValue = ConvertToRestString(ru);
                    break;
                // Here the first out value, rv2, is converted instead, so the two cases report
                // opposite ends of the same call.
                case "支撑顶端约束":
                    int ru2 = 0;
                    int rv2 = 0;
                    spreBrace.BraceRest(out rv2, out ru2);
                    strValue = ConvertToRestString(rv2);
                    break;
                case "支撑钢号":
                    strValue = spreBrace.BraceSteelGrade();
                    break;
                case "支撑型钢骨钢号":
                    strValue = spreBrace.BraceSteelRibGrade();
                    break;
                case "保护层厚度":
                    strValue = spreBrace.BraceStlCover().ToString();
                    break;
                case "是否为人防支撑":
                    strValue = ConvertToString(spreBrace.IsBraceAd());
                    break;
                case "是否包络设计支撑":
                    strValue = ConvertToString(spreBrace.IsBraceEnvelope());
                    break;
                case "是否按实体单元计算支撑":
                    strValue = ConvertToString(spreBrace.IsBraceSolid());
                    break;
                // IsBraceTruss is used directly as the text, without the yes/no conversion the
                // neighbouring flags get.
                case "是否是桁架支撑":
                    strValue = spreBrace.IsBraceTruss();
                    break;
                case "是否是角柱撑":
                    strValue = ConvertToString(spreBrace.IsJIAOZHUC());
                    break;
                case "是否框支撑":
                    strValue = ConvertToString(spreBrace.IsKUANGZHIC());
                    break;
                case "是否是普通斜杆":
                    strValue = ConvertToString(spreBrace.IsPUTONGXC());
                    break;
                case "是否是人字撑":
                    strValue = ConvertToString(spreBrace.IsRENZIC());
                    break;
                case "是否是十字撑":
                    strValue = ConvertToString(spreBrace.IsSHIZC());
                    break;
                case "是否是转换撑":
                    strValue = ConvertToString(spreBrace.IsZHUANHUANC());
                    break;
                case "是否水平转换撑":
                    strValue = ConvertToString(spreBrace.IsZHUANHUANC());
                    break;
            }

            // Empty for unknown keys, unmatched codes and braces absent from the store.
            return strValue;
        }

        /// <summary>
        /// 获取指定墙梁的信息
        /// </summary>
        /// <param name="nWallBeamNo"></param>
        /// <returns></returns>
        public string RetrunWallBeamParaValue(string strName, int nWallBeamNo)
        {
            //墙梁信息
            Hi_SpreWallBeamInfo spreWB = new Hi_SpreWallBeamInfo();
            // nWallBeamNo is the matched wall segment's Idx plus one from InsertInfoToWall, and
            // m_SpreInfo must have been loaded with wall data for that floor.
            bool bFind = m_SpreInfo.ReturnSpreWBInfoByMdlNo(nWallBeamNo, out spreWB);
            if (!bFind)
            {
                return "";
            }

            // After the early return bFind is always true here, so the block below always runs.
            string strValue = "";
            if (bFind)
            {
                switch (strName)
                {
                    case "是否为人防墙":
                        strValue = ConvertToString(spreWB.IsWBAd());
                        break;
                    case "是否为包络设计墙":
                        strValue = ConvertToString(spreWB.IsWBEnvelope());
                        break;
                    case "是否按实体单元计算墙":
                        strValue = ConvertToString(spreWB.IsWBSolid());
                        break;
                    case "墙混凝土强度":
                        strValue = spreWB.WallBeamConcreteGrade();
                        break;
                    case "墙梁重要性系数":
                        double dBeamEta = spreWB.WallBeamEta();
                        strValue = dBeamEta.ToString("0.00");
                        break;
                    // The coupling beam reduction coefficient is printed with two decimals, for
                    // example 0.6 becomes "0.60".
                    case "连梁折减系数":
                        double dGdzj = spreWB.WallBeamGDZJ();
                        strValue = dGdzj.ToString("0.00");
                        break;
                    case "墙抗震构造措施的抗震等级":
                        strValue = spreWB.WallBeamGZKZDJ();
                        break;
                    case "墙梁活荷重力荷载代表值组合系数":
                        double dHHCoef = spreWB.WallBeamHHGEXS();
                        strValue = dHHCoef.ToString("0.00");
                        break;
                    case "墙梁活荷载折减系数":
                        strValue = spreWB.WallBeamHHZJXS().ToString("0.00");
                        break;
                    case "墙梁箍筋等级":
                        strValue = spreWB.WallBeamHoopStl();
                        break;
                    case "墙梁是否为混凝土":
                        strValue = ConvertToString(spreWB.WallBeamIsConcrete());
                        break;
                    case "墙梁是否为钢板剪力墙":
                        strValue = ConvertToString(spreWB.WallBeamIsSteel());
                        break;
                    case "墙抗震等级":
                        strValue = spreWB.WallBeamKZDJ();
                        break;
                    case "墙梁主筋等级":
                        strValue = spreWB.WallBeamMainStl();
                        break;
                    // Codes 1 to 3 map to the three labels and the else branch sets empty text
                    // explicitly, matching the default.
                    case "墙梁按性能设计时的构件类型":
                        if (spreWB.WallBeamPerformType() == 1)
                        {
                            strValue = "关键";
                        }
                        else if (spreWB.WallBeamPerformType() == 2)
                        {
                            strValue = "普通竖向";
                        }
                        else if (spreWB.WallBeamPerformType() == 3)
                        {
                            strValue = "耗能";
                        }
                        else
                        {
                            strValue = "";
                        }

                        break;
                    case "墙梁钢号":
                        strValue = spreWB.WallBeamSteelGrade();
                        break;
                    // The cover value is an int, so it prints without decimals, for example 20
                    // becomes "20".
                    case "墙梁保护层厚度":
                        int nStlCover2 = spreWB.WallBeamStlCover();
                        strValue = nStlCover2.ToString();
                        break;
                    case "钢板剪力墙钢板厚度":
                        strValue = spreWB.WallBeamStlThick().ToString();
                        break;
                    // Same 1 to 3 layout codes as the beam coupling case; any other code leaves
                    // the text empty.
                    case "墙梁配筋方式":
                        if (spreWB.WallBeamStlType() == 1)
                        {
                            strValue = "交叉配筋";
                        }
                        else if (spreWB.WallBeamStlType() == 2)
                        {
                            strValue = "对角暗撑";
                        }
                        else if (spreWB.WallBeamStlType() == 3)
                        {
                            strValue = "对角斜筋";
                        }
                        else
                        {
                            strValue = "";
                        }

                        break;
                }
            }

            // Empty for an unknown key or unmatched code.
            return strValue;
        }

        /// <summary>
        /// 获取墙柱参数值
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="nWallColumnNo"></param>
        /// <returns></returns>
        public string ReturnWallColumnParaValue(string strName, int nWallColumnNo)
        {
            //墙柱信息
            List<Hi_SpreWallColumnInfo> spreWCs = new List<Hi_SpreWallColumnInfo>();
            // The lookup yields a list of wall column objects for one model number; entries may be
            // null, so the count of non-null entries decides how many are used.
            bool bFind = m_SpreInfo.ReturnSpreWCInfoByMdlNo(nWallColumnNo, out spreWCs);
            if (!bFind)
            {
                return "";
            }

            //找到对象
            int c = 0;
            // c counts only the non-null entries; for example a list of [null, A, B] gives c = 2.
            foreach (Hi_SpreWallColumnInfo spre in spreWCs)
            {
                if (spre != null)
                {
                    c++;
                }
            }

            Hi_SpreWallColumnInfo spreWC1 = null;
            Hi_SpreWallColumnInfo spreWC2 = null;
            // No usable objects means no value at all.
            if (c == 0)
            {
                return "";
            }
            else if (c == 1)
            {
                if (spreWCs[0] != null)
                {
                    spreWC1 = spreWCs[0];
                }
                else if (spreWCs[1] != null)
                {
                    spreWC1 = spreWCs[1];
                }
                else if (spreWCs[2] != null)
                {
                    spreWC1 = spreWCs[2];
                }
            }
            else
            {
                // With two or more objects, the primary is the first non-null of slots 0 and 1,
                // and slot 2 is taken as the second object whether or not it is null.
                if (spreWCs[0] != null)
                {
                    spreWC1 = spreWCs[0];
                }
                else if (spreWCs[1] != null)
                {
                    spreWC1 = spreWCs[1];
                }

                // Keys that support two objects append the second value only when this slot is
                // non-null.
                spreWC2 = spreWCs[2];
            }

            // Guards the switch when neither slot was filled.
            if (spreWC1 == null && spreWC2 == null)
            {
                return "";
            }

            string strValue = "";

            //对象查询
            switch (strName)
            {
                // With a second object the result joins both flags, for example "是;否" for a
                // double-limb primary and a non-double-limb second.
                case "是否是双肢墙":
                    strValue = ConvertToString(spreWC1.IsEDUAL());
                    if (spreWC2 != null)
                    {
                        strValue = strValue + ";" + ConvertToString(spreWC2.IsEDUAL());
                    }

                    break;
                case "是否为转换梁拖墙":
                    strValue = ConvertToString(spreWC1.IsEKZ());
                    break;
                case "是否是短肢剪力墙":
                    strValue = ConvertToString(spreWC1.IsESHORT());
                    if (spreWC2 != null)
                    {
                        strValue = strValue + ";" + ConvertToString(spreWC2.IsESHORT());
                    }

                    break;
                case "是否是地下室外墙":
                    strValue = ConvertToString(spreWC1.IsEWBASEOUT());
                    break;
                case "墙混凝土强度":
                    strValue = spreWC1.WallColumnConcreteGrade();
                    break;
                case "是否是临空墙":
                    strValue = ConvertToString(spreWC1.IsEWLINKONG());
                    break;
                case "是否是砌体墙":
                    strValue = ConvertToString(spreWC1.IsEWQITI());
                    break;
                case "是否为人防墙":
                    strValue = ConvertToString(spreWC1.IsWCAd());
                    break;
                case "是否为包络设计墙":
                    strValue = ConvertToString(spreWC1.IsWCEnvelope());
                    break;
                // The load is written only when the hanging-wall flag converts to the yes word;
                // otherwise the break leaves the result empty.
                case "临空墙荷载":
                    {
                        if (ConvertToString(spreWC1.IsEWLINKONG()) == "否")
                        {
                            break;
                        }
                        else
                        {
                            double query9 = spreWC1.LinKongLoad();
                            strValue = query9.ToString("0.00");
                        }
                    }

                    break;
                case "墙柱水平分布筋等级":
                    strValue = spreWC1.WallColumnDsStl();
                    break;
                // Absolute values are taken before formatting, so a stored -1.1 prints as "1.10";
                // a second object adds ";" and its own value.
                case "墙柱的重要性系数":
                    double query11 = System.Math.Abs(spreWC1.WallColumnEta());
                    strValue = query11.ToString("0.00");
                    if (spreWC2 != null)
                    {
                        strValue = strValue + ";" + System.Math.Abs(spreWC2.WallColumnEta()).ToString("0.00");
                    }

                    break;
                case "墙抗震构造措施的抗震等级":
                    strValue = spreWC1.WallColumnGZKZDJ();
                    break;
                case "墙柱活荷载重力荷载代表值组合值系数":
                    double dCoef = spreWC1.WallColumnHHGEXS();
                    strValue = dCoef.ToString("0.00");
                    break;
                // Rounded and then printed with plain ToString, so 0.7 appears as "0.7".
                case "墙柱活荷载折减系数":
                    double dRate = System.Math.Round(spreWC1.WallColumnHHZJXS(), 2);
                    strValue = dRate.ToString();
                    break;
                case "墙柱是否为混凝土":
                    strValue = ConvertToString(spreWC1.WallColumnIsConcrete());
                    break;
                case "墙柱是否为钢板剪力墙":
                    strValue = ConvertToString(spreWC1.WallColumnIsSteel());
                    break;
                case "墙抗震等级":
                    strValue = spreWC1.WallColumnKZDJ();
                    break;
                case "墙柱主筋等级":
                    strValue = spreWC1.WallColumnMainStl();
                    break;
                // The absolute value of the code goes through ConvertToPerformType, so -2 and 2
                // give the same label; unmatched codes give empty text.
                case "墙柱按性能设计时的构件类型":
                    strValue = ConvertToPerformType(System.Math.Abs(spreWC1.WallColumnPerformType()));
                    if (spreWC2 != null)
                    {
                        strValue = strValue + ";" + ConvertToPerformType(System.Math.Abs(spreWC2.WallColumnPerformType()));
                    }

                    break;
                case "墙身竖向分布筋配筋率":
                    strValue = spreWC1.WallColumnRou().ToString("0.00");
                    break;
                case "墙柱钢号":
                    strValue = spreWC1.WallColumnSteelGrade();
                    break;
                case "墙柱保护层厚度":
                    int nStlCover = spreWC1.WallColumnStlCover();
                    strValue = nStlCover.ToString();
                    break;
                case "钢板剪力墙钢板厚度":
                    strValue = spreWC1.WallColumnStlThick().ToString();
                    break;
                case "墙柱竖向分布筋等级":
                    strValue = spreWC1.WallColumnVDsStl();
                    break;
                case "边缘构件箍筋":
                    strValue = spreWC1.WallEdgeHoopStl();
                    break;
            }

            // Either a single value or two values joined by a semicolon, depending on the key and
            // on whether a second object exists.
            return strValue;
        }

        /// <summary>
        /// nFlrIdx is the zero-based floor loop index from InsertInfoToSlab, unlike the element
        /// lookups that use one-based model numbers.
        /// </summary>
        public string ReturnSlabParaValue(string strName, int nFlrIdx)
        {
            // Loading the floor first is required because SlabConcreteGrade reads the currently
            // loaded floor.
            m_SpreTowInfo.LoadFloorInfo(nFlrIdx);
            string strVal = "";
            switch (strName)
            {
                case "楼板混凝土强度":
                    // The numeric grade is prefixed with the letter, so a grade of 30 becomes
                    // "C30".
                    strVal = "C" + m_SpreTowInfo.SlabConcreteGrade().ToString();
                    break;
            }

            return strVal;
        }

        /// <summary>
        /// 返回关键字
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnBeamFamilyInstancePara()
        {
            // Lists the parameters Hi_TPara finds for structural framing instances and keeps only
            // their definition names, for presenting target names for beams.
            List<Autodesk.Revit.DB.Parameter> paras = Hi_TPara.ReturnFamilyInstancPara(m_Cmd.commandData, BuiltInCategory.OST_StructuralFraming);
            List<string> s_Paras = paras.ConvertAll<string>(e => e.Definition.Name);

            return s_Paras;
        }

        /// <summary>
        /// 返回柱关键字
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnColumnFamilyInstancePara()
        {
            // Same listing for structural columns; braces are also structural column instances in
            // InsertInfoToBrace, so the same names apply to them.
            List<Autodesk.Revit.DB.Parameter> paras = Hi_TPara.ReturnFamilyInstancPara(m_Cmd.commandData, BuiltInCategory.OST_StructuralColumns);
            List<string> s_Paras = paras.ConvertAll<string>(e => e.Definition.Name);
            return s_Paras;
        }

        /// <summary>
        /// 返回墙关键字
        /// </summary>
        public List<string> ReturnWallInstancePara()
        {
            //墙
            List<Autodesk.Revit.DB.Parameter> paras = Hi_TPara.ReturnWallPara(m_Cmd.commandData);
            // Names of wall parameters as returned by Hi_TPara.ReturnWallPara.
            List<string> s_Paras = paras.ConvertAll<string>(e => e.Definition.Name);
            return s_Paras;
        }

        /// <summary>
        /// 返回楼板参数
        /// </summary>
        public List<string> ReturnSlabInstance()
        {
            //楼板
            List<Autodesk.Revit.DB.Parameter> paras = Hi_TPara.ReturnSlabPara(m_Cmd.commandData);
            // Names of floor parameters as returned by Hi_TPara.ReturnSlabPara.
            List<string> s_Paras = paras.ConvertAll<string>(e => e.Definition.Name);
            return s_Paras;
        }

        /// <summary>
        /// 绑定关键字到梁
        /// </summary>
        /// <param name="paraList"></param>
        public void BindBeamPreShareParamter(List<string> paraList)
        {
            // The shared parameter definitions and their category binding are made inside this one
            // transaction, closed by TransEnd below.
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            //绑定参数
            BindPreShareParamter(paraList);
            //绑定分组
            Autodesk.Revit.DB.Category category = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming);
            // Definitions must exist before this call, so BindPreShareParamter runs first; the
            // named parameters are bound to the framing category under the geometry group.
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, category, "前处理计算参数", paraList,
                BuiltInParameterGroup.PG_GEOMETRY);

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 绑定关键字到柱
        /// </summary>
        /// <param name="paraList"></param>
        public void BindColumnPreShareParamter(List<string> paraList)
        {
            // Same sequence as the beam method, targeting the structural columns category, which
            // also covers the braces that the brace insert path reads.
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            BindPreShareParamter(paraList);
            //绑定分组
            Autodesk.Revit.DB.Category category = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns);
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, category, "前处理计算参数", paraList,
                BuiltInParameterGroup.PG_GEOMETRY);
            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// Same sequence for the walls category; both wall beam and wall column values are written
        /// to Revit walls.
        /// </summary>
        public void BindWallPreShareParamter(List<string> paraList)
        {
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            BindPreShareParamter(paraList);
            //绑定分组
            Autodesk.Revit.DB.Category category = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Walls);
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, category, "前处理计算参数", paraList,
                BuiltInParameterGroup.PG_GEOMETRY);
            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 绑定关键字到楼板
        /// </summary>
        /// <param name="paraList"></param>
        public void BindSlabPreShareParamter(List<string> paraList)
        {
            // Same sequence for the floors category.
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            //绑定参数
            BindPreShareParamter(paraList);
            //绑定分组
            Autodesk.Revit.DB.Category category = m_Cmd.Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Floors);
            Hi_TPara.BindSharedParameter(m_Cmd.Doc, m_Cmd.Apc, category, "前处理计算参数", paraList,
                BuiltInParameterGroup.PG_GEOMETRY);

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 将前处理的信息插入到梁的族类型
        /// </summary>
        /// <param name="keyList"></param>
        /// <param name="valueList"></param>
        public void InsertInfoToBeam(List<string> keyList, List<string> valueList)
        {
            // Every parameter write for all floors happens inside this one transaction.
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            //读取模型构件
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            // The stored model is located from the Revit document's path, and all floors are
            // loaded before the loop so FindBuildFloorByIdx can return each one.
            Hi_BuildProject pro = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);
            pro.LoadFloorInfoAll();
            //进行导入数据操作
            int nFlrNum = pro.FloorNum();
            for (int i = 0; i < nFlrNum; i++)
            {
                Hi_BuildFloor BuildFloor = pro.FindBuildFloorByIdx(i);
                // LoadSpre takes the one-based floor number, so loop index 0 loads floor 1; the
                // result replaces the previous floor's store.
                m_SpreInfo = Hi_LoadSpre.LoadSpre(i + 1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_NONE);
                // Only framing whose reference level lies within the tolerance of this floor's top
                // level is considered.
                List<Hi_RcFraming> plist = ReturnBeamCurves(BuildFloor.FloorInfo().LevelTop);
                foreach (Hi_RcFraming frame in plist)
                {
                    if (frame.Curve != null)
                    {
                        // A copy of the actual curve is converted so the Revit element's own curve
                        // is not handed to CvR2Y, and the result is matched with a tolerance of
                        // 500.
                        Mi_Curve curve0 = m_Bopera.CvR2Y(frame.ActrualCurve.Copy());
                        Hi_BeamSeg beam = BuildFloor.FindBeamByGeo(curve0, 500);
                        if (beam != null)
                        {
                            // Segment Idx is zero-based while the store is keyed by one-based
                            // model number, so Idx 4 becomes 5.
                            int nMdlNo = beam.Idx + 1;
                            //查找参数
                            for (int j = 0; j < keyList.Count; j++)
                            {
                                // A framing instance without the named parameter is skipped for
                                // that key.
                                Autodesk.Revit.DB.Parameter para = frame.Instance.LookupParameter(valueList[j]);
                                if (para != null)
                                {
                                    string value = ReturnBeamParaValue(keyList[j], nMdlNo);
                                    InsertParaValue(frame.Instance, para, value);
                                }
                            }
                        }
                    }
                }
            }

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// Writes column attributes with the same floor-by-floor, match-then-write sequence as the
        /// beam method, inside one transaction.
        /// </summary>
        public void InsertInfoToColumn(List<string> keyList, List<string> valueList)
        {
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            //读取模型构件
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            Hi_BuildProject pro = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);
            pro.LoadFloorInfoAll();
            //进行导入数据操作
            int nFlrNum = pro.FloorNum();
            for (int i = 0; i < nFlrNum; i++)
            {
                Hi_BuildFloor BuildFloor = pro.FindBuildFloorByIdx(i);
                // Loads the column store for floor i + 1 before any column of this floor is
                // matched.
                m_SpreInfo = Hi_LoadSpre.LoadSpre(i + 1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_COLUMN_ONLY);
                // Collects point-based column instances whose height midpoint falls within this
                // floor.
                List<Hi_RcColumn> plist = ReturnColumnCurves(BuildFloor.FloorInfo().LevelTop, BuildFloor.FloorInfo().LevelBottom);
                foreach (Hi_RcColumn column in plist)
                {
                    if (column.Point != null)
                    {
                        // A vertical line at the column's plan point is built from base level plus
                        // base offset up to top level plus top offset, so it has the column's full
                        // height.
                        Mi_XYZ xyz1 = new Mi_XYZ(column.Point.X, column.Point.Y,
                             column.BaseLevel.Elevation + column.BaseOffset);
                        Mi_XYZ xyz2 = new Mi_XYZ(column.Point.X, column.Point.Y,
                         column.TopLevel.Elevation + column.TopOffset);
                        Mi_Line lineCom = new Mi_Line(xyz1, xyz2);
                        // The converted curve is cast to a line; FindColumnByGeo then matches
                        // within a tolerance of 500.
                        Mi_Line curve0 = m_Bopera.CvR2Y(lineCom.Copy()) as Mi_Line;
                        Hi_ColumnSeg column0 = BuildFloor.FindColumnByGeo(curve0, 500);
                        if (column0 != null)
                        {
                            // One-based model number from the zero-based segment index.
                            int nMdlNo = column0.Idx + 1;
                            //查找参数
                            for (int j = 0; j < keyList.Count; j++)
                            {
                                Autodesk.Revit.DB.Parameter para = column.Instance.LookupParameter(valueList[j]);
                                if (para != null)
                                {
                                    // The value is fetched per key only when the target parameter
                                    // exists on the instance.
                                    string strValue = ReturnColumnParaValue(keyList[j], nMdlNo);
                                    InsertParaValue(column.Instance, para, strValue);
                                }
                            }
                        }
                    }
                }
            }

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 插入斜撑到斜撑的族类型中
        /// </summary>
        /// <param name="keyList"></param>
        /// <param name="valueList"></param>
        public void InsertInfoToBrace(List<string> keyList, List<string> valueList)
        {
            // Braces are read from the structural column category but only the curve-based
            // instances are used.
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            //读取模型构件
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            Hi_BuildProject pro = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);
            pro.LoadFloorInfoAll();

            //进行导入数据操作
            int nFlrNum = pro.FloorNum();
            for (int i = 0; i < nFlrNum; i++)
            {
                Hi_BuildFloor BuildFloor = pro.FindBuildFloorByIdx(i);
                // Loads the brace store for floor i + 1.
                m_SpreInfo = Hi_LoadSpre.LoadSpre(i + 1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_BRACE);
                // isColumn false keeps instances that have a Curve instead of a Point.
                List<Hi_RcColumn> plist = ReturnColumnCurves(BuildFloor.FloorInfo().LevelTop, BuildFloor.FloorInfo().LevelBottom, false);
                foreach (Hi_RcColumn column in plist)
                {
                    if (column.Curve != null)
                    {
                        // Plan coordinates come from the curve's end points while heights come
                        // from the base and top levels plus offsets, so the first end is placed at
                        // the base height and the second at the top height.
                        Mi_XYZ p1 = new Mi_XYZ(column.Curve.EndPoint1.X, column.Curve.EndPoint1.Y,
                            column.BaseLevel.Elevation + column.BaseOffset);
                        Mi_XYZ p2 = new Mi_XYZ(column.Curve.EndPoint2.X, column.Curve.EndPoint2.Y,
                            column.TopLevel.Elevation + column.TopOffset);
                        Mi_Line lineCom = new Mi_Line(p1, p2);
                        Mi_Line curve0 = m_Bopera.CvR2Y(lineCom.Copy()) as Mi_Line;
                        Hi_BraceSeg brace0 = BuildFloor.FindBraceByGeo(curve0, 500);
                        if (brace0 != null)
                        {
                            // Despite its name this holds the brace's one-based model number, Idx
                            // plus one.
                            int nBeamIdx = brace0.Idx + 1;

                            for (int j = 0; j < keyList.Count; j++)
                            {
                                //查找参数
                                Autodesk.Revit.DB.Parameter para = column.Instance.LookupParameter(valueList[j]);
                                // Keys whose target parameter is missing on this instance are
                                // skipped.
                                if (para == null)
                                {
                                    continue;
                                }

                                string strValue = RetrunBraceParaValue(keyList[j], nBeamIdx);
                                InsertParaValue(column.Instance, para, strValue);
                            }
                        }
                    }
                }
            }

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 插入墙梁的信息
        /// </summary>
        /// <param name="keyList"></param>
        /// <param name="valueList"></param>
        public void InsertInfoToWall(List<string> keyList, List<string> valueList, bool bWallBeam = true)
        {
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");

            //读取模型构件
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            Hi_BuildProject pro = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);
            pro.LoadFloorInfoAll();

            //进行导入数据操作
            int nFlrNum = pro.FloorNum();
            for (int i = 0; i < nFlrNum; i++)
            {
                Hi_BuildFloor BuildFloor = pro.FindBuildFloorByIdx(i);

                // Loads the wall store for floor i + 1; both wall beam and wall column lookups
                // read it.
                m_SpreInfo = Hi_LoadSpre.LoadSpre(i + 1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_WALL);
                // Walls are kept when their height midpoint lies inside this floor's range.
                List<Hi_RcWall> plist = ReturnWallCurve(BuildFloor.FloorInfo().LevelTop, BuildFloor.FloorInfo().LevelBottom);
                foreach (Hi_RcWall framing in plist)
                {
                    if (framing.Curve != null)
                    {
                        // A copy of the wall's location curve is converted and matched with a
                        // tolerance of 500.
                        Mi_Curve curve0 = m_Bopera.CvR2Y(framing.Curve.Copy());
                        Hi_WallSeg wall = BuildFloor.FindWallByGeo(curve0, 500);
                        if (wall != null)
                        {
                            int nWallIdx = wall.Idx + 1;
                            //查找参数
                            for (int j = 0; j < keyList.Count; j++)
                            {
                                // Parameters are looked up and set on the wrapped Revit wall
                                // element.
                                Autodesk.Revit.DB.Parameter para = framing.wall.LookupParameter(valueList[j]);
                                if (para != null)
                                {
                                    string strValue = "";
                                    // True sends the key to the wall beam switch, false to the
                                    // wall column switch, which may return two values joined by a
                                    // semicolon.
                                    if (bWallBeam)
                                    {
                                        strValue = RetrunWallBeamParaValue(keyList[j], nWallIdx);
                                    }
                                    else
                                    {
                                        strValue = ReturnWallColumnParaValue(keyList[j], nWallIdx);
                                    }

                                    InsertParaValue(framing.wall, para, strValue);
                                }
                            }
                        }
                    }
                }
            }

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 插入楼板的信息
        /// </summary>
        /// <param name="keyList"></param>
        /// <param name="valueList"></param>
        public void InsertInfoToSlab(List<string> keyList, List<string> valueList)
        {
            // Slabs are not matched by geometry; each floor's value is written to every floor
            // element near that floor's top level.
            var trans = Hi_TSystem.TransStart(m_Cmd.Doc, "NORRATROTrans");
            //读取模型构件
            string strNorratroPath = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            Hi_BuildProject pro = Hi_BuildProject.BdrProjectInfo(strNorratroPath, false);
            pro.LoadFloorInfoAll();
            //进行导入数据操作
            int nFlrNum = pro.FloorNum();
            // The tower store is loaded once, before the loop; each ReturnSlabParaValue call then
            // loads its own floor.
            m_SpreTowInfo = Hi_SpreTowerInfo.LoadSpreTowerInfo();
            for (int i = 0; i < nFlrNum; i++)
            {
                Hi_BuildFloor BuildFloor = pro.FindBuildFloorByIdx(i);
                List<Hi_RcFloor> plist = ReturnFloorCurve(BuildFloor.FloorInfo().LevelTop);
                // The value depends only on the floor and key, so it is computed once per key and
                // written to every collected floor element.
                for (int j = 0; j < keyList.Count; j++)
                {
                    // Passes the zero-based loop index, whereas the element paths use i + 1.
                    string strValue = ReturnSlabParaValue(keyList[j], i);
                    foreach (Hi_RcFloor floor in plist)
                    {
                        Autodesk.Revit.DB.Parameter para = floor.Instance.LookupParameter(valueList[j]);
                        if (para != null)
                        {
                            InsertParaValue(floor.Instance, para, strValue);
                        }
                    }
                }
            }

            Hi_TSystem.TransEnd(trans);
        }

        /// <summary>
        /// 返回梁集合
        /// </summary>
        /// <param name="dLevel"></param>
        /// <returns></returns>
        public List<Hi_RcFraming> ReturnBeamCurves(double dLevel)
        {
            // Collects every framing instance in the document and filters by level, so this walks
            // the whole model once per floor.
            Hi_RcTravelElement rcT = new Hi_RcTravelElement(m_Cmd.commandData);
            List<FamilyInstance> instances = rcT.ReturnFamilyInstance(BuiltInCategory.OST_StructuralFraming);
            List<Hi_RcFraming> plist = new List<Hi_RcFraming>();
            foreach (FamilyInstance data in instances)
            {
                Hi_RcFraming framing = new Hi_RcFraming(m_Cmd.commandData, data);
                if (framing != null)
                {
                    // Kept when the reference level is within 100 of dLevel, inclusive; for
                    // example a top level of 3000 and a reference level at 3080 differ by 80 and
                    // pass.
                    double dVal = System.Math.Abs(dLevel - framing.RefLevel.Elevation);
                    if (dVal <= 100)
                    {
                        plist.Add(framing);
                    }
                }
            }

            return plist;
        }

        /// <summary>
        /// 返回指定范围的柱子信息
        /// </summary>
        /// <param name="dLevelTop"></param>
        /// <param name="dLevelBtn"></param>
        /// <param name="isColumn"></param>
        /// <returns></returns>
        public List<Hi_RcColumn> ReturnColumnCurves(double dLevelTop, double dLevelBtn, bool isColumn = true)
        {
            // Collects every structural column instance and keeps those of the requested shape
            // that fall in the level range.
            Hi_RcTravelElement rcT = new Hi_RcTravelElement(m_Cmd.commandData);
            List<FamilyInstance> instances = rcT.ReturnFamilyInstance(BuiltInCategory.OST_StructuralColumns);
            List<Hi_RcColumn> plist = new List<Hi_RcColumn>();
            foreach (FamilyInstance data in instances)
            {
                Hi_RcColumn column = new Hi_RcColumn(m_Cmd.commandData, data);
                if (column != null)
                {
                    // Point-based instances are kept for columns and curve-based ones for braces,
                    // so each path only sees its own kind.
                    if (isColumn)
                    {
                        if (column.Point == null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (column.Curve == null)
                        {
                            continue;
                        }
                    }

                    //计算校核
                    double dLevel = (column.TopLevel.Elevation + column.BaseLevel.Elevation + column.BaseOffset + column.TopOffset) * 0.5;

                    // Upper bound inclusive, lower exclusive; with a floor from 0 to 3000 the
                    // midpoint 1500 passes, and a midpoint exactly at 0 belongs to the floor
                    // below.
                    if (dLevelTop >= dLevel && dLevelBtn < dLevel)
                    {
                        plist.Add(column);
                    }
                }
            }

            return plist;
        }

        /// <summary>
        /// 获取指定范围的墙体
        /// </summary>
        /// <param name="dLevelTop"></param>
        /// <param name="dLevelBtn"></param>
        /// <returns></returns>
        public List<Hi_RcWall> ReturnWallCurve(double dLevelTop, double dLevelBtn)
        {
            // Collects all walls and keeps those whose vertical midpoint falls in this floor.
            Hi_RcTravelElement rcT = new Hi_RcTravelElement(m_Cmd.commandData);
            List<Hi_RcWall> instances = rcT.ReturnWall();
            List<Hi_RcWall> plist = new List<Hi_RcWall>();
            foreach (Hi_RcWall wall in instances)
            {
                // Midpoint from the base constraint, offset and half the height; a wall based at
                // 3000 with height 3000 gives 4500.
                double dLevel = wall.BaseConstraint.Elevation + wall.BaseOffset + wall.Height * 0.5;
                {
                    // Both bounds are strict and shifted up by 1, so for a floor from 3000 to 6000
                    // the window is 3001 to 6001 and 4500 passes.
                    if (dLevel > dLevelBtn + 1 && dLevel < dLevelTop + 1)
                    {
                        plist.Add(wall);
                    }
                }
            }

            return plist;
        }

        /// <summary>
        /// 获取楼板的参数
        /// </summary>
        /// <param name="dLevel"></param>
        /// <returns></returns>
        public List<Hi_RcFloor> ReturnFloorCurve(double dLevel)
        {
            // Collects all floors and keeps those whose level is near dLevel.
            Hi_RcTravelElement rcT = new Hi_RcTravelElement(m_Cmd.commandData);
            List<Hi_RcFloor> instances = rcT.ReturnFloor();
            List<Hi_RcFloor> plist = new List<Hi_RcFloor>();
            foreach (Hi_RcFloor wall in instances)
            {
                double dLevel0 = wall.Level.Elevation;
                double val = System.Math.Abs(dLevel - dLevel0);
                // Floors more than 50 from dLevel are skipped; a difference of exactly 50 is kept.
                if (val > 50)
                {
                    continue;
                }

                plist.Add(wall);
            }

            return plist;
        }

        /// <summary>
        /// Zero gives the no word and any other integer, including negatives, gives the yes word.
        /// </summary>
        private string ConvertToString(int nVal)
        {
            if (nVal == 0)
            {
                return "否";
            }
            else
            {
                return "是";
            }
        }

        /// <summary>
        /// Maps a boolean flag to the same yes/no words as the integer overload.
        /// </summary>
        private string ConvertToString(bool bVal)
        {
            if (bVal)
            {
                return "是";
            }
            else
            {
                return "否";
            }
        }

        /// <summary>
        /// Codes 0 to 3 map to fixed, hinged, sliding and semi-hinged labels; any other code gives
        /// an empty string.
        /// </summary>
        private string ConvertToRestString(int nVal)
        {
            string strVal = "";
            if (nVal == 0)
            {
                strVal = "固定";
            }
            else if (nVal == 1)
            {
                strVal = "铰接";
            }
            else if (nVal == 2)
            {
                strVal = "滑动";
            }
            else if (nVal == 3)
            {
                strVal = "半铰接";
            }

            return strVal;
        }

        /// <summary>
        /// 插入参数设置的值
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="para"></param>
        /// <param name="strValue"></param>
        public void InsertParaValue(Autodesk.Revit.DB.Element elem, Autodesk.Revit.DB.Parameter para, string strValue)
        {
            try
            {
                string strName = para.Definition.Name;

                // The conversion follows the parameter's storage type; the shared parameters
                // created by BindPreShareParamter are text, so they take the String branch
                // unchanged.
                switch (para.StorageType)
                {
                    case StorageType.Integer:
                        // Text such as a yes/no word or an empty string throws here, and the catch
                        // below reports it instead of aborting the floor loop.
                        int nVal = System.Convert.ToInt32(strValue);
                        Hi_TPara.SetParaValue(elem, strName, nVal);
                        break;
                    case StorageType.String:
                        Hi_TPara.SetParaValue(elem, strName, strValue);
                        break;
                    case StorageType.Double:
                        // The number is treated as millimetres and divided by 304.8 into feet,
                        // Revit's internal length unit; for example "300" is stored as about
                        // 0.984.
                        double dVal = System.Convert.ToDouble(strValue) * 1.0 / 304.8;
                        Hi_TPara.SetParaValue(elem, strName, dVal);
                        // Other storage types, such as element ids, fall through and nothing is
                        // written.
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Each failed conversion or write shows its own dialog and then returns, so the
                // insert loop continues with the next key.
                Autodesk.Revit.UI.TaskDialog.Show("tip", ex.Message);
            }
        }

        /// <summary>
        /// 绑定前处理的数值到共享参数
        /// </summary>
        /// <param name="paraName"></param>
        private void BindPreShareParamter(List<string> paraName)
        {
            // All definitions go into one group with the same name used when binding, so the Bind
            // methods find them under that group.
            var defGroup = Hi_TPara.CreateShareParameterGroup(m_Cmd.Apc, "前处理计算参数");

            //创建计算参数
            for (int i = 0; i < paraName.Count; i++)
            {
                string name = paraName[i];
                // Each name gets a text-type definition, so values written later go in as strings
                // whatever their numeric form.
                Hi_TPara.CreateShareParamterRow(defGroup, name, Autodesk.Revit.DB.ParameterType.Text, true);
            }
        }

        /// <summary>
        /// 转换性能设计类型
        /// </summary>
        /// <param name="nVal"></param>
        /// <returns></returns>
        private string ConvertToPerformType(int nVal)
        {
            // Codes 1 to 3 map to the three performance labels; callers pass absolute values, and
            // 0 or codes above 3 give an empty string.
            string strVal = "";
            if (nVal == 1)
            {
                strVal = "关键";
            }
            else if (nVal == 2)
            {
                strVal = "普通竖向";
            }
            else if (nVal == 3)
            {
                strVal = "耗能";
            }

            return strVal;
        }
    }
}
