/*
 * Maps section keys to parameter-name expressions and turns those expressions into millimetre
 * dimensions of a Revit element. GetSectionBandH picks expressions by their position in the values
 * list, based on the shape named by the first value. GetLenParaValue evaluates each expression by
 * splitting it with SplitParaString into names and signs, then reading each parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using RevitTool;

public class PiSection
{
    public Dictionary<string, string> paraValue = new Dictionary<string, string>();
    public int secType = 0;
    public string GetParaName(string strSec)
    {
        // Matching is by substring, so the first key containing strSec wins; null is returned when
        // none does.
        var key = paraValue.Keys.FirstOrDefault(e => e.Contains(strSec));
        if (key != null)
        {
            return paraValue[key];
        }
        return null;
    }
    public List<string> GetLenParaName()
    {
        var ret = new List<string>();
        var paraNames = paraValue.Values.ToList();
        // Skips the first value and the last one; two or fewer values give an empty list.
        for (int i=1;i<paraValue.Count-1;i++)
        {
            ret.Add(paraNames[i]);
        }
        return ret;
    }

    public void GetSectionBandH(Element elem,ref double B,ref double H)
    {
        var paraNames = paraValue.Values.ToList();
        if (paraNames[0].Contains("圆"))
        {
            B = GetLenParaValue(elem, paraNames[1]);
            H = GetLenParaValue(elem, paraNames[1]);
        }
        else if(paraNames[0].Contains("工字"))
        {
            B = GetLenParaValue(elem, paraNames[3]);
            H = GetLenParaValue(elem, paraNames[2]);
        }
        else if (paraNames[0].Contains("槽"))
        {
            // For a channel, B is value 1 plus value 5 and H is value 2, so at least six values
            // are needed.
            B = GetLenParaValue(elem, paraNames[1])+ GetLenParaValue(elem, paraNames[5]);
            H = GetLenParaValue(elem, paraNames[2]);
        }
        else
        {
            B = GetLenParaValue(elem, paraNames[1]);
            H = GetLenParaValue(elem, paraNames[2]);
        }
        // Rounds to whole millimetres, e.g. 199.6 becomes 200.
        B = (int)Math.Round(B); H = (int)Math.Round(H);
    }

    /// <summary>
    /// E.g. "b+tw-r" gives strPara [b, tw, r] and signList [+, -]; strPara always gets one more
    /// entry than signList.
    /// </summary>
    public void SplitParaString(string strContent, ref List<string> strPara, ref List<char> signList)
    {
        string str = "";
        for (int i = 0; i < strContent.Length; i++)
        {
            char ch = strContent[i];
            if (ch == '-' || ch == '+')
            {
                 strPara.Add(str); str = "";
                 signList.Add(ch);
            }
            else
            {
                str += ch;
            }
        }
        strPara.Add(str);
    }
    public double GetLenParaValue(Element elem, string paraName)
    {
        List<string> names = new List<string>(); List<char> signs = new List<char>();
        SplitParaString(paraName, ref names, ref signs);
        if (names.Count < 1) return 1;
        // Revit lengths are in feet, and 304.8 converts each to millimetres before combining.
        double result = elem.GetParaValue<double>(names[0]) * 304.8;
        // signs[i] applies names[i+1] to the running result, left to right.
        for (int i = 0; i < signs.Count; i++)
        {
            double num1 = elem.GetParaValue<double>(names[i + 1]) * 304.8;
            char ch = signs[i];
            if (ch == '+')
            {
                result = result + num1;
            }
            else if (ch == '-')
            {
                result = result - num1;
            }
        }
        return result;
    }
}
