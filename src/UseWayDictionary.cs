/*
 * Translates drug label text for administration route, dosing frequency, single-dose unit and
 * smallest unit into numeric code strings. Each Dictionary_ method builds its table once, keeps it
 * in a private static field, and returns that same instance on every later call. Each Get*Code
 * method first makes sure its table exists by calling the matching builder, then does an exact,
 * case-sensitive key lookup. When the lookup misses, it returns a fixed fallback code.
 * GetUseTimesCode also parses a count out of the text when the lookup misses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using NormeTra.BRIMETEC.PayBase;

public class UseWayDictionary
{
    /// <summary>
    /// 药品用法用量字典
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, string> Dictionary_UseWay()
    {
        // The cached table is returned as is, so changes made to it by a caller show up in every
        // later lookup.
        if (dictionary_UseWay != null)
        {
            return dictionary_UseWay;
        }
        // Add throws on a repeated key, so every key in each table must stay unique; different
        // keys may share a code.
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("口服", "100");
        dictionary.Add("直肠用药", "200");
        dictionary.Add("舌下用药", "300");
        dictionary.Add("注射用药", "400");
        dictionary.Add("皮下注射", "401");
        dictionary.Add("皮内注射", "402");
        dictionary.Add("肌肉注射", "403");
        dictionary.Add("静脉滴注", "404");
        // Two different labels both map to 404, so the mapping cannot be reversed from code back
        // to a single label.
        dictionary.Add("静脉注射", "404");
        dictionary.Add("吸人用药", "500");
        dictionary.Add("局部用药", "600");
        dictionary.Add("椎管内用药", "601");
        dictionary.Add("关节腔内用药", "602");
        dictionary.Add("胸膜腔用药", "603");
        dictionary.Add("腹腔用药", "604");
        dictionary.Add("阴道用药", "605");
        dictionary.Add("气管内用药", "606");
        dictionary.Add("滴眼", "607");
        dictionary.Add("滴鼻", "608");
        dictionary.Add("滴喉", "609");
        dictionary.Add("含化", "610");
        dictionary.Add("敷伤口", "611");
        dictionary.Add("擦皮肤", "612");
        dictionary.Add("其他局部用药途径", "699");
        dictionary.Add("其他用药途径", "900");

        // The flag is read only while the table is first built. Whatever it holds at that moment
        // decides for the life of the process whether "外用" (code "0") can be looked up.
        if (!IPay.IsYBPay) //如果不是医保则添加外用
        {
            dictionary.Add("外用", "0");
        }

        // Storing the table here is what later calls and GetUseWayCode rely on to skip rebuilding
        // it.
        dictionary_UseWay = dictionary;

        return dictionary_UseWay;
    }

    /// <summary>
    /// 药品用药次数字典
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, string> Dictionary_UseTimes()
    {
        if (dictionary_UseTimes != null)
        {
            return dictionary_UseTimes;
        }
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        // The keys include the full-width parentheses and Latin abbreviations, so a lookup only
        // matches text written exactly this way. Input such as "qd" alone falls through to the
        // parsing path in GetUseTimesCode.
        dictionary.Add("每天一次（qd）", "11");
        dictionary.Add("每天两次（bid）", "12");
        dictionary.Add("每天三次（tid）", "13");
        dictionary.Add("每天四次（qid）", "14");
        dictionary.Add("每天五次", "15");
        dictionary.Add("每天十次", "16");

        dictionary.Add("每周一次（qw）", "21");
        dictionary.Add("每周两次（biw）", "22");
        dictionary.Add("每周三次（tiw）", "23");

        dictionary.Add("每小时一次（qh）", "31");
        dictionary.Add("每2小时一次（q2h）", "32");
        dictionary.Add("每4小时一次（q4h）", "33");
        dictionary.Add("每5小时一次（q5h）", "34");
        dictionary.Add("每6小时一次（q6h）", "35");
        dictionary.Add("每8小时一次（q8h）", "36");
        dictionary.Add("每12小时一次（q12h）", "37");

        dictionary.Add("每晚一次（qn）", "41");
        dictionary.Add("隔天一次（qod）", "42");
        dictionary.Add("五天一次（q5d）", "43");
        dictionary.Add("十天一次（q10d）", "44");

        dictionary.Add("12小时维持", "51");
        dictionary.Add("24小时维持", "52");
        dictionary.Add("立即（st）", "61");
        dictionary.Add("必要时使用（prn）", "62");

        dictionary_UseTimes = dictionary;

        return dictionary_UseTimes;
    }

    /// <summary>
    /// 药品单次剂量单位字典
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, string> Dictionary_PerUnit()
    {
        if (dictionary_PerUnit != null)
        {
            return dictionary_PerUnit;
        }
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        // Each unit appears as both a Chinese name and a Latin abbreviation with the same code.
        // Matching is case-sensitive, so "G" or "ML" miss and fall back to "8" in GetPerUnitCode.
        dictionary.Add("克", "1");
        dictionary.Add("g", "1");
        dictionary.Add("毫克", "2");
        dictionary.Add("mg", "2");
        dictionary.Add("微克", "3");
        dictionary.Add("μg", "3");
        dictionary.Add("ug", "3");
        dictionary.Add("纳克", "4");
        dictionary.Add("ng", "4");
        dictionary.Add("升", "5");
        dictionary.Add("L", "5");
        dictionary.Add("毫升", "6");
        dictionary.Add("ml", "6");
        dictionary.Add("微升", "7");
        dictionary.Add("μl", "7");
        dictionary.Add("ul", "7");
        dictionary.Add("单位", "8");
        dictionary.Add("U", "8");
        dictionary.Add("千单位", "9");
        dictionary.Add("KU", "9");
        dictionary.Add("百万单位", "10");
        dictionary.Add("MU", "10");
        dictionary.Add("国际单位", "11");
        dictionary.Add("IU", "11");
        //按照中心的要求添加
        dictionary.Add("万单位", "12");
        dictionary.Add("千国际单位", "13");
        dictionary.Add("万国际单位", "14");
        dictionary.Add("百万国际单位", "15");

        dictionary_PerUnit = dictionary;

        return dictionary_PerUnit;
    }

    /// <summary>
    /// 药品最小单位字典
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, string> Dictionary_MinUnit()
    {
        if (dictionary_MinUnit != null)
        {
            return dictionary_MinUnit;
        }
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        // Codes 101 to 118 are the values GetMinUnitCode can return. Its fallback "107" is the
        // same code as "包".
        dictionary.Add("瓶", "101");
        dictionary.Add("片", "102");
        dictionary.Add("支", "103");
        dictionary.Add("粒", "104");
        dictionary.Add("袋", "105");
        dictionary.Add("枚", "106");
        dictionary.Add("包", "107");
        dictionary.Add("管", "108");
        dictionary.Add("丸", "109");
        dictionary.Add("贴", "110");
        dictionary.Add("揿", "111");
        dictionary.Add("喷", "112");
        dictionary.Add("安瓿", "113");
        dictionary.Add("张", "114");
        dictionary.Add("盒", "115");
        dictionary.Add("块", "116");
        dictionary.Add("锭", "117");
        dictionary.Add("卷", "118");

        dictionary_MinUnit = dictionary;

        return dictionary_MinUnit;
    }


    /// <summary>
    /// 药品最小单位字典
    /// </summary>
    /// <returns></returns>
    public static Dictionary<string, string> Dictionary_MinUnitUnPick()
    {
        // This table is cached in dictionary_MinUnitPick, and none of the Get*Code methods in this
        // class read it. Its 201–214 codes reuse several keys from the other smallest-unit table
        // with different values.
        if (dictionary_MinUnitPick != null)
        {
            return dictionary_MinUnitPick;
        }
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        dictionary.Add("箱", "201");
        dictionary.Add("瓶", "202");
        dictionary.Add("盒", "203");
        dictionary.Add("罐", "204");
        dictionary.Add("包", "205");
        dictionary.Add("袋", "206");
        dictionary.Add("板", "207");
        dictionary.Add("件", "208");
        dictionary.Add("支", "209");
        dictionary.Add("扎", "210");
        dictionary.Add("联", "211");
        dictionary.Add("筒", "212");
        dictionary.Add("桶", "213");
        dictionary.Add("管", "214");

        dictionary_MinUnitPick = dictionary;

        return dictionary_MinUnitPick;
    }


    /// <summary>
    /// 根据药品单次剂量单位返回单位代码
    /// </summary>
    /// <param name="perUnit"></param>
    /// <returns></returns>
    public static string GetPerUnitCode(string perUnit)
    {
        // The builder is called only for its side effect of filling the static field that the
        // lookup below reads.
        if (dictionary_PerUnit == null)
        {
            Dictionary_PerUnit();
        }

        // Empty or null input gives an empty code rather than the fallback.
        if (string.IsNullOrEmpty(perUnit))
        {
            return "";
        }
        // Unknown text returns "8", the same code as "单位" and "U". For example, "片" gives "8".
        return dictionary_PerUnit.Keys.Contains(perUnit) ? dictionary_PerUnit[perUnit] : "8";
    }


    /// <summary>
    /// 根据药品单次剂量最小单位返回单位代码
    /// </summary>
    /// <param name="minUnit"></param>
    /// <param name="unit"></param>
    /// <returns></returns>
    public static string GetMinUnitCode(string minUnit, string unit)
    {
        if (dictionary_MinUnit == null)
        {
            Dictionary_MinUnit();
        }
        // The first argument is tried first and the second is only a backup. For example, ("片",
        // "盒") gives "102", while ("颗", "盒") gives "115".
        if (!string.IsNullOrEmpty(minUnit) && dictionary_MinUnit.Keys.Contains(minUnit))
        {
            return dictionary_MinUnit[minUnit];
        }
        if (!string.IsNullOrEmpty(unit) && dictionary_MinUnit.Keys.Contains(unit))
        {
            return dictionary_MinUnit[unit];
        }
        // Reached when neither argument is a key, including when both are null or empty.
        return "107";
    }


    /// <summary>
    /// 根据药品用法用量返回代码
    /// </summary>
    /// <param name="payWay"></param>
    /// <returns></returns>
    public static string GetUseWayCode(string payWay)
    {
        if (dictionary_UseWay == null)
        {
            Dictionary_UseWay();
        }
        if (string.IsNullOrEmpty(payWay))
        {
            return "";
        }
        // Unknown routes default to "100", the "口服" code, so any non-empty text always yields a
        // code.
        return dictionary_UseWay.Keys.Contains(payWay) ? dictionary_UseWay[payWay] : "100";
    }

    /// <summary>
    /// 根据药品用药频率返回代码
    /// </summary>
    /// <param name="useTimes"></param>
    /// <param name="timesUnit"></param>
    /// <returns></returns>
    public static string GetUseTimesCode(string useTimes, string timesUnit)
    {
        if (dictionary_UseTimes == null)
        {
            Dictionary_UseTimes();
        }
        // An empty code comes back only when both arguments are empty. If only one is empty, the
        // method continues.
        if (string.IsNullOrEmpty(useTimes) && string.IsNullOrEmpty(timesUnit))
        {
            return "";
        }
        // An exact key match wins over any parsing of the count.
        if (!string.IsNullOrEmpty(useTimes) && dictionary_UseTimes.Keys.Contains(useTimes))
        {
            return dictionary_UseTimes[useTimes];
        }
        // Keeps only the digits, so "3次" becomes "3" and "1-2" becomes "12". Null is treated as
        // empty, which gives an empty string here.
        string rep = Regex.Replace(useTimes ?? "", @"[^0-9]+", "").Trim();
        switch (timesUnit)
        {
            // Any hourly unit gives "31" whatever the count, so "2" with "小时" still yields "31",
            // not the q2h code.
            case "小时":
                return "31";
            case "日":
            case "天":
                switch (rep)
                {
                    case "1":
                        return "11";
                    case "2":
                        return "12";
                    case "3":
                        return "13";
                    case "4":
                        return "14";
                    case "5":
                        return "15";
                    // Any other count, including an empty one or "10", falls to "16". For example,
                    // "7" with "天" gives "16".
                    default:
                        return "16";
                }
            case "周":
                switch (rep)
                {
                    case "1":
                        return "21";
                    case "2":
                        return "22";
                    // Counts other than 1 and 2 are mapped to "23". For example, "3" with "周"
                    // gives "23", and so does "5".
                    default:
                        return "23";
                }
        }
        // Any other unit, including a null one, gives "62".
        return "62";
    }

    /// <summary>
    /// Each field stays null until its builder runs once, and is never reset afterwards.
    /// </summary>
    private static Dictionary<string, string> dictionary_UseWay = null;
    private static Dictionary<string, string> dictionary_UseTimes = null;
    private static Dictionary<string, string> dictionary_PerUnit = null;
    private static Dictionary<string, string> dictionary_MinUnit = null;
    private static Dictionary<string, string> dictionary_MinUnitPick = null;
}
