/*
 * Maintains the DirFormulae table of formula dictionary entries through AccessSQLHelper. Each
 * entry carries a ParentID and a short Type code. GetDirFormulaeByType returns one type ordered by
 * parent and then ID, and GetDirFormulaeByName looks up a name under a single parent. Insert and
 * Update share GetParamArr, whose fixed order (ParentID, Name, Type, Description, ID) is the
 * positional binding order for SQL_UPDATE's SET list followed by its WHERE key.
 */
using System;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.Model;
namespace NormeTra.RHPS.DAL
{ /// <summary>
    /// 中药方剂数据库操作类
    /// </summary>
    public class DirFormulaeDAL
    {
        #region SQL语句

        /// <summary>
        /// 插入字典SQL
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO DirFormulae(ParentID ,Name ,Type  ,Description)
                                                                VALUES(ParentID ,Name ,Type  ,Description)";

        /// <summary>
        ///更新字典SQL
        /// </summary>
        private const string SQL_UPDATE = "UPDATE  DirFormulae SET ParentID=@ParentID ,Name=@Name ,Type =@Type ,Description=@Description WHERE [ID]=@ID";

        /// <summary>
        ///删除字典SQL
        /// </summary>
        private const string SQL_DELETE = "delete from DirFormulae where [ID]={0}";

        /// <summary>
        ///查询字典按ID查询SQL
        /// </summary>
        private const string SQL_SELECT_ID = "select * from DirFormulae where [ID]=@ID";

        /// <summary>
        ///查询字典按名称查询SQL
        /// </summary>
        private const string SQL_SELECT_NAME = "select * from DirFormulae where ParentID={0} and Name=@Name";

        /// <summary>
        ///查询字典按类型查询SQL
        /// </summary>
        private const string SQL_SELECT_TYPE = "select * from DirFormulae where Type=@Type order by  ParentID,ID";

        #endregion

        #region 公共方法

        /// <summary>
        /// 组装查询参数数组
        /// </summary>
        /// <param name="dirChsFormulae">方剂字典实体</param>
        private OleDbParameter[] GetParamArr(DirChsFormulae dirChsFormulae)
        {
            OleDbParameter paramParentID = new OleDbParameter("@ParentID", OleDbType.Integer);
            paramParentID.Value = dirChsFormulae.ParentID;

            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 30);
            paramName.Value = dirChsFormulae.Name;

            // Type is capped at 2 characters both here and in GetDirFormulaeByType, so both paths
            // bind the same width.
            OleDbParameter paramType = new OleDbParameter("@Type", OleDbType.VarChar, 2);
            paramType.Value = dirChsFormulae.Type;

            OleDbParameter paramDescription = new OleDbParameter("@Description", OleDbType.VarChar, 100);
            paramDescription.Value = dirChsFormulae.Description;

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = dirChsFormulae.ID;


            // Order matters because OleDb binds by position. This array lines up with SET
            // ParentID, Name, Type, Description and then WHERE [ID]. Insert passes this same
            // array.
            return new OleDbParameter[] { paramParentID, paramName, paramType, paramDescription, paramID };
        }

        /// <summary>
        /// 根据字典类型获取方剂字典数据
        /// </summary>
        /// <param name="type">方剂类型</param>
        public DataTable GetDirFormulaeByType(string type)
        {
            OleDbParameter paramType = new OleDbParameter("@Type", OleDbType.VarChar, 2);
            // A null type becomes an empty string, which matches only rows whose Type is empty.
            // Rows come back grouped by ParentID and ordered by ID within each parent.
            paramType.Value = type ?? string.Empty;

            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_TYPE, paramType);

        }

        /// <summary>
        /// 根据名称和父节点获取方剂字典数据
        /// </summary>
        /// <param name="name">名称</param>
        /// <param name="parentID">父节点ID</param>
        public DataTable GetDirFormulaeByName(string name, Int32 parentID)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 30);
            paramName.Value = name ?? string.Empty;

            // parentID is formatted into the text (5 gives "ParentID=5 and Name=@Name"), while the
            // name stays a bound parameter. A non-empty result means that parent already has an
            // entry with this name.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_NAME, parentID), paramName);

        }

        /// <summary>
        /// 根据ID获取方剂字典数据
        /// </summary>
        /// <param name="id">ID</param>
        public DataTable GetDirFormulaeByID(string id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            // The string id is assigned unchanged to an Integer parameter, so conversion is left
            // to execution time.
            paramID.Value = id;

            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, paramID);

        }
        /// <summary>
        /// 删除字典
        /// </summary>
        public Int32 Delete(Int32 id)
        {


            // Only the row with this ID is deleted; rows whose ParentID points at it are not
            // touched by this statement.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id));
        }

        /// <summary>
        /// 更新字典
        /// </summary>
        /// <param name="dirChsFormulae">方剂字典实体</param>
        public Int32 Update(DirChsFormulae dirChsFormulae)
        {

            // An ID that matches no row changes nothing.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(dirChsFormulae));
        }

        /// <summary>
        /// 插入字典数据
        /// </summary>
        /// <param name="dirChsFormulae">方剂字典实体</param>
        public Int32 Insert(DirChsFormulae dirChsFormulae)
        {

            // Reuses the five-parameter array built for Update, unchanged.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dirChsFormulae));
        }
        #endregion
    }
}
