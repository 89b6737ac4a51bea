/*
 * Shares one label format string across the program.
 */
namespace CalmeVik.ZALRIMEX.Unit
{
    public class ConstCommon
    {
        /// <summary>
        /// Composite format whose {0} slot takes the group number, so 3 yields 第3组.
        /// </summary>
        public const string GROUPNAME = "第{0}组";
    }
}
