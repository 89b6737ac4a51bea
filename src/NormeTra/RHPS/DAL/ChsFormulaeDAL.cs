/*
 * Reads and writes rows of the ChsFormulae table in an Access database through AccessSQLHelper.
 * Queries come back as DataTables and writes as affected-row counts. Rows form a tree through
 * ParentID, so the class looks rows up by ID, by parent, by parent and name, and by code prefix,
 * and deletes either one row or all rows under a parent. Insert and Update share the parameter
 * array from GetParamArr. OleDb binds parameters by position, not by name, so that array's order
 * has to follow the placeholder order in the SQL text.
 */
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class ChsFormulaeDAL
    {
        #region 私有字段
        private const string SQL_INSERT = "INSERT INTO ChsFormulae(  ChsCode ,Function ,MainFunction  ,Remark , ParentID ,Name) VALUES(@ChsCode ,@Function ,@MainFunction  ,@Remark , @ParentID ,@Name)";
        private const string SQL_EDIT = "UPDATE  ChsFormulae SET ChsCode=@ChsCode ,Function=@Function ,MainFunction =@MainFunction ,Remark=@Remark , ParentID=@ParentID ,Name =@Name  WHERE [ID]=@ID";
        /// <summary>
        /// {0} is the row ID and {1} the new ParentID, so Update(5, 2) runs "UPDATE ChsFormulae SET
        /// ParentID=2 WHERE [ID]=5".
        /// </summary>
        private const string SQL_EDIT_ID = "UPDATE  ChsFormulae SET  ParentID={1}   WHERE [ID]={0}";
        /// <summary>
        /// Matches on ParentID, so it removes every direct child of the given node and leaves the
        /// node itself in place.
        /// </summary>
        private const string SQL_DELETE = @"delete from ChsFormulae  WHERE ParentID={0}";
        private const string SQL_DELETE_ID = "delete from ChsFormulae  WHERE [ID]={0}";
        private const string SQL_SELECT_ID = "Select * from ChsFormulae  WHERE [ID]={0}";
        private const string SQL_SELECT_PARENT_ID = "Select * from ChsFormulae  WHERE ParentID={0} order by [ID]";
        /// <summary>
        /// Prefix search. Ordering by len(ChsCode) puts the shortest codes, those closest to the
        /// typed prefix, first.
        /// </summary>
        private const string SQL_SELECT_CHS = "Select * from ChsFormulae  WHERE ChsCode like @ChsCode order by len(ChsCode)";
        /// <summary>
        /// Sorting by ParentID first keeps the children of each parent together, in ID order within
        /// each group.
        /// </summary>
        private const string SQL_SELECT = "Select * from ChsFormulae order by ParentID ,[ID]";
        private const string SQL_SELECT_PARENTID_NAME = "Select * from ChsFormulae  WHERE ParentID={0} and Name=@Name";
        /// <summary>
        /// Returns at most one row: one whose ID is greater than the given ID and whose Function or
        /// MainFunction contains the search text.
        /// </summary>
        private const string SQL_SELECT_ID_FUNC = "Select top 1 * from ChsFormulae  WHERE [ID]>@ID and (Function like @Function or MainFunction  like @MainFunction)";
        #endregion
        public DataTable FindChsFormulae(string strID,string function)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = strID;
            OleDbParameter paramFunction = new OleDbParameter("@Function", OleDbType.VarChar);
            // Wrapping the text in % on both sides gives a contains match, so function "abc" is
            // tested as "%abc%" against both columns.
            paramFunction.Value = "%" + function + "%";
            OleDbParameter paramMainFunction = new OleDbParameter("@MainFunction", OleDbType.VarChar);
            paramMainFunction.Value = "%" + function + "%";
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID_FUNC, new OleDbParameter[] { paramID, paramFunction, paramMainFunction });
        }
        #region 私有方法

        private OleDbParameter[] GetParamArr(ChsFormulae dictionaryMdc)
        {
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 15);
            paramChsCode.Value = dictionaryMdc.ChsCode;
            OleDbParameter paramFunction = new OleDbParameter("@Function", OleDbType.VarChar, 50);
            paramFunction.Value = dictionaryMdc.Function;
            OleDbParameter paramMainFunction = new OleDbParameter("@MainFunction", OleDbType.VarChar, 200);
            paramMainFunction.Value = dictionaryMdc.MainFunction;
            OleDbParameter paramRemark = new OleDbParameter("@Remark", OleDbType.VarChar, 255);
            paramRemark.Value = dictionaryMdc.Remark;
            OleDbParameter paramParentID = new OleDbParameter("@ParentID", OleDbType.Integer);
            paramParentID.Value = dictionaryMdc.ParentID;
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 30);
            paramName.Value = dictionaryMdc.Name;
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.Integer);
            paramID.Value = dictionaryMdc.ID;
           

            OleDbParameter[] param = { paramChsCode
                                     ,paramFunction
                                     ,paramMainFunction
                                     ,paramRemark
                                     ,paramParentID
                                     ,paramName
                                     ,paramID
                                     };

            return param;
        }

        #endregion
        /// <summary>
        /// Only the name goes in as a parameter. The integer parentID is formatted straight into
        /// the SQL text.
        /// </summary>
        public DataTable GetChsFormulaeByName(int parentID, string name)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 30);
            paramName.Value = name;
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_PARENTID_NAME, parentID), new OleDbParameter[] { paramName });
        }
        public DataTable GetChsFormulaeByID(int ID)
        {

            // The integer ID is formatted into the SQL, so the query needs no parameters.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_ID, ID), null);
        }
        /// <summary>
        /// 获得所有记录
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsFormulae()
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT, null);
        }

        /// <summary>
        /// Rows come back in ID order. The result is empty for a node with no children.
        /// </summary>
        public DataTable GetChsFormulaeByParentID(int parentID)
        {
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_PARENT_ID, parentID), null);
        }
        public DataTable GetChsFormulaeByChsCode(string chsCode)
        {
            OleDbParameter paramChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar);
            // A trailing % makes this a prefix match. An empty chsCode becomes "%" and matches
            // every row with a non-null code.
            paramChsCode.Value = chsCode + "%";
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_CHS, new OleDbParameter[] { paramChsCode });
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="parentId">ParentID</param>
        /// <returns> 返回影响记录数</returns>
        public int Delete(int parentId)
        {
            // Returns the number of child rows removed, which is 0 when the parent has no
            // children.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, parentId), null);
        }
        /// <summary>
        /// 更具ID删除
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Delete(string Id)
        {
            // int.Parse throws a FormatException on non-numeric text before any SQL runs, so only
            // an integer reaches the statement.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE_ID, int.Parse(Id)), null);
        }
        /// <summary>
        /// 更具ID更新ParentID
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public int Update(int id, int parentID)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_ID, id,parentID), null);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="dirChsFormulae"></param>
        /// <returns></returns>
        public int Update(ChsFormulae dirChsFormulae)
        {
            // Rewrites all six data columns of the row whose ID equals the model's ID.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(dirChsFormulae));
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dirChsFormulae"></param>
        /// <returns></returns>
        public int Insert(ChsFormulae dirChsFormulae)
        {
            // Uses the same seven-entry array as Update.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dirChsFormulae));
        }
    }
}
