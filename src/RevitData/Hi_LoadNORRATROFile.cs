namespace RevitData { public class Hi_LoadNORRATROFile { public static string strCurPrjName = ""; } }
