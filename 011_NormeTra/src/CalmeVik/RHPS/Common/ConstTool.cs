using CalmeVik.RHPS.DBUtility;
namespace CalmeVik.RHPS.Common
{
    public class ConstTool
    {
        public const string SysPatientPicture = "\\SysPatientPicture\\";
    }
}
