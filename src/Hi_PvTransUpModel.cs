/*
 * Keeps a set of conversion settings in memory and saves them to, or loads them from, an XML file
 * beside the current Revit document. The constructor stores the command data and fills every
 * persisted field with a default. ReadData must be called explicitly to overwrite those defaults
 * from disk, and SaveData writes them back. Each settings group becomes its own child element, and
 * the two methods have to agree on every element and attribute name.
 */
using RevitTool;
using System.Linq;
using System.IO;
using System;
using System.Windows;
using System.Collections.Generic;
using System.Xml.Linq;

namespace RevitModel
{
    public class Hi_PvTransUpModel : Hi_BdrTmEntity
    {
        public string pViewSelction, pConcreteMat, pSteelMat;
        public bool pTransBeam, pBeamCom, pBeamIndent, pBeamIgSub;
        public int pBeamColor, pBeamTrans;
        public bool pTransColumn, pColumnCom;
        public int pColumnColor, pColumnTrans;
        public bool pTransBrace;
        public int pBraceColor, pBraceTrans, pBraceDispresion;
        public bool pTransWall, pWallCom, pTransWallBeam, pTransWallBody, pTransEdgeMemb, pTransBKZ;
        public int pWallColor, pWallTrans;
        public bool pTransSlab, pSlabCom;
        public int pSlabColor, pSlabTrans, pSlabEdge;
        /// <summary>
        /// Holds exactly four entries after IntiData. SaveData reads indexes 0 to 3, so a list
        /// shorter than four throws there, and any entries past the fourth are not saved.
        /// </summary>
        public List<string> pJointOder = new List<string>();
        public bool pTransStair;
        public int pStairColor, pStairTrans;
        /// <summary>
        /// btnLev, topLev and isPcElement are not part of the XML written by SaveData or read by
        /// ReadData.
        /// </summary>
        public Dictionary<int, string> btnLev = new Dictionary<int, string>();
        public Dictionary<int, string> topLev = new Dictionary<int, string>();
        public bool pTransAnalysis;
        public bool isPcElement;
        /// <summary>
        /// m_Cmd is set before anything else because ParaFilePath reads m_Cmd.Doc. Only defaults
        /// are loaded here, and nothing is read from disk.
        /// </summary>
        public Hi_PvTransUpModel(Hi_TCommandData commandData)
        {
            m_Cmd = commandData;
            IntiData();
        }
        /// <summary>
        /// Builds the settings path from the document's PathName: the folder result, then the
        /// file-name result, then "_Umtrans.rsp". Every read and write of the settings goes through
        /// this path, so each document has its own settings file.
        /// </summary>
        private string ParaFilePath()
        {
            string projectPath = Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
            string projectFloder = Hi_TFilePath.ReturnFloderPath(projectPath);
            string projectName = Hi_TFilePath.ReturnFileName(projectPath);
            string filepath = projectFloder + projectName + "_Umtrans.rsp";
            return filepath;
        }
        /// <summary>
        /// Replaces the whole settings file with the current field values. Bool and int values go
        /// through XAttribute, which writes them in XML form, and the casts in ReadData parse that
        /// form back.
        /// </summary>
        public void SaveData()
        {
            string filePath = ParaFilePath();
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            // XAttribute throws on a null value, so pViewSelction, pConcreteMat and pSteelMat must
            // be non-null here. The four-item order is joined with commas, so an item that itself
            // contains a comma would be split into extra items when read back.
            XElement equipment = new XElement("转换参数",
                new XElement("基本参数",
                new XAttribute("视图选项", pViewSelction),
                new XAttribute("转换分析模型", pTransAnalysis),
                new XAttribute("混凝土材质", pConcreteMat),
                new XAttribute("钢材质", pSteelMat),
                new XAttribute("连接属顺序", pJointOder[0] + "," + pJointOder[1] + "," + pJointOder[2] + "," + pJointOder[3])),
                new XElement("梁参数",
                new XAttribute("是否转换", pTransBeam),
                new XAttribute("颜色", pBeamColor),
                new XAttribute("透明度", pBeamTrans),
                new XAttribute("构件参数", pBeamCom),
                new XAttribute("是否缩进", pBeamIndent),
                new XAttribute("过滤虚梁", pBeamIgSub)),
                new XElement("柱参数",
                new XAttribute("是否转换", pTransColumn),
                new XAttribute("颜色", pColumnColor),
                new XAttribute("透明度", pColumnTrans),
                new XAttribute("构件参数", pColumnCom)),
                new XElement("斜杆参数",
                new XAttribute("是否转换", pTransBrace),
                new XAttribute("颜色", pBraceColor),
                new XAttribute("透明度", pBraceTrans),
                new XAttribute("高差控制", pBraceDispresion)),
                new XElement("墙参数",
                new XAttribute("是否转换", pTransWall),
                new XAttribute("颜色", pWallColor),
                new XAttribute("透明度", pWallTrans),
                new XAttribute("构件参数", pWallCom),
                new XAttribute("转换墙梁", pTransWallBeam),
                new XAttribute("转换墙身", pTransWallBody),
                new XAttribute("转换边缘构件", pTransEdgeMemb),
                new XAttribute("转换边框柱", pTransBKZ)),
                new XElement("板参数",
                new XAttribute("是否转换", pTransSlab),
                new XAttribute("颜色", pSlabColor),
                new XAttribute("透明度", pSlabTrans),
                new XAttribute("构件参数", pSlabCom),
                new XAttribute("楼板边界", pSlabEdge)),
                new XElement("楼梯参数",
                new XAttribute("是否转换", pTransStair),
                new XAttribute("颜色", pStairColor),
                new XAttribute("透明度", pStairTrans)));
            equipment.Save(filePath);
        }
        /// <summary>
        /// When no file exists, this returns early and the current field values, usually the
        /// IntiData defaults, stay in place.
        /// </summary>
        public void ReadData()
        {
            string filePath = ParaFilePath();
            if (!File.Exists(filePath))
            { return; }
            XElement equipment = XElement.Load(filePath);
            // Children are matched by element name. Unknown elements are ignored, and a missing
            // group leaves its fields unchanged.
            foreach (XElement xel in equipment.Elements())
            {
                if (xel.Name == "基本参数")
                {
                    pViewSelction = (string)xel.Attribute("视图选项");
                    // Explicit bool and int casts on XAttribute throw when the attribute is
                    // missing and throw a FormatException on unparsable text. Only the attributes
                    // guarded by a null check below are optional.
                    pTransAnalysis = (bool)xel.Attribute("转换分析模型");
                    pConcreteMat = (string)xel.Attribute("混凝土材质");
                    pSteelMat = (string)xel.Attribute("钢材质");
                    string jointOder = (string)xel.Attribute("连接属顺序");
                    // A missing attribute makes jointOder null, and Split then throws. Split
                    // returns one item per comma plus one, so "A,B,C,D" gives four items, while
                    // "A,B" gives two and a later SaveData would then fail on index 2.
                    string[] oders = jointOder.Split(',');
                    pJointOder = oders.ToList();
                }
                else if (xel.Name == "梁参数")
                {
                    pTransBeam = (bool)xel.Attribute("是否转换");
                    pBeamColor = (int)xel.Attribute("颜色");
                    pBeamTrans = (int)xel.Attribute("透明度");
                    pBeamCom = (bool)xel.Attribute("构件参数");
                    pBeamIndent = (bool)xel.Attribute("是否缩进");
                    pBeamIgSub = (bool)xel.Attribute("过滤虚梁");
                }
                else if (xel.Name == "柱参数")
                {
                    pTransColumn = (bool)xel.Attribute("是否转换");
                    pColumnColor = (int)xel.Attribute("颜色");
                    pColumnTrans = (int)xel.Attribute("透明度");
                    // Attributes checked for null like this are optional, and files without them
                    // still load. A missing one gets the fixed fallback written here.
                    pColumnCom = xel.Attribute("构件参数") != null ? (bool)xel.Attribute("构件参数") : false;
                }
                else if (xel.Name == "斜杆参数")
                {
                    pTransBrace = (bool)xel.Attribute("是否转换");
                    pBraceColor = (int)xel.Attribute("颜色");
                    pBraceTrans = (int)xel.Attribute("透明度");
                    // When the attribute is absent the fallback is 10, which is not the 500 set in
                    // IntiData.
                    pBraceDispresion = xel.Attribute("高差控制") == null ? 10 : (int)xel.Attribute("高差控制");
                }
                else if (xel.Name == "墙参数")
                {
                    pTransWall = (bool)xel.Attribute("是否转换");
                    pWallColor = (int)xel.Attribute("颜色");
                    pWallTrans = (int)xel.Attribute("透明度");
                    pWallCom = (bool)xel.Attribute("构件参数");
                    pTransWallBeam = xel.Attribute("转换墙梁") != null ? (bool)xel.Attribute("转换墙梁") : false;
                    pTransWallBody = xel.Attribute("转换墙身") != null ? (bool)xel.Attribute("转换墙身") : false;
                    pTransEdgeMemb = xel.Attribute("转换边缘构件") != null ? (bool)xel.Attribute("转换边缘构件") : false;
                    pTransBKZ = xel.Attribute("转换边框柱") != null ? (bool)xel.Attribute("转换边框柱") : false;
                }
                else if (xel.Name == "板参数")
                {
                    pTransSlab = (bool)xel.Attribute("是否转换");
                    pSlabColor = (int)xel.Attribute("颜色");
                    pSlabTrans = (int)xel.Attribute("透明度");
                    pSlabCom = (bool)xel.Attribute("构件参数");
                    // An absent 楼板边界 attribute gives 0, the same value IntiData uses.
                    pSlabEdge = xel.Attribute("楼板边界") == null ? 0 : (int)xel.Attribute("楼板边界");
                }
                else if (xel.Name == "楼梯参数")
                {
                    pTransStair = (bool)xel.Attribute("是否转换");
                    pStairColor = (int)xel.Attribute("颜色");
                    pStairTrans = (int)xel.Attribute("透明度");
                }
            }
        }
        /// <summary>
        /// Sets every field that SaveData writes, so SaveData can run on a fresh instance without a
        /// file ever having been read.
        /// </summary>
        private void IntiData()
        {
            pViewSelction = "三维视图-结构模型";
            pTransAnalysis = false;
            pConcreteMat = "结构-混凝土";
            pSteelMat = "结构-钢";
            // Four items, matching the four indexes SaveData joins.
            pJointOder = new List<string>() { "结构柱", "结构框架", "基本墙", "楼板" };

            pTransBeam = true;
            pBeamColor = -16522244;
            pBeamTrans = 0;
            pBeamCom = false;
            pBeamIndent = false;
            pBeamIgSub = false;

            pTransColumn = true;
            pColumnColor = -658166;
            pColumnTrans = 0;
            pColumnCom = true;

            pTransBrace = true;
            pBraceColor = -65281;
            pBraceTrans = 0;
            pBraceDispresion = 500;

            pTransWall = true;
            pWallColor = -16711936;
            pWallTrans = 0;
            pWallCom = true;
            pTransWallBeam = false;
            pTransWallBody = false;
            pTransEdgeMemb = false;
            pTransBKZ = false;

            pTransSlab = true;
            pSlabColor = -4144960;
            pSlabTrans = 50;
            pSlabCom = true;
            pSlabEdge = 0;

            pTransStair = true;
            pStairColor = -4144960;
            pStairTrans = 50;
        }
    }
}
