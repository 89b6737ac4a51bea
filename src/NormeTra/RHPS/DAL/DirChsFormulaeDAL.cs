/*
 * Reads and maintains DirChsFormulae rows, which are formula entries grouped by ParentID and Type,
 * in an Access database through AccessSQLHelper and OleDb. OleDb matches parameters to
 * placeholders by position, so each statement's placeholder order has to match the order of the
 * parameter array it receives. Integer keys are put straight into the SQL text with string.Format.
 * Text values travel as parameters.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    ///中药方剂说明 DAL
    /// </summary>
    public class DirChsFormulaeDAL
    {
        #region SQL常量       

        private const string SQL_INSERT = @"INSERT INTO DirChsFormulae(ParentID ,Name ,Type  ,Description)
                                                                VALUES(ParentID ,Name ,Type  ,Description)";

        /// <summary>
        /// Placeholders run ParentID, Name, Type, Description, ID, the same order GetParamArr
        /// builds. Reordering either one would write values into the wrong columns.
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE  DirChsFormulae SET ParentID=@ParentID ,Name=@Name ,Type =@Type ,Description=@Description WHERE [ID]=@ID";
        /// <summary>
        /// The id is an int, so string.Format writes plain digits and needs no quoting.
        /// </summary>
        private const string SQL_DELETE = @"delete from DirChsFormulae where [ID]={0}";

        private const string SQL_SELECT_ID = @"select * from DirChsFormulae where [ID]=@ID";
        /// <summary>
        /// ParentID is put into the text through {0}, while Name is bound as the only parameter.
        /// </summary>
        private const string SQL_SELECT_NAME = @"select * from DirChsFormulae where ParentID={0} and Name=@Name";
        /// <summary>
        /// Ordering by ParentID then ID keeps the entries under one parent together and in the
        /// order they were created.
        /// </summary>
        private const string SQL_SELECT_TYPE = @"select * from DirChsFormulae where Type=@Type order by  ParentID,ID";

        #endregion
        #region 私有职能函数与方法
        /// <summary>
        /// 获取中药方剂说明参数集
        /// </summary>       
        private OleDbParameter[] GetParamArr(Model.DirChsFormulae dirChsFormulae)
        {
            // The array order ParentID, Name, Type, Description, ID must stay in step with
            // SQL_UPDATE, because the binding is by position.
            OleDbParameter pParentID = new OleDbParameter
                ("@ParentID", OleDbType.Integer); pParentID.Value = dirChsFormulae.ParentID;
            OleDbParameter pName = new OleDbParameter
                ("@Name", OleDbType.VarChar, 30); pName.Value = dirChsFormulae.Name;
            OleDbParameter pType = new OleDbParameter
                ("@Type", OleDbType.VarChar, 2); pType.Value = dirChsFormulae.Type;
            OleDbParameter pDescription = new OleDbParameter
                ("@Description", OleDbType.VarChar, 100); pDescription.Value = dirChsFormulae.Description;
            OleDbParameter pID = new OleDbParameter
                ("@ID", OleDbType.Integer); pID.Value = dirChsFormulae.ID;
            return new OleDbParameter[] { pParentID, pName, pType, pDescription, pID };
        }
        #endregion
        /// <summary>
        ///  查询基础信息_中药说明中指定类型方剂
        /// </summary>       
        public DataTable GetDirChsFormulaeByType(string type)
        {
            // A null type is replaced with an empty string so the parameter always has a value to
            // send.
            OleDbParameter pType = new OleDbParameter("@Type", OleDbType.VarChar); pType.Value = type ?? "";
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_TYPE, new OleDbParameter[] { pType });
        }
        /// <summary>
        ///  查询基础信息_中药说明中指定父类和名称名称的方剂
        /// </summary>       
        public DataTable GetDirChsFormulaeByName (string name, int parentID)
        {
            OleDbParameter pName = new OleDbParameter("@Name", OleDbType.VarChar); pName.Value = name ?? "";
            // parentID is formatted into the SQL as an integer, and name is the single positional
            // parameter.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_NAME, parentID), new OleDbParameter[] { pName });
        }
        /// <summary>
        ///  查询基础信息_中药说明中指定编号的方剂
        /// </summary>       
        public DataTable GetDirChsFormulaeByID(string id)
        {
            // The string id is given as-is to an Integer parameter.
            OleDbParameter pID = new OleDbParameter("@ID", OleDbType.Integer); pID.Value = id;
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { pID });
        }
        /// <summary>
        /// 基础信息_从数据库中删除一条记录
        /// </summary>
        /// <param name="id">方剂编号</param>
        /// <returns></returns>
        public int Delete(int id)
        {
           // The integer id is written into the DELETE text, so at most the row with that ID is
           // removed.
           return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE,  id ), null );
        }

        /// <summary>
        /// 修改数据库中一条记录
        /// </summary>
        /// <param name="dirChsFormulae">基础信息_中药说明实体类</param>
        /// <returns></returns>
        public int Update(Model.DirChsFormulae dirChsFormulae)
        {
            // ID comes last in both the array and the statement, so it binds to the WHERE clause.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE ,GetParamArr (dirChsFormulae));
        }
        
        /// <summary>
        /// 增加记录至数据库
        /// </summary>
        /// <param name="dirChsFormulae">基础信息_中药说明实体类</param>
        /// <returns></returns>
        public int Insert(Model.DirChsFormulae dirChsFormulae)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr( dirChsFormulae));
        }


    }
}
