/*
 * Keeps the Permission table of interface resources, each row having a four-character Code, a Name
 * and a Key. The root query takes codes ending in "00", and the sub-item query takes codes that
 * start with a given prefix, leaving out that prefix followed by "00". Insert and Update build
 * their parameters through GetParamArr, and every call goes through the static CP_DB helpers.
 */
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
using System.Data;
using System.Data.SqlClient;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 界面资源表
    /// </summary>
    public class CP_PermissionDAL
    {
        #region 改变参数
        /// <summary>
        /// 插入SQL语句
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO Permission(Code,Name,[Key]) VALUES(@Code,@Name,@Key)";

        /// <summary>
        /// 编辑信息
        /// </summary>
        private const string SQL_EDIT = "UPDATE  Permission SET Name=@Name ,[Key]=@Key WHERE Code=@Code";

        /// <summary>
        /// 删除ID
        /// </summary>
        private const string SQL_DELETE_ID = "delete Permission where Code=@Code";

        /// <summary>
        /// 删除 (危险定义，请慎用)。
        /// </summary>
        private const string SQL_DELETE = "delete Permission ";

        /// <summary>
        /// 按ID查询SQL语句
        /// </summary>
        private const string SQL_SELECT_ID = "Select Code,Name from  Permission where Code=@Code";

        /// <summary>
        /// 查询SQL语句
        /// </summary>
        private const string SQL_SELECT = "Select Code,Name from  Permission";

        /// <summary>
        /// Any code ending in "00" counts as a root, for example "0100" and "0200". Roots come back
        /// in descending code order, so "0200" precedes "0100".
        /// </summary>
        private const string SQL_SELECT_ROOT = "Select distinct Code,Name from  Permission where Code like '%00' order by Code desc";

        private const string SQL_SELECT_SUBITEM = "Select distinct Code,Name from  Permission where Code like @PreCode + '%' and Code<>@PreCode + '00' order by Code ";

        #endregion

        #region 构造插入数据的参数列表
        private SqlParameter[] GetParamArr(Permission permission)
        {
            SqlParameter paraCode = new SqlParameter("@Code", SqlDbType.VarChar, 4);
            paraCode.Value = permission.Code;
            SqlParameter paraName = new SqlParameter("@Name", SqlDbType.VarChar, 20);
            paraName.Value = permission.Name;
            SqlParameter paraKey = new SqlParameter("@Key", SqlDbType.VarChar, 20);
            paraKey.Value = permission.Key;
            SqlParameter[] parArr = { paraCode, paraName, paraKey };
            return parArr;
        }

        #endregion

        /// <summary>
        /// 按编码前缀查询子项
        /// </summary>
        /// <param name="preCode"></param>
        /// <returns></returns>
        public DataTable GetPermissionSubItem(string preCode)
        {
            SqlParameter paraPreCode = new SqlParameter("@PreCode", SqlDbType.VarChar, 4);
            // A null prefix becomes an empty string, so LIKE '%' matches every code and only a
            // code of exactly "00" is left out.
            paraPreCode.Value = preCode ?? string.Empty;
            SqlParameter[] parArr = { paraPreCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_SUBITEM, parArr);
        }

        /// <summary>
        /// 查询所有根节点
        /// </summary>
        /// <returns></returns>
        public DataTable GetPermissionRoot()
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_ROOT);
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetPermission()
        {
            // Both SELECT queries return only Code and Name, and Key is not read back.
            return CP_DB.ExecuteDataTable(SQL_SELECT);
        }

        /// <summary>
        /// 按ID查询
        /// </summary>	
        /// <returns></returns>
        public DataTable GetPermission(int code)
        {
            SqlParameter paraCode = new SqlParameter("@Code", SqlDbType.VarChar, 4);
            // The number is zero-padded to four digits to match the stored text codes, so 7
            // becomes "0007" and 101 becomes "0101".
            paraCode.Value = code.ToString("D4");
            SqlParameter[] parArr = { paraCode };
            return CP_DB.ExecuteDataTable(SQL_SELECT_ID, parArr);
        }

        /// <summary>
        /// 插入数据
        /// </summary>	
        /// <returns></returns>
        public int Insert(Permission permission)
        {

            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(permission));
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <returns></returns>
        public int Update(Permission permission)
        {
            // Rows are found by Code, so Update changes Name and Key but never the code itself.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(permission));
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // There is no WHERE clause, so this deletes every row of Permission.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete(string code)
        {
            SqlParameter paraCode = new SqlParameter("@Code", SqlDbType.VarChar, 4);
            paraCode.Value = code;
            SqlParameter[] parArr = { paraCode };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, parArr);
        }
    }
}
