/*
 * Parsing helpers that never throw on bad text. Each trims the input, treats null as empty, and
 * returns a default when parsing fails; ToDateInt packs a date into an eight-digit number.
 */
using System;

namespace NormeTra.Net.Unit
{
    /// <summary>
    /// 类型转换，转换失败时返回默认值
    /// </summary>
    public static class Converter
    {
        public static int StrToInt(string str)
        {
            return StrToInt(str, 0);
        }

        public static int StrToInt(string str, int defValue)
        {
            int value;
            // " 42 " gives 42, while "4.2" or null gives defValue.
            return int.TryParse((str ?? "").Trim(), out value) ? value : defValue;
        }

        public static long StrToLong(string str)
        {
            return StrToLong(str, 0);
        }

        public static long StrToLong(string str, long defValue)
        {
            long value;
            return long.TryParse((str ?? "").Trim(), out value) ? value : defValue;
        }

        public static bool StrToBool(string str, bool defValue)
        {
            bool value;
            // Accepts "true" or "false" in any letter case first, then any integer, where nonzero
            // means true: "2" gives true, "0" gives false, and "yes" gives defValue.
            if (bool.TryParse((str ?? "").Trim(), out value))
                return value;
            int number;
            return int.TryParse((str ?? "").Trim(), out number) ? number != 0 : defValue;
        }

        public static float StrToFloat(object obj, float defValue)
        {
            float value;
            // Takes any object and parses its ToString text; null gives defValue.
            return obj != null && float.TryParse(obj.ToString().Trim(), out value) ? value : defValue;
        }

        public static float ObjectToFloat(object obj)
        {
            return StrToFloat(obj, 0F);
        }

        public static decimal ToDecimal(string str, decimal defValue)
        {
            decimal value;
            return decimal.TryParse((str ?? "").Trim(), out value) ? value : defValue;
        }

        public static DateTime StrToDateTime(string str)
        {
            DateTime value;
            // Parses with the current culture's formats. A failure gives DateTime.MinValue rather
            // than a caller-chosen default.
            return DateTime.TryParse((str ?? "").Trim(), out value) ? value : DateTime.MinValue;
        }

        /// <summary>
        /// 日期转为整数 yyyyMMdd
        /// </summary>
        public static int ToDateInt(DateTime date)
        {
            // Month 3 and day 5 add 300 + 5, so the last four digits read 0305.
            return date.Year * 10000 + date.Month * 100 + date.Day;
        }
    }
}
