using System;
using System.IO;

namespace RevitTool
{
    /// <summary>
    /// Path rules. The structural project file (.ydb) sits beside the Revit model under the same
    /// name; the other files of a project sit beside it. Folder paths end with a backslash.
    /// </summary>
    public class Hi_TFilePath
    {
        /// <summary>The add-in's own folder, ending with a backslash.</summary>
        public static string ReturnProgramPath()
        {
            return Path.GetDirectoryName(typeof(Hi_TFilePath).Assembly.Location) + "\\";
        }

        /// <summary>The add-in's folder under the user's application data, created if absent; no trailing backslash.</summary>
        public static string ReturnAppDataPath()
        {
            string strPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RevitModel");
            Directory.CreateDirectory(strPath);
            return strPath;
        }

        /// <summary>The structural project file of a Revit model: the model's path with the extension .ydb.</summary>
        public static string ReturnNorratroPath(string strRvtPath)
        {
            return ReturnFloderPath(strRvtPath) + ReturnFileName(strRvtPath) + ".ydb";
        }

        /// <summary>The folder of a file, ending with a backslash.</summary>
        public static string ReturnFloderPath(string strPath)
        {
            int n = Math.Max(strPath.LastIndexOf('\\'), strPath.LastIndexOf('/'));
            return n < 0 ? "" : strPath.Substring(0, n + 1);
        }

        public static string ReturnProjectFloder(string strPath)
        {
            return ReturnFloderPath(strPath);
        }

        /// <summary>The file name without folder and extension.</summary>
        public static string ReturnFileName(string strPath)
        {
            string strName = strPath.Substring(ReturnFloderPath(strPath).Length);
            int n = strName.LastIndexOf('.');
            return n < 0 ? strName : strName.Substring(0, n);
        }

        public static string ReturnProjectName(string strPath)
        {
            return ReturnFileName(strPath);
        }

        /// <summary>
        /// Whether the construction-drawing data of a kind (0 columns, 1 beams, 2 walls) exists for
        /// the Revit model strRvtPath.
        /// </summary>
        public static bool ExistDrawing(string strRvtPath, int nKind)
        {
            return File.Exists(ReturnRcDataPath(ReturnNorratroPath(strRvtPath), nKind));
        }

        /// <summary>
        /// The construction-drawing data file of a kind (0 columns, 1 beams, 2 walls):
        /// 施工图/&lt;project&gt;_RcColumn.ydb, _RcBeam.ydb or _RcWall.ydb beside the project file,
        /// joined with the platform's separator since SQLite opens it natively.
        /// </summary>
        internal static string ReturnRcDataPath(string strNorratroPath, int nKind)
        {
            string[] names = { "_RcColumn.ydb", "_RcBeam.ydb", "_RcWall.ydb" };
            return Path.Combine(ReturnFloderPath(strNorratroPath) + "施工图", ReturnFileName(strNorratroPath) + names[nKind]);
        }

        /// <summary>A file of the project whose structural project file is strNorratroPath.</summary>
        public static string ReturnFilePath(string strNorratroPath, EN_FILETYPE type)
        {
            string strFloder = ReturnFloderPath(strNorratroPath);
            string strName = ReturnFileName(strNorratroPath);
            switch (type)
            {
                case EN_FILETYPE.BASEPT_TXT:
                    return strFloder + strName + "_BasePt.txt";
                case EN_FILETYPE.ModelDwy:
                    return strFloder + "施工图\\";
                case EN_FILETYPE.EN_CST_RCSLAB:
                    // Joined with the platform's separator: SQLite opens it natively.
                    return Path.Combine(strFloder + "施工图", strName + "_RcSlab.ydb");
                case EN_FILETYPE.EN_REVIT_MODEL:
                    return strFloder + strName + ".rvt";
                case EN_FILETYPE.Casing_Mark_ParaFile:
                    return strFloder + strName + "_MarkPara.ini";
                default:
                    return "";
            }
        }
    }
}
