using System;
using System.IO;

namespace RevitData
{
    /// <summary>
    /// The structural project file read last. Hi_BuildProject.BdrProjectInfo reads a file again
    /// only when its path is not strCurPrjName or the file changed since; clearing strCurPrjName
    /// makes the next call read the file anew.
    /// </summary>
    public static class Hi_LoadNORRATROFile
    {
        public static string strCurPrjName = "";

        private static DateTime s_Time;
        private static Hi_DbModelData s_Model;

        internal static Hi_DbModelData LoadModel(string strPath)
        {
            DateTime time = File.GetLastWriteTimeUtc(strPath);
            if (strPath != strCurPrjName || time != s_Time || s_Model == null)
            {
                Hi_DbModelReadInfo reader = new Hi_DbModelReadInfo();
                reader.OpenDataBase(strPath);
                reader.ReadDataBase();
                reader.CloseDataBase();
                s_Model = reader.ReturnDtlModel();
                s_Time = time;
                strCurPrjName = strPath;
            }
            return s_Model;
        }
    }
}
