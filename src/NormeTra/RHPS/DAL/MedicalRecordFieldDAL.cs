/*
 * Reads and writes MedicalRecordField rows, the detail entries filed under a parent directory by
 * ParentID, in an Access database through AccessSQLHelper. GetParamArr builds the shared ParentID,
 * Name and Content parameters. Update appends the ID parameter after them because the OleDb
 * provider binds parameters by position, not by name. Deletions and lookups work either on one ID
 * or on all rows of one ParentID.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;


namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 病历取值范围（病历目录下的明细）
    /// </summary>
    public class MedicalRecordFieldDAL
    {
        #region SQL 语句
        private const string SQL_INSERT = @"INSERT INTO MedicalRecordField(ParentID ,Name ,Content)
                                                                VALUES(@ParentID ,@Name ,@Content)";

        private const string SQL_UPDATE = "UPDATE  MedicalRecordField SET ParentID=@ParentID ,Name=@Name ,Content=@Content WHERE [ID]=@ID";

        private const string SQL_DELETE_ID = "delete from MedicalRecordField where [ID]=@ID";

        /// <summary>
        /// Used by Delete(int) to clear all details of one parent at once.
        /// </summary>
        private const string SQL_DELETE_PARENTID = "delete from MedicalRecordField where ParentID=@ParentID";

        private const string SQL_SELECT_ID = "select * from MedicalRecordField where [ID]=@ID";

        /// <summary>
        /// Ordered by ID so the detail list of a parent comes back in a stable order.
        /// </summary>
        private const string SQL_SELECT_PARENTID = "select * from MedicalRecordField where ParentID=@ParentID order by ID";

        private const string SQL_SELECT = "select * from MedicalRecordField order by ParentID,ID";

        /// <summary>
        /// Returns one row with MaxID; when the parent has no details, the aggregate still yields a
        /// row, with a null MaxID.
        /// </summary>
        private const string SQL_SELECT_MAXID = "select max(ID) as MaxID from MedicalRecordField where ParentID=@ParentID";
        #endregion

        #region 插入更新数据库语句对象
        //插入更新数据库语句对象（不含ID）
        private OleDbParameter[] GetParamArr(MedicalRecordField medicalRecordField)
        {
            OleDbParameter spam1 = new OleDbParameter("@ParentID", OleDbType.Integer);
            spam1.Value = medicalRecordField.ParentID;
            OleDbParameter spam2 = new OleDbParameter("@Name", OleDbType.VarChar);
            spam2.Value = medicalRecordField.Name ?? string.Empty;
            OleDbParameter spam3 = new OleDbParameter("@Content", OleDbType.VarChar);
            spam3.Value = medicalRecordField.Content ?? string.Empty;
            // Order must follow the placeholder order in SQL_INSERT and SQL_UPDATE: ParentID,
            // Name, Content.
            OleDbParameter[] cmdParms = 
			{
                    spam1,spam2,spam3
					};
            return cmdParms;
        }

        /// <summary>
        /// Typed as Integer whatever object is passed, so the string IDs given to the lookup and
        /// delete methods are sent as integer parameters.
        /// </summary>
        private OleDbParameter GetIDParam(string name, object value)
        {
            OleDbParameter spam = new OleDbParameter(name, OleDbType.Integer);
            spam.Value = value;
            return spam;
        }
        #endregion

        #region 数据库查询方法
        public DataTable GetMedicalRecordFieldByParentID(string pid)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_PARENTID, GetIDParam("@ParentID", pid));
        }

        public DataTable GetMedicalRecordField(string id)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, GetIDParam("@ID", id));
        }

        public DataTable GetMedicalRecordField()
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT);
        }

        // 目录下的最大ID
        public DataTable GetMedicalRecordFieldMax(int id)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_MAXID, GetIDParam("@ParentID", id));
        }
        #endregion

        #region 数据库删除
        // 删除目录下的全部明细
        public int Delete(int parentId)
        {
            // Overloads are chosen by argument type: an int deletes every detail of that parent,
            // while a string deletes one row by ID, so passing an ID as an int would remove a
            // whole parent's details.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_PARENTID, GetIDParam("@ParentID", parentId));
        }

        public int Delete(string id)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, GetIDParam("@ID", id));
        }
        #endregion

        #region 数据库更新
        public int Update(MedicalRecordField medicalRecordField)
        {
            OleDbParameter[] cmdParms = GetParamArr(medicalRecordField);
            // The array is grown by one so @ID lands last, matching its position in the WHERE
            // clause of SQL_UPDATE.
            Array.Resize(ref cmdParms, cmdParms.Length + 1);
            cmdParms[cmdParms.Length - 1] = GetIDParam("@ID", medicalRecordField.ID);
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, cmdParms);
        }

        public int Insert(MedicalRecordField medicalRecordField)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(medicalRecordField));
        }
        #endregion
    }
}
