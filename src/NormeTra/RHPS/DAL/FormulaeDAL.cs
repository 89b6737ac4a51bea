/*
 * Manages prescription formulas in the Formulae table through AccessSQLHelper over OleDb, with
 * each formula linked to a parent by ParentID. Insert returns the new autonumber ID, one Update
 * overload rewrites a formula's fields and the other only moves it under a new parent. Reads
 * return one formula, all formulas ordered by parent, or the formulas whose name, diagnosis or
 * detail-line name contains a search term. Parameterized statements depend on the array order from
 * GetParamArr, while numeric IDs are formatted straight into the SQL text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 病历处方管理系统类
    /// </summary>
    public class FormulaeDAL
    {
        // SQL语句
        //插入处方
        private const string SQL_INSERT = "INSERT INTO Formulae(ClinicalDiagnosis,Remark , ParentID ,Name,[Type]) VALUES(@ClinicalDiagnosis,@Remark , @ParentID ,@Name,@Type)";

        //修改处方
        private const string SQL_UPDATE = "UPDATE  Formulae SET ClinicalDiagnosis=@ClinicalDiagnosis,Remark=@Remark, ParentID=@ParentID,Name=@Name WHERE [ID]={0}";

        //修改父ID
        private const string SQL_EDIT_ID = "UPDATE  Formulae SET  ParentID={1}   WHERE [ID]={0}";

        // SQL语句
        private const string SQL_DELETE_ID = "delete from Formulae  WHERE [ID]={0}";

        /// <summary>
        /// 获取参数列表
        /// </summary>
        /// <param name="formulae">处方模型</param>
        /// <returns>参数列表</returns>
        private OleDbParameter[] GetParamArr(Formulae formulae)
        {

            // OleDb binds parameters by position, not by name, so the array order below decides
            // which value fills which placeholder.
            OleDbParameter paramParentID = new OleDbParameter("@ParentID", OleDbType.Integer);
            paramParentID.Value = formulae.ParentID;

            OleDbParameter paramClinicalDiagnosis = new OleDbParameter("@ClinicalDiagnosis", OleDbType.VarChar, 180);
            paramClinicalDiagnosis.Value = formulae.ClinicalDiagnosis;

            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 30);
            paramName.Value = formulae.Name;

            OleDbParameter paramRemark = new OleDbParameter("@Remark", OleDbType.VarChar, 100);
            paramRemark.Value = formulae.Remark;

            // SQL_UPDATE has no Type column in its SET list, so Update never writes Type; only the
            // INSERT stores it.
            OleDbParameter paramType = new OleDbParameter("@Type", OleDbType.Integer);
            paramType.Value = formulae.Type;

            // The order ClinicalDiagnosis, Remark, ParentID, Name, Type matches the INSERT values
            // list, and its first four entries match the SET list of SQL_UPDATE.
            OleDbParameter[] paramArr = new OleDbParameter[5] { paramClinicalDiagnosis, paramRemark, paramParentID, paramName, paramType };

            return paramArr;
        }

        /// <summary>
        /// 添加一套处方
        /// </summary>
        /// <param name="formulae">处方模型</param>
        /// <returns>添加返回ID，否则为0</returns>
        public int Insert(Formulae formulae)
        {
            // ExecuteNonQuery returns the affected row count, not an ID, so FID is 1 after a
            // successful insert and the new key must be fetched separately.
            int FID=AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(formulae));
            // After at least one row is inserted, SELECT @@IDENTITY reads the autonumber just
            // assigned, so an assigned 42 becomes the return value; otherwise the caller gets 0.
            if (FID > 0)
                return Convert.ToInt32(AccessSQLHelper.ExecuteScalar(System.Data.CommandType.Text, " SELECT @@IDENTITY", null));
            else
                return 0;
        }
        /// <summary>
        /// 更新一套处方
        /// </summary>
        /// <param name="formulae">处方模型</param>
        /// <returns>添加成功影响行数</returns>
        public int Update(Formulae formulae)
        {
            // The row ID is formatted into the text while the other fields travel as parameters;
            // because the ID is an int, only digits reach the WHERE clause.
            return AccessSQLHelper.ExecuteNonQuery(System.Data.CommandType.Text, string.Format(SQL_UPDATE, formulae.ID), GetParamArr(formulae));
        }

        /// <summary>
        /// 更新父ID
        /// </summary>
        /// <param name="id">处方ID</param>
        /// <param name="parentID">新的父节点</param>
        /// <returns>添加成功影响行数</returns>
        public int Update(int id,int parentID)
        {
            // Arguments fill the placeholders by index, not by where they appear in the string, so
            // Update(7, 3) yields UPDATE Formulae SET ParentID=3 WHERE [ID]=7.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_ID, id,parentID), null);
        }

        /// <summary>
        /// 删除处方
        /// </summary>
        /// <param name="Id">处方ID</param>
        /// <returns>删除成功影响行数</returns>
        public int Delete(string Id)
        {
            // int.Parse turns the string into a number before it is formatted into the statement,
            // so a null or non-numeric Id throws before any SQL runs.
            return AccessSQLHelper.ExecuteNonQuery(System.Data.CommandType.Text, string.Format(SQL_DELETE_ID, int.Parse(Id)), null);
        }

        /// <summary>
        /// 查询处方的基本信息
        /// </summary>
        /// <param name="id">处方ID</param>
        /// <returns>含有处方信息的数据行</returns>
        public DataTable GetFormulae(int id)
        {
            string str = "select * from Formulae where ID={0}";
            // Returns the single row for that ID, or no rows when the ID is absent.
            return AccessSQLHelper.ExecuteDataTable(string.Format(str,id));
        }
        /// <summary>
        /// 查询所有的处方
        /// </summary>
        /// <returns>含有处方信息的数据行</returns>
        public DataTable GetFormulae()
        {
            string str = "select * from Formulae order by ParentID";
            // Sorting by ParentID puts formulas that share a parent next to each other.
            return AccessSQLHelper.ExecuteDataTable(str);
        }


        /// <summary>
        /// 查找处方
        /// </summary>
        /// <returns>返回处方</returns>
        public DataTable FindFormulae(string content)
        {
            // The join through FormulaeMdcDetail means a formula with no detail rows is never
            // found, and distinct stops a formula that matches through several detail rows from
            // appearing more than once.
            string str = "select distinct Formulae.* from Formulae ,FormulaeMdcDetail where   Formulae.ID =FormulaeMdcDetail.FormulaeID  and (Formulae.Name like @Content1 or FormulaeMdcDetail.Name like @Content2 or Formulae.ClinicalDiagnosis like @Content3  )  ";

            // Wraps the term for a contains-match, so "ab" becomes "%ab%"; a null content
            // concatenates as empty and gives "%%".
            string pattern = "%" + content + "%";
            // Each LIKE placeholder gets its own parameter carrying the same pattern, because
            // positional binding needs one value for every placeholder.
            OleDbParameter[] paramArr = new OleDbParameter[3] {
                new OleDbParameter("@Content1", OleDbType.VarChar) { Value = pattern },
                new OleDbParameter("@Content2", OleDbType.VarChar) { Value = pattern },
                new OleDbParameter("@Content3", OleDbType.VarChar) { Value = pattern } };

            return AccessSQLHelper.ExecuteDataTable(str, paramArr);
        }
    }
}
