/*
 * Resolves which Revit family to use for one kind of structural bar member. It queries the family
 * library by member type, material and section kind, and requires exactly one match. It then
 * reuses a family already in the document or loads one from the matched record's path. The matched
 * record is kept as dbSection, which Hi_BdrTmBarSection later reads for parameter names.
 */
using System;
using Autodesk.Revit.DB;
using RevitElment;
using RevitTool;
using System.Collections.Generic;
using System.IO;
using RevitData;

namespace RevitModel
{
    /// <summary>
    /// 单元楼柱族构件数据模型
    /// </summary>
    public class Hi_BdrTmBdFamily : Hi_BdrTmEntity
    {
        private Hi_RcFamily m_rcFamily;
        private DbFamilySection m_dbSection = null;
        private String m_Type;
        private Int32 m_Kind;
        private Int32 m_Mat;

        /// <summary>
        /// 模型族
        /// </summary>
        public Hi_RcFamily rcFamily { get { return m_rcFamily; } }

        /// <summary>
        /// 截面
        /// </summary>
        public DbFamilySection dbSection { get { return m_dbSection; } }

        /// <summary>
        /// 类型
        /// </summary>
        public string Type { get { return m_Type; } }

        /// <summary>
        /// 截面类型
        /// </summary>
        public Int32 Kind { get { return m_Kind; } }

        /// <summary>
        /// 材料
        /// </summary>
        public Int32 Mat { get { return m_Mat; } }

        public Hi_BdrTmBdFamily(Hi_TCommandData cmd)
        {
            m_Cmd = cmd;
        }

        /// <summary>
        /// 在族库中查找匹配族
        /// </summary>
        /// <param name="dbFm"></param>
        /// <param name="Type"></param>
        /// <param name="Kind"></param>
        /// <param name="Mat"></param>
        /// <returns></returns>
        public bool bdrBarDef(Hi_DbFamilyManage dbFm, String Type, Int32 Kind, Int32 Mat)
        {
            try
            {
                m_Type = Type;
                m_Kind = Kind;
                m_Mat = Mat;

                // Material code 6 selects the concrete library entries; every other code selects
                // steel.
                string strMatName = "钢";
                if (Mat == 6)
                {
                    strMatName = "混凝土";
                }

                string strKindName = Hi_TString.GetBarSectionText((EN_SECTIONTYPE)Kind);

                // Four filters go into the library query; the Kind filter uses the display text of
                // the section type enum.
                dbFm.AddCondition("Dep", "是");
                dbFm.AddCondition("BarType", Type);
                dbFm.AddCondition("Mat", strMatName);
                dbFm.AddCondition("Kind", strKindName);
                List<DbFamilySection> dbSections = dbFm.FindFamilyInfo();

                // No match and several matches both count as failure, so the library must hold
                // exactly one record for each type, material and kind.
                if (dbSections.Count != 1)
                {
                    return false;
                }

                // A record whose path marks it as coming from the template skips the file check.
                // Any other record must point to an existing file and carry a name.
                if(dbSections[0].PATH!= "从样板")
                {
                    if (!File.Exists(dbSections[0].PATH)|| dbSections[0].Name=="")
                    {
                        return false;
                    }
                }
               
                m_dbSection = dbSections[0];

                //生成族所查的名称
                string strRFanilyName = m_dbSection.Name;
                // An empty name can only get here on a template record. The family name is then
                // built as material-kind, plus 梁 for 结构框架 or 柱 for 结构柱; other types get no suffix.
                if (m_dbSection.Name == "")
                {
                    string strTypeName = "";
                    if (Type == "结构框架") strTypeName = "梁";
                    else if (Type == "结构柱") strTypeName = "柱";

                    strRFanilyName = strMatName + "-" + strKindName + strTypeName;
                }
                
                // A family with that name already in the document is reused. Otherwise the family
                // is created from the record's path and given the computed name.
                Family revFamily = Hi_TFamily.FindFamilyByName(m_Cmd.Doc, strRFanilyName, Type);
                if (revFamily != null)
                {
                    m_rcFamily = new Hi_RcFamily(m_Cmd.commandData, revFamily);
                }
                else
                {
                    m_rcFamily = new Hi_RcFamily(m_Cmd.commandData,m_dbSection.PATH);
                    m_rcFamily.Name = strRFanilyName;
                }
                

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
