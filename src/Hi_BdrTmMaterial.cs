/*
 * Creates a named Revit material, gives it a colour and keeps the wrapper in rcMaterial. Any
 * exception gives a debug assertion and a false return.
 */
using RevitTool;
using RevitElment;
using System;
using System.Diagnostics;
using Autodesk.Revit.DB;

namespace RevitModel
{
    public class Hi_BdrTmMaterial : Hi_BdrTmEntity
    {
        /// <summary>
        /// 材质
        /// </summary>
        private Hi_RcMaterial m_rcMaterial;

        /// <summary>
        /// 材质属性值
        /// </summary>
        public Hi_RcMaterial rcMaterial { get { return m_rcMaterial; } }

        public Hi_BdrTmMaterial(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 创建材质
        /// </summary>
        /// <param name="color"></param>
        /// <param name="Name"></param>
        /// <returns></returns>
        public Boolean bdrMaterial(Color color, String Name)
        {
            try
            {
                m_rcMaterial = new Hi_RcMaterial(m_Cmd.commandData, Name);
                // If setting the colour throws, rcMaterial already holds the new material without
                // the colour.
                m_rcMaterial.Color = color;
                return true;
            }
            catch
            {
                Debug.Assert(false);
                return false;
            }
        }
    }
}
