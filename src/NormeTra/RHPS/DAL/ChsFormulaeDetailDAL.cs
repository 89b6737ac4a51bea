/*
 * Stores and reads the herb rows of a Chinese medicine formula in the ChsFormulaeDetail table
 * through AccessSQLHelper and OleDb parameters. Rows are inserted one at a time from a
 * ChsFormulaeDetail, while reads and deletes work on all rows of one FormulaeID, formatted as a
 * number into the SQL. RelationID is kept by name: UpdateClearRelationID blanks it on every row,
 * and Update sets it on all rows sharing a Name. The class holds no state.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 中药方剂详细
    /// </summary>
    public class ChsFormulaeDetailDAL
    {
        #region SQL语句

        /// <summary>
        /// 插入
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO ChsFormulaeDetail( ID , FormulaeID ,RelationID,Name , [Count] ,Unit,UseWay ) VALUES(@ID ,@FormulaeID,@RelationID ,@Name , @Count ,@Unit,@UseWay)";
        
        /// <summary>
        /// 删除
        /// </summary>
        private const string SQL_DELETE = "delete from ChsFormulaeDetail where FormulaeID={0}";

        /// <summary>
        /// 查询
        /// </summary>
        private const string SQL_SELECT = "select * from ChsFormulaeDetail where FormulaeID={0} order by ID";

        /// <summary>
        /// select
        /// </summary>
        private const string SQL_SELECT_RLID = "select distinct Name,Unit,RelationID from ChsFormulaeDetail {0}";

        /// <summary>
        /// Update
        /// </summary>
        private const string SQL_EDIT_RLID = "Update ChsFormulaeDetail set RelationID=@RelationID where Name=@Name";

        /// <summary>
        /// Update
        /// </summary>
        private const string SQL_EDIT_RLID_ALL = "Update ChsFormulaeDetail set RelationID=''";
        #endregion



        /// <summary>
        /// 更新为空
        /// </summary>
        public int UpdateClearRelationID()
        {
            // Blanks RelationID on every row of the table, not just those of one formula.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_RLID_ALL, null);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="relationID"></param>
        /// <param name="name"></param>
        public int Update(string relationID, string name)
        {
            // Every row with this exact Name gets the new RelationID, across all formulas. Nulls
            // are sent as empty strings.
            OleDbParameter paraRelationID = new OleDbParameter("@RelationID", OleDbType.VarChar) { Value = relationID ?? string.Empty };
            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar) { Value = name ?? string.Empty };
            // The array order matches the placeholder order in SQL_EDIT_RLID, which OleDb binds by
            // position.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_RLID, new OleDbParameter[] { paraRelationID, paraName });
        }

        public DataTable GetFormulaeMdc(string where)
        {
            // The caller's text follows the FROM clause directly, so it must begin with WHERE if
            // it filters at all; an empty string returns every distinct Name, Unit and RelationID
            // combination.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_RLID, where), null);
        }

        /// <summary>
        /// 构造sqlParameter
        /// </summary>
        /// <param name="dictionaryMdc">字典</param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(ChsFormulaeDetail dictionaryMdc)
        {
            OleDbParameter paraId = new OleDbParameter("@ID", OleDbType.Integer) { Value = dictionaryMdc.ID };
            OleDbParameter paraFormulaeID = new OleDbParameter("@FormulaeID", OleDbType.Integer) { Value = dictionaryMdc.FormulaeID };
            OleDbParameter paraName = new OleDbParameter("@Name", OleDbType.VarChar, 20) { Value = dictionaryMdc.Name };
            // Count is sent as a single-precision float.
            OleDbParameter paraCount = new OleDbParameter("@Count", OleDbType.Single) { Value = dictionaryMdc.Count };
            OleDbParameter paraUnit = new OleDbParameter("@Unit", OleDbType.VarChar, 8) { Value = dictionaryMdc.Unit};
            OleDbParameter paraUseWay = new OleDbParameter("@UseWay", OleDbType.VarChar, 50) { Value = dictionaryMdc.UseWay};
            OleDbParameter paraRelationID = new OleDbParameter("@RelationID", OleDbType.VarChar, 25) { Value = dictionaryMdc.RelationID };

            // OleDb binds positionally, so this order must match SQL_INSERT's VALUES list: ID,
            // FormulaeID, RelationID, Name, Count, Unit, UseWay. Reordering either one would shift
            // values into the wrong columns.
            OleDbParameter[] param = new OleDbParameter[]{ paraId,paraFormulaeID, paraRelationID,paraName,paraCount, paraUnit, paraUseWay};
            return param;
        }

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="dirChsFormulae">方剂对象</param>
        public int Insert(ChsFormulaeDetail dirChsFormulae)
        {
            // ID is taken from the object, so the caller supplies the row key.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dirChsFormulae));
        }

        /// <summary>
        /// 根据方剂ID查询中药方剂详细
        /// </summary>
        /// <param name="FormulaeID">方剂ID</param>
        public DataTable GetChsFormulaeDetailByFormulaeID(int FormulaeID)
        {
            // The integer is formatted straight into the SQL text, and rows come back in ascending
            // ID order.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT, FormulaeID), null);
        }

        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        public int Delete(int parentId)
        {
            // parentId is the formula's ID, so this deletes every detail row of that formula, not
            // one row.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, parentId), null);
        }
    }
}
