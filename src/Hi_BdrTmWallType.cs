/*
 * Creates a Revit wall type for one wall thickness from the template type given to the
 * constructor, and keeps both the thickness data and the new type. Any exception gives a debug
 * assertion and a false return.
 */
using System;
using RevitElment;
using RevitData;
using RevitTool;

namespace RevitModel
{
    public class Hi_BdrTmWallType : Hi_BdrTmEntity
    {
        private Hi_RcWallType m_rcWallType;
        private Hi_WallThick m_dtWallThick;

        private Hi_RcWallType m_wtTemp;

        /// <summary>
        /// 墙类型属性
        /// </summary>
        public Hi_RcWallType rcWallType { get { return m_rcWallType; } }
        public Hi_WallThick dtWallThick { get { return m_dtWallThick; } }

        public Hi_BdrTmWallType(Hi_TCommandData cmd, Hi_RcWallType wtTemp)
        {
            m_Cmd = cmd;
            m_wtTemp = wtTemp;
        }

        public Boolean bdrWallType(Hi_WallThick wallThick)
        {
            try
            {
                m_dtWallThick = wallThick;
                // Only the thickness B is used; B 200 gives the name 剪力墙 - 200.
                int dfThick = wallThick.B;

                string strName = "剪力墙 - " + dfThick.ToString();
                m_rcWallType = new Hi_RcWallType(m_Cmd.commandData, m_wtTemp,strName, dfThick);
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
