/*
 * Holds one compile-time constant that other code passes to string.Format.
 */
namespace NormeTra.RHPS.Unit
{
   public class ConstCommon
    {
        /// <summary>
        /// Its one placeholder, {0}, receives the group number; other assemblies embed const
        /// values, so rebuild them after changing this.
        /// </summary>
        public const string GROUPNAME = "第{0}组";
    }
}
