/*
 * Holds pharmacy user accounts and their permissions: each user names a role by RoleID, and each
 * RolePermission pairs a role ID with a permission code.
 */
namespace NormeTra.RHPS.Model
{
    /// <summary>
    /// 药房用户
    /// </summary>
    public class UserInfo
    {
        public int ID;
        public string Name;
        public string Password;
        public int RoleID;
        public bool IsEffective;
    }

    public class Role
    {
        public int ID;
        public string Name;
    }

    public class RolePermission
    {
        public int RoleID;
        public string Code;
    }

    public class Permission
    {
        public string Code;
        public string Name;
        public string Key;
    }
}
