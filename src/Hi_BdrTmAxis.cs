/*
 * Turns one grid segment from the source data into a Revit grid. The segment's curve is copied,
 * converted through the owning project's coordinate operator, and handed with the segment's name
 * to Hi_RcAxis, whose bubbles are then set. The result is kept in rcAxis; any exception gives a
 * debug assertion and a false return.
 */
using System;
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;

namespace RevitModel
{
    /// <summary>
    /// 轴网数据
    /// </summary>
    public class Hi_BdrTmAxis : Hi_BdrTmEntity
    {
        private Hi_RcAxis m_rcAxis;

        /// <summary>
        /// 轴网属性值
        /// </summary>
        public Hi_RcAxis rcAxis { get { return m_rcAxis; } }

        public Hi_BdrTmAxis(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 由数据创建轴网图元
        /// </summary>
        /// <param name="ax"></param>
        /// <returns></returns>
        public Boolean bdrAxis(Hi_AxisSeg ax)
        {
            try
            {
                Hi_BdrTmProject bdrTmProject = this.Owner<Hi_BdrTmProject>();

                Mi_Curve cuSeg = ax.Curve.Copy();
                // Unlike the beam, column span and slab builders, this conversion is applied
                // without checking isNeedChange.
                cuSeg = bdrTmProject.m_Bopera.CvY2R(cuSeg);
                m_rcAxis = new Hi_RcAxis(m_Cmd.commandData, ax.Name, cuSeg);
                m_rcAxis.SetBubble(1, 1);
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
