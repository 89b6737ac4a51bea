/*
 * Reads and writes the DirMedicalRecords table in an Access database through AccessSQLHelper,
 * using OleDb parameters. Update and Insert both take their values from GetParamArr. The lookups
 * filter by type, by name under a parent, or by ID, and Delete removes one row by ID.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;


namespace NormeTra.RHPS.DAL
{
    public class DirMedicalRecordsDAL
    {
        #region SQL 语句
        private const string SQL_INSERT = @"INSERT INTO DirMedicalRecords(ParentID ,Name ,Type  ,Description)
                                                                VALUES(ParentID ,Name ,Type  ,Description)";

        /// <summary>
        /// OleDb binds parameters by position, not by name. GetParamArr must therefore list them in
        /// this order: ParentID, Name, Type, Description, and finally ID for the WHERE clause.
        /// </summary>
        private const string SQL_UPDATE = "UPDATE  DirMedicalRecords SET ParentID=@ParentID ,Name=@Name ,Type =@Type ,Description=@Description WHERE [ID]=@ID";


        /// <summary>
        /// Delete fills {0} with an int through string.Format, so only digits reach the SQL; for
        /// example, 12 gives "... where [ID]=12".
        /// </summary>
        private const string SQL_DELETE = "delete from DirMedicalRecords where [ID]={0}";

        private const string SQL_SELECT_ID = "select * from DirMedicalRecords where [ID]=@ID";

        private const string SQL_SELECT_NAME = "select * from DirMedicalRecords where ParentID={0} and Name=@Name";
        /// <summary>
        /// Sorting by ParentID and then ID keeps rows with the same parent together, in ID order.
        /// </summary>
        private const string SQL_SELECT_TYPE = "select * from DirMedicalRecords where Type=@Type order by  ParentID,ID";



        #endregion
        #region 插入更新数据库语句对象
        //插入更新数据库语句对象
        private OleDbParameter[] GetParamArr(DirMedicalRecords dirChsFormulae)
        {
            // ID comes last because SQL_UPDATE uses it only as the WHERE key, after the four SET
            // values.
            OleDbParameter spam1 = new OleDbParameter("@ParentID", OleDbType.Integer);
            spam1.Value = dirChsFormulae.ParentID;
            OleDbParameter spam2 = new OleDbParameter("@Name", OleDbType.VarChar, 30);
            spam2.Value = dirChsFormulae.Name;
            OleDbParameter spam3 = new OleDbParameter("@Type", OleDbType.VarChar, 2);
            spam3.Value = dirChsFormulae.Type;
            OleDbParameter spam4 = new OleDbParameter("@Description", OleDbType.VarChar, 100);
            spam4.Value = dirChsFormulae.Description;
            OleDbParameter spam5 = new OleDbParameter("@ID", OleDbType.Integer);
            spam5.Value = dirChsFormulae.ID;
            OleDbParameter[] cmdParms = 
			{
                    spam1,spam2,spam3,spam4,spam5
					};
            return cmdParms;
        }

        #endregion

        #region 数据库查询方法
        /// <summary>
        /// 返回 Dir_Chs_Formulae 类型属性值
        /// </summary>
        public DataTable GetDirMedicalRecordsByType(string type)
        {
            OleDbParameter spam1 = new OleDbParameter("@Type", OleDbType.VarChar);
            // A null type is sent as an empty string, which matches only rows whose Type is empty.
            spam1.Value = type ?? string.Empty;
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_TYPE, new OleDbParameter[] { spam1 });

        }


        // 数据库查询  Dir_Chs_FormulaeBy名称

        public DataTable GetDirMedicalRecordsByName(string name, int parentID)
        {
            OleDbParameter spam1 = new OleDbParameter("@Name", OleDbType.VarChar);
            spam1.Value = name ?? string.Empty;
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_NAME, parentID), new OleDbParameter[] { spam1 });

        }

        // 数据库查询  Dir_Chs_FormulaeByID

        public DataTable GetDirMedicalRecordsByID(string id)
        {
            OleDbParameter spam1 = new OleDbParameter("@ID", OleDbType.Integer);
            // The string id is assigned unchanged to an Integer parameter.
            spam1.Value = id;
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { spam1 });

        }
        #endregion

        #region 数据库删除
        /// <summary>
        /// 数据库删除
        /// </summary>
        public int Delete(int id)
        {

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, id), null);


        }
        #endregion

        #region 数据库更新

        /// <summary>
        /// 数据库更新
        /// </summary>
        public int Update(DirMedicalRecords dirChsFormulae)
        {

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(dirChsFormulae));
        }
        #endregion

        #region 向数据库里插入数据
        /// <summary>
        ///  向数据库里插入数据
        /// </summary>
        public int Insert(DirMedicalRecords dirChsFormulae)
        {

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(dirChsFormulae));

        }
        #endregion
    }
}
