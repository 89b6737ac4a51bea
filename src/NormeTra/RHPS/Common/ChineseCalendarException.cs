/*
 * Declares an exception type whose only constructor forwards its message to Exception.
 */
using System;

namespace NormeTra.RHPS.Common
{
    /*
* 异常类，农历日期超出范围将抛出此异常
*/

    public class ChineseCalendarException : Exception
    {
        public ChineseCalendarException(string msg) : base(msg) { }
    }
}
