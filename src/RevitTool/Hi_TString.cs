using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;

namespace RevitTool
{
    /// <summary>
    /// Text rules: the names of section kinds and their size parameters, materials, and the parsing
    /// of "label = v1,v2,..." lines of the settings files.
    /// </summary>
    public class Hi_TString
    {
        // Name and size parameters (text, letter) of each section kind. A letter names the column
        // of the family library (B, H, U, T, D, F, U1, T1, D1, F1) that holds the parameter.
        private static readonly Dictionary<EN_SECTIONTYPE, string[]> s_secText = new Dictionary<EN_SECTIONTYPE, string[]>
        {
            { EN_SECTIONTYPE.TYPE_RECT, new[] { "矩形", "截面总宽度B", "截面总高度H" } },
            { EN_SECTIONTYPE.TYPE_CIRCLE, new[] { "圆形", "圆形直径B" } },
            { EN_SECTIONTYPE.TYPE_ISHAPE, new[] { "工字形", "腹板厚度B", "截面高度H", "上翼缘宽度U", "上翼缘厚度T", "下翼缘宽度D", "下翼缘厚度F" } },
            { EN_SECTIONTYPE.TYPE_CHANNEL, new[] { "槽形", "腹板厚度B", "截面高度H", "上翼缘宽度U", "上翼缘厚度T", "下翼缘宽度D", "下翼缘厚度F" } },
            { EN_SECTIONTYPE.TYPE_CROSS, new[] { "十字形", "截面总宽度B", "截面总高度H", "横肢厚度U", "竖肢厚度T" } },
            { EN_SECTIONTYPE.TYPE_BOX, new[] { "箱形", "截面总宽度B", "截面总高度H", "上下壁厚U", "左右壁厚T" } },
            { EN_SECTIONTYPE.TYPE_CIRCLETUBE, new[] { "圆管", "圆管外径B", "圆管壁厚H" } },
            { EN_SECTIONTYPE.TYPE_DCHANNEL, new[] { "双槽形", "截面总宽度B", "截面高度H", "翼缘宽度U", "翼缘厚度T", "腹板厚度D" } },
            { EN_SECTIONTYPE.TYPE_CROSSI, new[] { "十字工", "截面总宽度B", "截面总高度H", "腹板厚度U", "翼缘厚度T" } },
            { EN_SECTIONTYPE.TYPE_POLYGON, new[] { "正多边形", "截面宽度B", "截面高度H", "边数U" } },
            { EN_SECTIONTYPE.TYPE_LSHAPE, new[] { "L形", "截面总宽度B", "截面总高度H", "横肢厚度U", "竖肢厚度T" } },
            { EN_SECTIONTYPE.TYPE_REINCIRCLE, new[] { "圆形劲", "截面直径B", "钢管外径H" } },
            { EN_SECTIONTYPE.TYPE_REINRECT, new[] { "工形劲", "截面总宽度B", "截面总高度H", "工形腹板厚度U", "工形总高度T", "工形翼缘宽度D", "工形翼缘厚度F" } },
            { EN_SECTIONTYPE.TYPE_REINBOX, new[] { "箱形劲", "截面总宽度B", "截面总高度H", "箱形截面总宽度U", "箱形截面总高度T", "箱形上下壁厚D", "箱形左右壁厚F" } },
            { EN_SECTIONTYPE.TYPE_REINCNG, new[] { "十字劲", "截面总宽度B", "截面总高度H", "纵向工形腹板厚度U", "纵向工形翼缘厚度T", "纵向工形截面总高D", "纵向工形翼缘宽度F" } },
            { EN_SECTIONTYPE.TYPE_TSHAPE, new[] { "T形", "翼缘宽度B", "截面高度H", "腹板厚度U", "翼缘厚度T" } },
            { EN_SECTIONTYPE.TYPE_TRAPEZOID, new[] { "梯形", "上底宽度B", "截面高度H", "下底宽度U" } },
            { EN_SECTIONTYPE.TYPE_ANGLE, new[] { "角形", "截面宽度B", "截面高度H", "肢厚U" } },
            { EN_SECTIONTYPE.TYPE_ZSHAPE, new[] { "Z形", "截面宽度B", "截面高度H", "腹板厚度U", "翼缘厚度T" } },
            { EN_SECTIONTYPE.TYPE_DANGLE, new[] { "双角形", "截面总宽度B", "截面高度H", "肢厚U", "间距T" } },
            { EN_SECTIONTYPE.TYPE_CSHAPE, new[] { "C形", "截面宽度B", "截面高度H", "卷边长度U", "壁厚T" } },
            { EN_SECTIONTYPE.TYPE_HAUNCH, new[] { "加腋矩形", "截面宽度B", "截面高度H", "加腋长度U", "加腋高度T" } },
            { EN_SECTIONTYPE.TYPE_CONCRETETUBE, new[] { "空心圆", "外径B", "内径H" } },
            { EN_SECTIONTYPE.TYPE_RECTTUBE, new[] { "矩形管", "截面宽度B", "截面高度H", "壁厚U" } },
            { EN_SECTIONTYPE.POINTPILE, new[] { "桩", "截面宽度B", "截面高度H" } },
            { EN_SECTIONTYPE.TYPE_REINBCI, new[] { "外圆内工形劲", "圆形直径B", "工形腹板厚度U", "工形翼缘厚度T", "工形截面总高D", "工形翼缘厚度F" } },
            { EN_SECTIONTYPE.TYPE_REINBCT, new[] { "外圆内圆形劲", "截面直径B", "钢管外径H", "钢管内径U" } },
            { EN_SECTIONTYPE.TYPE_REINBCII, new[] { "外圆内十字劲", "圆形直径B", "纵向工形腹板厚度U", "纵向工形翼缘厚度T", "纵向工形截面总高D", "纵向工形翼缘宽度F",
                "横向工形腹板厚度U1", "横向工形翼缘厚度T1", "横向工形截面总高D1", "横向工形翼缘宽度F1" } },
        };

        // Materials offered by the dialogs, from index 84 of the size-text table.
        private static readonly string[] s_material = { "砌体", "轻骨料混凝土", "铝合金", "钢", "混凝土", "型钢混凝土", "木" };
        private const int MaterialStart = 84;

        /// <summary>The names of the font families installed on this machine.</summary>
        public static List<string> GetSystemFont()
        {
            using (System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection())
            {
                return fonts.Families.Select(f => f.Name).ToList();
            }
        }

        public static string GetBarSectionText(EN_SECTIONTYPE type)
        {
            return s_secText.TryGetValue(type, out string[] text) ? text[0] : "";
        }

        public static string GetSectionTypeText(int nType)
        {
            return GetBarSectionText((EN_SECTIONTYPE)nType);
        }

        /// <summary>The section kind named by a text; 0 where no kind has that name.</summary>
        public static EN_SECTIONTYPE GetBarSectionID(string strText)
        {
            foreach (KeyValuePair<EN_SECTIONTYPE, string[]> kv in s_secText)
            {
                if (kv.Value[0] == strText)
                    return kv.Key;
            }
            return 0;
        }

        /// <summary>The names of a kind's size parameters, without their letters.</summary>
        public static List<string> GetSecTextByType(EN_SECTIONTYPE type)
        {
            return SecParas(type).Select(s => s.TrimEnd('B', 'H', 'U', 'T', 'D', 'F', '1')).ToList();
        }

        /// <summary>The letters of a kind's size parameters, in the order of GetSecTextByType.</summary>
        public static List<string> GetSecCharByType(EN_SECTIONTYPE type)
        {
            return SecParas(type).Select(s => s.Substring(s.TrimEnd('B', 'H', 'U', 'T', 'D', 'F', '1').Length)).ToList();
        }

        private static IEnumerable<string> SecParas(EN_SECTIONTYPE type)
        {
            return s_secText.TryGetValue(type, out string[] text) ? text.Skip(1) : new string[0];
        }

        /// <summary>The section kinds that the family library holds for beams or for columns.</summary>
        public static List<EN_SECTIONTYPE> GetBeamSectionEnum(EN_ELEMENTTYPE type)
        {
            if (type == EN_ELEMENTTYPE.GIRDER_BEAM)
            {
                return new List<EN_SECTIONTYPE> { EN_SECTIONTYPE.TYPE_RECT, EN_SECTIONTYPE.TYPE_ISHAPE, EN_SECTIONTYPE.TYPE_BOX,
                    EN_SECTIONTYPE.TYPE_CIRCLETUBE, EN_SECTIONTYPE.TYPE_REINRECT };
            }
            return new List<EN_SECTIONTYPE> { EN_SECTIONTYPE.TYPE_RECT, EN_SECTIONTYPE.TYPE_CIRCLE, EN_SECTIONTYPE.TYPE_ISHAPE,
                EN_SECTIONTYPE.TYPE_BOX, EN_SECTIONTYPE.TYPE_CIRCLETUBE, EN_SECTIONTYPE.TYPE_REINRECT, EN_SECTIONTYPE.TYPE_REINCNG,
                EN_SECTIONTYPE.POINTPILE };
        }

        /// <summary>The size-text table; 84 to 90 are the materials.</summary>
        public static string SectionSize(int nIdx)
        {
            int n = nIdx - MaterialStart;
            return n >= 0 && n < s_material.Length ? s_material[n] : "";
        }

        /// <summary>
        /// The material code of the structural model for a material text, 0 if unknown: 2 砌体, 3 轻骨料混凝土,
        /// 4 铝合金, 5 钢, 6 混凝土 (the code the model's readers take for concrete), 7 型钢混凝土, 8 木.
        /// </summary>
        public static int GetMaterialID(string strMat)
        {
            int n = Array.IndexOf(s_material, strMat);
            return n < 0 ? 0 : n + 2;
        }

        /// <summary>
        /// The values of a "label = v1,v2,...," line: the text after '=' split at commas, each
        /// converted to T.
        /// </summary>
        public static List<T> ResolveString<T>(string strValue)
        {
            string strList = strValue.Substring(strValue.IndexOf('=') + 1);
            return strList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Where(s => s.Trim() != "")
                .Select(s => (T)Convert.ChangeType(s.Trim(), typeof(T), CultureInfo.InvariantCulture))
                .ToList();
        }

        /// <summary>
        /// The rebar grade codes of the structural program's texts (%%130 HPB300, %%131 HRB335,
        /// %%132 HRB400, %%133 HRB500) become the letters A, B, C and D.
        /// </summary>
        public static void SwitchRebarGradeTextLtABCD(ref string strText)
        {
            for (int i = 0; i < 4; i++)
            {
                strText = strText.Replace("%%13" + i, ((char)('A' + i)).ToString());
            }
        }

        /// <summary>
        /// The rebar grade codes of the structural program's texts (%%130 HPB300 … %%133 HRB500)
        /// become the characters 130–133, where the text families' font draws the grade symbols.
        /// </summary>
        public static void SwitchRebarGradeText(ref string strText)
        {
            for (int i = 0; i < 4; i++)
            {
                strText = strText.Replace("%%13" + i, ((char)(130 + i)).ToString());
            }
        }
    }
}
