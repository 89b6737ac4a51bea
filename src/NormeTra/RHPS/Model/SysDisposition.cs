/*
 * Holds one configuration entry as an ID, key code, name and string value.
 */
namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysDisposition
    {
        public int ID;
        public string KeyCode;
        public string Name;
        public string Value;
    }
}
