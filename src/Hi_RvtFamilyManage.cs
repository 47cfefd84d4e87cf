/*
 * Works with a Revit project document and an optionally opened family document. It lists views,
 * family types and length sizes, and shows a family preview inside a WinForms ElementHost.
 * OpenFamilyDocument stores the opened file in m_FmyDoc, which the view, preview and family-type
 * methods read, and CloseFamilyDocument closes that document and resets the field to null.
 * FindFamilyParaSize reads sizes from m_FmyDoc when one is open, and otherwise falls back to
 * FindFamilyParaSizeByYB on the project side. The remaining methods search the project document
 * for families, wall types and floor types, selected by an element type string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.Linq;

using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Data.SQLite;
using View = Autodesk.Revit.DB.View;
using YTool = RevitTool;

namespace RevitModel
{
    public class Hi_RvtFamilyManage
    {
        /// <summary>
        /// Set once by the constructor. m_Doc is the document behind the UI document, and m_Apc is
        /// used to open family files.
        /// </summary>
        public UIDocument m_uiDoc; 
        public Document m_Doc;
        public Autodesk.Revit.ApplicationServices.Application m_Apc;

        /// <summary>
        /// Family document opened by OpenFamilyDocument. It is null when none is open, and
        /// FindFamilyParaSize and SetHostElement test for that.
        /// </summary>
        public Document m_FmyDoc = null;

        //构造函数
        public Hi_RvtFamilyManage(UIDocument uiDoc,Autodesk.Revit.ApplicationServices.Application apLc)
        {
            this.m_uiDoc = uiDoc;
            this.m_Doc = uiDoc.Document;
            this.m_Apc = apLc;
        }

        //打开族文档
        public bool OpenFamilyDocument(string strPath)
        {
            // A missing path returns false and leaves any family document already stored in
            // m_FmyDoc in place.
            if(!File.Exists(strPath))
                return false;
            Document doc = m_Apc.OpenDocumentFile(strPath);
            // Any document previously held in m_FmyDoc is replaced without being closed by this
            // call.
            this.m_FmyDoc = doc;
            return true;
        }

        //关闭族文档
        public void CloseFamilyDocument()
        {
            if (this.m_FmyDoc != null)
            {
                m_FmyDoc.Close();
                this.m_FmyDoc = null;
            }
        }

        //按视图名称查找视图
        public View FindViewByName(string strName)
        {
            //取得视图列表
            FilteredElementCollector collector = new FilteredElementCollector(this.m_FmyDoc);
            collector.OfClass(typeof(View));
            // Only printable views are considered. The first view whose name matches exactly is
            // returned, and no match gives null.
            IEnumerable<View> views = collector.Cast<Element>().Where(f =>(f as View).CanBePrinted)
                    .Where(f => f.Name == strName).Select(f => f as View);
            if (views.Count() == 0) //如果没有找到,返回空
                return null;
            return views.First();
        }

        //设置页面元素
        public void SetHostElement(ElementHost hostElem,string strView="")
        {
            // Without an open family document the method returns at once, and the host is not even
            // refreshed.
            if (this.m_FmyDoc == null)
                return;
            //取得视图列表
            List<string> views = this.FindViewList();
            //取得将显示的视图
            View show = null;
            // With no view name given, the loop takes the first name in FindViewList order whose
            // printable view is a View3D.
            if (strView == "")
            {
                foreach (string str in views)
                {
                    View view = FindViewByName(str);
                    if (view != null && (view is View3D))
                    {
                        show = view;
                        break;
                    }
                }
            }
            else
            {
                show = FindViewByName(strView);
            }
            //在页面上显示视图
            if (show != null)
            {
                // The existing preview is disposed before a new one replaces it. If no view was
                // found, the old child stays and only Refresh runs.
                PreviewControl pc = hostElem.Child as PreviewControl;
                if (pc != null)
                    pc.Dispose();
                hostElem.Child = new PreviewControl(this.m_FmyDoc, show.Id);
            }
            hostElem.Refresh();
        }

        //清空页面元素
        public void ClearHostElement(ElementHost hostElem)
        {
            // Disposes the preview but leaves it assigned as the host's Child.
            PreviewControl pc = hostElem.Child as PreviewControl;
            if (pc != null)
                pc.Dispose();
        }

        //取得三维视图和平面视图列表
        public List<string> FindViewList()
        {
            List<string> viewLst = new List<string>();
            //取得视图列表
            FilteredElementCollector collector = new FilteredElementCollector(this.m_FmyDoc);
            collector.OfClass(typeof(View));
            IEnumerable<View> views = collector.Cast<Element>().Where(f => (f as View).CanBePrinted).Select(f=>f as View);
            //如果有三维视图'默认{三维}"优先显示
            View first = views.FirstOrDefault(e => (((e as View3D) != null)));
            if (first != null)
                viewLst.Add(first.Name);
            //取得其他视图
            foreach (View view in collector)
            {
                if (first != null && view.Id == first.Id)
                    continue;
                viewLst.Add(view.Name);
            }
            return viewLst;
        }
        
        //取得族类型名称列表
        public List<string> FindFamilySymbolList()
        {
            FamilyManager familyManager = this.m_FmyDoc.FamilyManager;
            FamilyTypeSet familyTypes = familyManager.Types;
            List<string> strTypes = new List<string>();
            foreach (FamilyType fType in familyTypes)
            {
                // Type names that are empty or made only of spaces are skipped.
                if (fType.Name.Replace(" ", "") == "")
                    continue;
                strTypes.Add(fType.Name);
            }
            return strTypes;
        }

        //取得项目中具体某族的族类型名称列表
        public List<string> FindFamilySymbolList(string sFamily)
        {
            List<string> strTypes = new List<string>();
            Element el = null;
            //取得指定族
            List<Element> ds = YTool.Hi_TElement.ErgodicElement<Family>(this.m_Doc,null);
            el = ds.Find(e => e.Name == sFamily);
            if (el == null)
                return strTypes;
            Family fmy = el as Family;
            if (fmy == null)
                return strTypes;
            foreach (ElementId id in fmy.GetFamilySymbolIds())
            {
                // Each symbol id is resolved in the project document to read its type name, in the
                // order GetFamilySymbolIds returns them.
                string s = this.m_Doc.GetElement(id).Name;
                strTypes.Add(s);
            }
            return strTypes;
        }

        //取得族类型参数
        public Dictionary<string, string> FindFamilyParaSize(string sFamily,string strFsName)
        {
            //如果族文档为空，则从项目文档取得族参数
            Dictionary<string, string> strList = new Dictionary<string, string>();
            // With no family document open, sizes come from the project's family symbols instead.
            if (this.m_FmyDoc == null)
            {
                strList = this.FindFamilyParaSizeByYB(sFamily, strFsName);
                return strList;
            }
            //取得族类型参数
                List<FamilyParameter> familyValues = new List<FamilyParameter>();
                FamilyManager familyManager = this.m_FmyDoc.FamilyManager;
                IList<FamilyParameter> Parameters = familyManager.GetParameters();
                foreach (FamilyParameter fp in Parameters)
                {
                    //只添加长度参数
                    if (fp.Definition.ParameterType != ParameterType.Length)
                        continue;
                    // Only length parameters are kept, so other parameter types get no entry in
                    // the result.
                    familyValues.Add(fp);
                }
                // Revit新版中 用类型名方式取得族类型会失败,因此采用迭代器的方式取得类型值
                FamilyType fmyType = null;
                foreach (FamilyType fmT in familyManager.Types)
                {
                    if (fmT.Name == strFsName)
                    {
                        fmyType = fmT;
                        break;
                    }
                }
                // An unknown type name still returns every length parameter name, each with an
                // empty value, so callers see which sizes exist.
                if (fmyType == null)
                {
                    foreach (FamilyParameter fmp in familyValues)
                    {
                        strList.Add(fmp.Definition.Name, "");
                    }
                    return strList;
                }


                foreach (FamilyParameter fmp in familyValues)
                {
                    string name = fmp.Definition.Name;
                    // Revit stores lengths in feet, and multiplying by 304.8 converts them to
                    // millimetres. Example: 0.5 ft gives 152.4, which rounds to 152 and is stored
                    // as the text 152.
                    int size =(int)Math.Round((fmyType.AsDouble(fmp).Value)*304.8);
                    strList.Add(name, size.ToString());
                }
                return strList;
        }

        //如果没有打开族文档时，可通过项目文档来取得族类型参数,但不如直接取得族文档中的参数准确
        public Dictionary<string,string> FindFamilyParaSizeByYB(string sFamily, string strFsName)
        {
            Dictionary<string, string> strList = new Dictionary<string, string>();
            //取得指定族
            List<Element> ds = YTool.Hi_TElement.ErgodicElement<Family>(this.m_Doc,null);
            Element el = ds.Find(e => e.Name == sFamily);
            if (el == null)
                return strList;
            Family fmy = el as Family;
            if (fmy == null)
                return strList;
            //取得族类型
            foreach(ElementId id in fmy.GetFamilySymbolIds())
            {
                Element ele = this.m_Doc.GetElement(id);
                // The type is matched by exact name. Only the parameters of that symbol element
                // are read, again keeping length parameters only.
                if(ele.Name.Equals(strFsName))
                {
                    // 遍历族类型参数
                    foreach (Parameter pa in ele.Parameters)
                    {
                        if(pa.Definition.ParameterType!=ParameterType.Length)
                            continue;
                        string name = pa.Definition.Name;
                        // Uses the same conversion as FindFamilyParaSize: 1.0 ft gives 304.8,
                        // which rounds to 305.
                        int size = (int)Math.Round((pa.AsDouble()) * 304.8);
                        strList.Add(name, size.ToString());
                    }
                }
            }
            return strList;
        }

        // 根据构件类型,取得名称列表
        public List<string> ReturnFamilyNameByType(string strType)
        {
            //先按族设置'构件'
            ElementId idCate = ElementId.InvalidElementId;
            // Only the two structural strings get a category id. Any other string leaves
            // InvalidElementId, so another string containing 结构 compares families against
            // InvalidElementId.
            switch(strType)
            {
                case "结构框架":
                    idCate = m_Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralFraming).Id;
                    break;
                case "结构柱":
                    idCate = m_Doc.Settings.Categories.get_Item(BuiltInCategory.OST_StructuralColumns).Id;
                    break;
                default:
                    break;
            }
             List<string> strNameList = new List<string>();
            //如果构件,是结构框构,结构柱,结构直接取得族
            if(strType.Contains("结构"))
            {
                List<Element> els = YTool.Hi_TElement.ErgodicElement<Family>(this.m_Doc, null);
                foreach (Element el in els)
                {
                    Family fmy = el as Family;
                    if (fmy != null)
                    {
                        // A family is kept only when it has a category whose id equals the chosen
                        // one. Families with a null FamilyCategory are skipped.
                        if (fmy.FamilyCategory != null && fmy.FamilyCategory.Id.Equals(idCate))
                            strNameList.Add(el.Name);
                    }
                }
           }
            //如果构件,是墙,取得所有墙体类型
            else if(strType.Contains("墙"))
            {
                List<Element> els = YTool.Hi_TElement.ErgodicElement<WallType>(this.m_Doc, null);
                foreach (Element el in els)
                {
                    WallType wTp = el as WallType;
                    if (wTp != null)
                    {
                        // Only WallKind.Basic types are listed, so curtain, stacked and other wall
                        // kinds are left out.
                        if (wTp.Kind == WallKind.Basic)
                            strNameList.Add(el.Name);
                    }
                }

            }
            //如果构件,是楼板,取得所有楼板
            else if(strType.Contains("楼板"))
            {
                List<Element> els = YTool.Hi_TElement.ErgodicElement<FloorType>(this.m_Doc, null);
                foreach (Element el in els)
                {
                    FloorType fTp = el as FloorType;
                    if (fTp != null)
                    {
                        // Every element returned as a FloorType is listed, with no category check,
                        // unlike FindWallSlabInfo.
                        strNameList.Add(el.Name);
                    }                    
                }
            }
            return strNameList;
        }

        // 从项目文档中查找默认的墙板类族
        public string FindWallSlabInfo(string strType)
        {
            //先取得墙板族
            FilteredElementCollector collector = new FilteredElementCollector(this.m_Doc);
            // An unmatched type string, or no qualifying type, returns an empty string.
            string str = "";
            if (strType == "墙")
            {
                collector.OfClass(typeof(WallType));
                WallType wTp = null;
                foreach (WallType wType in collector)
                {
                    CompoundStructure cS = wType.GetCompoundStructure(); //得到层信息
                    // Kind is tested first, so the layer structure is read only for basic walls.
                    // The match is the first type with exactly one layer whose function is
                    // Structure, and the loop stops there.
                    if (wType.Kind == WallKind.Basic && cS.LayerCount==1 && cS.GetLayerFunction(0)==MaterialFunctionAssignment.Structure && wTp==null)
                    {
                        wTp = wType;
                        break;
                    }
                }
                if (wTp != null)
                    str = wTp.Name;
           }
            else if (strType == "楼板")
            {
                collector.OfClass(typeof(FloorType));
                FloorType flTp = null;
                foreach (FloorType flType in collector)
                {
                    // FloorType elements outside the Floors category are skipped before their
                    // layers are read.
                    Category cat = m_Doc.Settings.Categories.get_Item(BuiltInCategory.OST_Floors); //族类别
                    if (flType.Category.Id != cat.Id)
                        continue;
                    CompoundStructure cS = flType.GetCompoundStructure(); //得到层信息
                    // Uses the same single structural layer rule as walls. The first match ends
                    // the loop, so collector order decides which floor type is returned.
                    if (cS.LayerCount == 1 && cS.GetLayerFunction(0) == MaterialFunctionAssignment.Structure && flTp == null)
                    {
                        flTp = flType;
                        break;
                    }
                }
                if (flTp != null)
                    str = flTp.Name;

            }
            return str;
        }

    }
}
