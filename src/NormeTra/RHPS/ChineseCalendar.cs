/*
 * Converts a Gregorian date into Chinese lunisolar parts and formats them as text. The constructor
 * does the conversion once, through the shared ChineseLunisolarCalendar, and stores the lunar
 * year, a leap-adjusted month and the day; the properties only format these values.
 * ChineseTwentyFourDay works from the Gregorian date alone, using the 21st-century solar-term
 * formula. DateMessage joins the other strings with the sexagenary stem, branch and zodiac animal.
 */
using System;
using System.Globalization;

namespace NormeTra.RHPS.Common
{
    /// <summary>
    /// 农历日期：公历日期对应的农历月日、干支年、生肖和二十四节气
    /// </summary>
    public class ChineseCalendar
    {
        private static readonly ChineseLunisolarCalendar lunar = new ChineseLunisolarCalendar();
        private static readonly string[] monthNames = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        private static readonly string[] dayNames = { "初", "十", "廿", "三" };
        private static readonly string[] numNames = { "十", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
        private const string Gan = "甲乙丙丁戊己庚辛壬癸";
        private const string Zhi = "子丑寅卯辰巳午未申酉戌亥";
        private const string Animals = "鼠牛虎兔龙蛇马羊猴鸡狗猪";
        private static readonly string[] weekNames = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
        // 二十四节气，从小寒起，每月两个
        private static readonly string[] termNames = { "小寒", "大寒", "立春", "雨水", "惊蛰", "春分", "清明", "谷雨", "立夏", "小满", "芒种", "夏至",
            "小暑", "大暑", "立秋", "处暑", "白露", "秋分", "寒露", "霜降", "立冬", "小雪", "大雪", "冬至" };
        // 21世纪节气通式 [Y*D+C]-L 的 C 值（D=0.2422，L 为闰年数）
        private static readonly double[] termC = { 5.4055, 20.12, 3.87, 18.73, 5.63, 20.646, 4.81, 20.1, 5.52, 21.04, 5.678, 21.37,
            7.108, 22.83, 7.5, 23.13, 7.646, 23.042, 8.318, 23.438, 7.438, 22.36, 7.18, 21.94 };

        private DateTime date;
        private int lunarYear, lunarMonth, lunarDay;
        private bool isLeapMonth;

        public ChineseCalendar(DateTime dt)
        {
            // Dates outside the range of ChineseLunisolarCalendar are rejected here, so the Get
            // calls below get only supported dates.
            if (dt < lunar.MinSupportedDateTime || dt > lunar.MaxSupportedDateTime)
            {
                throw new ChineseCalendarException("非法农历日期");
            }
            date = dt.Date;
            lunarYear = lunar.GetYear(date);
            int month = lunar.GetMonth(date);
            // GetLeapMonth gives the leap month's position in the year, or 0. With leap 5 (the
            // leap month after the fourth), month 5 becomes leap month 4 and month 6 becomes 5, so
            // lunarMonth stays in 1..12.
            int leap = lunar.GetLeapMonth(lunarYear);
            isLeapMonth = leap > 0 && month == leap;
            lunarMonth = (leap > 0 && month >= leap) ? month - 1 : month;
            lunarDay = lunar.GetDayOfMonth(date);
        }

        /// <summary>
        /// 公历日期，如 2024年12月18日
        /// </summary>
        public string DateShortString
        {
            get { return date.ToString("yyyy年M月d日"); }
        }

        /// <summary>
        /// 农历月日，如 冬月十八
        /// </summary>
        public string ChineseDateStringMD
        {
            get
            {
                // Days 10, 20 and 30 are special-cased. Otherwise the tens digit picks the prefix
                // and the ones digit the number: 18 gives 十八, 3 gives 初三, 21 gives 廿一.
                string day = lunarDay == 10 ? "初十" : lunarDay == 20 ? "二十" : lunarDay == 30 ? "三十" : dayNames[lunarDay / 10] + numNames[lunarDay % 10];
                return (isLeapMonth ? "闰" : "") + monthNames[lunarMonth - 1] + "月" + day;
            }
        }

        /// <summary>
        /// 当天的节气，不是节气日时为空
        /// </summary>
        public string ChineseTwentyFourDay
        {
            get
            {
                int y = date.Year % 100;
                // Each month holds two terms, at indices Month*2-2 and Month*2-1 of termNames and
                // termC.
                for (int i = date.Month * 2 - 2; i < date.Month * 2; i++)
                {
                    // The first four terms fall in January and February, so their leap-year count
                    // L is taken from the previous year.
                    int leapYears = (i < 4 ? y - 1 : y) / 4;
                    // E.g. y = 24 and 立春 (i = 2): int(24*0.2422 + 3.87) = 9, minus L = 23/4 = 5,
                    // gives day 4 of February.
                    if ((int)(y * 0.2422 + termC[i]) - leapYears == date.Day)
                    {
                        return termNames[i];
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// 日期说明：公历日期、星期、农历干支年、生肖、农历月日和节气
        /// </summary>
        public string DateMessage
        {
            get
            {
                // GetSexagenaryYear returns 1..60. E.g. 41 gives cycle 40, so Gan[0] 甲, Zhi[4] 辰
                // and Animals[4] 龙.
                int cycle = lunar.GetSexagenaryYear(date) - 1;
                // Trim drops the trailing space left when the day has no solar term.
                return string.Format("{0} {1}\n农历{2}{3}年（{4}年）{5} {6}", DateShortString, weekNames[(int)date.DayOfWeek],
                    Gan[cycle % 10], Zhi[cycle % 12], Animals[cycle % 12], ChineseDateStringMD, ChineseTwentyFourDay).Trim();
            }
        }
    }
}
