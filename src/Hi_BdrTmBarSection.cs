/*
 * Builds one Revit family type for a bar cross-section. A type named after the section is created
 * in the family that a Hi_BdrTmBdFamily has already resolved, and each dimension of the section is
 * written to the parameter that the family's library record names for it. bdrBarDef must have
 * succeeded on that family object first, because rcFamily and dbSection are read from it here.
 */
using RevitData;
using RevitElment;
using RevitGeo;
using RevitTool;
using System;

namespace RevitModel
{
    public class Hi_BdrTmBarSection : Hi_BdrTmEntity
    {
        private Hi_RcFamilySymbol m_rcFamilySymbol;
        /// <summary>
        /// 编译型族信息
        /// </summary>
        private Hi_BdrTmBdFamily m_bdrTmFamily;
        private Hi_BarSection m_dtBarSeciton;

        /// <summary>
        /// 族类型
        /// </summary>
        public Hi_RcFamilySymbol rcFamilySymbol { get { return m_rcFamilySymbol; } }

        public Hi_BarSection dtBarSection { get { return m_dtBarSeciton; } }

        /// <summary>
        /// The family holder is kept so that bdrBarSection can reach its resolved family and its
        /// parameter names.
        /// </summary>
        public Hi_BdrTmBarSection(Hi_TCommandData cmd, Hi_BdrTmBdFamily bdrTmFamily)
        {
            m_Cmd = cmd;
            m_bdrTmFamily = bdrTmFamily;
        }

        /// <summary>
        /// 在族库中查找匹配族
        /// </summary>
        /// <param name="dbFm"></param>
        /// <param name="barSection"></param>
        /// <param name="Type"></param>
        public void bdrBarSection(Hi_DbFamilyManage dbFm, Hi_BarSection barSection, String Type)
        {
            m_dtBarSeciton = barSection;

            // The type name is the section name in lower case.
            string Name = barSection.Name.ToLower();
            m_rcFamilySymbol = new Hi_RcFamilySymbol(m_Cmd.commandData, m_bdrTmFamily.rcFamily, Name);
            DbFamilySection dbSection = m_bdrTmFamily.dbSection;
            // Ten dimensions, B through F1, are written the same way: each value passes through
            // Hi_TGeo.British and is stored under the parameter name that dbSection gives for it.
            m_rcFamilySymbol.SetParaValue(dbSection.B, Hi_TGeo.British(m_dtBarSeciton.B));
            m_rcFamilySymbol.SetParaValue(dbSection.H, Hi_TGeo.British(m_dtBarSeciton.H));
            m_rcFamilySymbol.SetParaValue(dbSection.U, Hi_TGeo.British(m_dtBarSeciton.U));
            m_rcFamilySymbol.SetParaValue(dbSection.T, Hi_TGeo.British(m_dtBarSeciton.T));
            m_rcFamilySymbol.SetParaValue(dbSection.D, Hi_TGeo.British(m_dtBarSeciton.D));
            m_rcFamilySymbol.SetParaValue(dbSection.F, Hi_TGeo.British(m_dtBarSeciton.F));
            m_rcFamilySymbol.SetParaValue(dbSection.U1, Hi_TGeo.British(m_dtBarSeciton.U1));
            m_rcFamilySymbol.SetParaValue(dbSection.T1, Hi_TGeo.British(m_dtBarSeciton.T1));
            m_rcFamilySymbol.SetParaValue(dbSection.D1, Hi_TGeo.British(m_dtBarSeciton.D1));
            m_rcFamilySymbol.SetParaValue(dbSection.F1, Hi_TGeo.British(m_dtBarSeciton.F1));
        }
    }
}
