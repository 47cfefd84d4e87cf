/*
 * Gathers names and a path from the Revit document held by the stored command data. The list
 * methods each build a new list, sometimes seeded with a fixed first entry, and then append the
 * Name of every element returned by a helper query.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// 模型Model  
    /// 用于保存程序模型的数据
    /// </summary>
    public  class Hi_RvtTransUpModel : Hi_BdrTmEntity
    {
      
        public Hi_RvtTransUpModel(Hi_TCommandData commandData):
           base(){
            // Every method reads the document through this stored command data, so it must be set
            // before any of them is called.
            m_Cmd = commandData;           
        }

     

        /// <summary>
        /// 返回项目目录路径
        /// </summary>
        /// <returns></returns>
        public string ReturnNorratroPath()
        {
         

            return Hi_TFilePath.ReturnNorratroPath(m_Cmd.Doc.PathName);
        }
       
        /// <summary>
        /// 返回标高列表的名称
        /// </summary>
        /// <returns></returns>
        public List<string> ReturnLevList()
        {
            List<string > aStr= new List<string>();
            List<Level> aLev= Hi_TLevel.FindDocumnetLevel(m_Cmd.Doc);
            foreach (Level item in aLev)
            {
                aStr.Add(item.Name);
            }
            return aStr;
            
            
        }
        //返回视图列表
        public List<string> ReturViewList()
        {
            List<string> aStr = new List<string>();
            // This fixed entry always sits at index 0, so each document view's position in the
            // result is one higher than in Return3DViewList.
            aStr.Add("三维视图-结构模型");
            List<View3D> aLev = Hi_TView.Return3DViewList(m_Cmd.Doc);
            foreach (View3D item in aLev)
            {
                aStr.Add(item.Name);
            }
            return aStr;


        }
        /// <summary>
        /// 返回材料列表0为钢筋混凝土材料 1为钢材材料 2为所有材料
        /// </summary>
        /// <param name="nType"></param>
        /// <returns></returns>
        public List<string> ReturnMatList(int nType)
        {
            List<string> aStr = new List<string>();
            // Only nType 0 or 1 adds a fixed first entry; any other value, such as 2, adds none.
            if (nType==0)
            {
                aStr.Add("结构-混凝土");
            }
            else if (nType==1)
            {
                aStr.Add("结构-钢");
            }
           
            List<Material> aLev = Hi_TMaterial.ReturnMaterialList(m_Cmd.Doc);
            foreach (Material item in aLev)
            {
                aStr.Add(item.Name);
            }
            return aStr;


        }
    }
}
