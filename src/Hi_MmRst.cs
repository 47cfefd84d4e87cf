/*
 * Holds one comparison record between a Revit element and its counterpart in the structural model.
 * The r-prefixed fields are the Revit side and the y-prefixed fields are the other side. Fields
 * left at their defaults (-1, empty text, 0) mark data that was not filled in for that record.
 */
using Autodesk.Revit.DB;
using RevitGeo;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 模型匹配结果信息
/// </summary>
public class Hi_MmRst
{
    public int nRvtID = -1;    //Revit构件Id
    public int nNorratroID = -1;    //YJK构件Id
    public Mi_XYZ rPt1 = new Mi_XYZ();   //Revit构件第一端点
    public Mi_XYZ rPt2 = new Mi_XYZ();     //Revit第二端点
    public Mi_XYZ yPt1 = new Mi_XYZ();   //YJK构件第一端点
    public Mi_XYZ yPt2 = new Mi_XYZ();    //YJK第二端点
    public int yFlrNo = -1;     //当前构件所在楼层
    public string rLevel = "";      //Revit构件参照标高
    public string rSec = "";    //Revit相对应构件的截面的厚度(可能是板厚，梁高等)
    public string ySec = "";    //YJK构件的截面的厚度(可能是板厚，梁高等)
    public string secTip = "";    //截面厚度方面的提示，比如空/300
    public string lenTip = "";    //构件长度方面的提示，比如空/4000
    public int rHiddfB = 0;    //Revit构件底部偏移量
    public int yHiddfB = 0;    //YJK构件底部偏移量
    public int rHiddfT = 0;    //Revit构件顶部偏移量
    public int yHiddfT = 0;    //YJK构件顶部偏移量
    public int rRotation = 0;    //Revit构件旋转角度
    public int yRotation = 0;    //YJK构件旋转角度

    /// <summary>
    /// 返回YJK的截面相关数据
    /// </summary>
    /// <returns></returns>
    public List<int> ReturnNorratroSec()
    {
        var strArrNum = new List<int>();
        // Spaces are removed and the text is split on '-'. Only a two-part result is used: its
        // second part is split on 'X' and converted to integers, so "B - 200X500" gives [200,
        // 500]. Any other part count returns an empty list.
        var strArr = this.ySec.Replace(" ", "").Split(new char[] { '-' });
        if (strArr.Length == 2)
        {
            var numStr = strArr[1].Split(new char[] { 'X' }).ToList();
            strArrNum = numStr.ConvertAll(delegate (string e) { return Convert.ToInt32(e); });

        }
        return strArrNum;
    }
}
