/*
 * Creates a Revit floor type for one slab thickness from the template type given to the
 * constructor, under a name built from the thickness. Slabs get these objects from the project by
 * thickness through tmFloorTypeThick. Any exception gives a debug assertion and a false return.
 */
using System;
using RevitData;
using RevitElment;
using RevitTool;

namespace RevitModel
{
    /// <summary> 
    /// 工程楼板类型
    /// </summary>
    public class Hi_BdrTmFloorType : Hi_BdrTmEntity
    {
        /// <summary>
        /// 板类型
        /// </summary>
        private Hi_RcFloorType n_rcFloorType;
        /// <summary>
        /// The template type handed to Hi_RcFloorType when the new type is made.
        /// </summary>
        private Hi_RcFloorType m_ftTemp;

        /// <summary>
        /// 板类型属性值
        /// </summary> 
        public Hi_RcFloorType rcFloorType { get { return n_rcFloorType; } }

        public Hi_BdrTmFloorType(Hi_TCommandData cmd, Hi_RcFloorType ftTemp)
        {
            m_Cmd = cmd;
            m_ftTemp = ftTemp;
        }

        /// <summary>
        /// 楼板查找匹配
        /// </summary>
        /// <param name="Thick"></param>
        /// <returns></returns>
        public Boolean bdrFloorType(Int32 Thick)
        {
            try
            {
                // A thickness of 120 gives the name 砼板 - 120.
                string ftname = "砼板 - " + Thick.ToString();
                n_rcFloorType = new Hi_RcFloorType(m_Cmd.commandData, m_ftTemp,ftname, Thick);
                
                return true;
            }
            catch
            {
                System.Diagnostics.Debug.Assert(false);
                return false;
            }
        }
    }
}
