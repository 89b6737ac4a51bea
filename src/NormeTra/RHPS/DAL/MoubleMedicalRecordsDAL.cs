/*
 * Stores and reads medical record template rows in the MoubleMedicalRecord table through
 * AccessSQLHelper; each row holds a type, printer name, report name and name. Templates can be
 * listed in ID order, looked up by exact name or by ID, and removed by ID. Insert and Update both
 * bind the array from GetParamArr, whose order (Type, PrinterName, ReportName, Name, ID) matches
 * the placeholders positionally, with ID last for Update's WHERE clause.
 */
using System;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.Model;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 病历模板数据库操作类
    /// </summary>
    public class MoubleMedicalRecordsDAL
    {
       #region  SQL语句

       /// <summary>
       /// 插入SQL
       /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MoubleMedicalRecord(Type ,PrinterName ,ReportName,Name)
                                                                VALUES(@Type ,@PrinterName ,@ReportName,@Name )";

        /// <summary>
        /// 编辑SQL
        /// </summary>
        private const string SQL_UPDATE = "UPDATE  MoubleMedicalRecord SET Type=@Type ,PrinterName =@PrinterName,ReportName=@ReportName,Name =@Name where ID=@ID ";

        /// <summary>
        /// 通过名称查询SQL
        /// </summary>
        private const string SQL_SELECT_NAME = "Select * from MoubleMedicalRecord where Name=@Name";

        /// <summary>
        /// 通过ID查询SQL
        /// </summary>
        private const string SQL_SELECT_ID = "Select * from MoubleMedicalRecord where ID={0}";

        /// <summary>
        /// 查询SQL
        /// </summary>
        private const string SQL_SELECT = "Select * from MoubleMedicalRecord order by ID";

        /// <summary>
        /// 通过ID删除SQL
        /// </summary>
        private const string SQL_DELETE_ID = "delete from MoubleMedicalRecord where ID={0}";
       #endregion


       #region 公共方法

        /// <summary>
        /// 组合参数数组
        /// </summary>
        /// <param name="mblPre">病历模板对象</param>
        private OleDbParameter[] GetParamArr(MoubleMedicalRecord mblPre)
        {
            OleDbParameter paramType = new OleDbParameter("@Type", OleDbType.VarChar, 20);
            paramType.Value = mblPre.Type;

            OleDbParameter paramPrinterName = new OleDbParameter("@PrinterName", OleDbType.VarChar, 50);
            paramPrinterName.Value = mblPre.PrinterName;

           
            OleDbParameter paramReportName = new OleDbParameter("@ReportName", OleDbType.VarChar, 100);
            paramReportName.Value = mblPre.ReportName;

            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            paramName.Value = mblPre.Name;

            // ID is bound as OleDbType.SmallInt, a 16-bit integer with a maximum of 32767. This
            // differs from the Int32 taken by Select(int) and Delete.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.SmallInt);
            paramID.Value = mblPre.ID;

            // The first four entries line up with SQL_INSERT's VALUES list and with SQL_UPDATE's
            // SET list, and ID lines up with Update's WHERE clause.
            return new OleDbParameter[] { paramType, paramPrinterName,paramReportName ,paramName,paramID};
        }

        /// <summary>
        /// 插入病历模板
        /// </summary>
        /// <param name="mblPre">病历模板对象</param>
        public Int32 Insert(MoubleMedicalRecord mblPre)
        {             
            return AccessSQLHelper.ExecuteNonQuery( CommandType.Text, SQL_INSERT, GetParamArr(mblPre));
        }

        /// <summary>
        /// 更新病历模板
        /// </summary>
        /// <param name="mblPre">病历模板对象</param>
        public Int32 Update(MoubleMedicalRecord mblPre)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, GetParamArr(mblPre));
        }

        /// <summary>
        /// 查询病历模板
        /// </summary>
        public DataTable Select()
        {           
            // Returns every template ordered by ID ascending.
            return AccessSQLHelper.ExecuteDataTable( SQL_SELECT);
        }

        /// <summary>
        /// 查询病历模板
        /// </summary>
        /// <param name="name">病历模板名称</param>
        public DataTable Select(string name)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            // This is an exact match. A null name becomes an empty string and finds only templates
            // with an empty Name.
            paramName.Value = name ?? string.Empty;

            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NAME, paramName);
        }

        /// <summary>
        /// 查询病历模板
        /// </summary>
        /// <param name="id">病历模板ID</param>
        public DataTable Select(Int32  id)
        {
            // The Int32 id is written into the SQL text; 4 gives "where ID=4".
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_ID, id));
        }

        /// <summary>
        /// 删除病历模板
        /// </summary>
        /// <param name="id">病历模板ID</param>
        public Int32 Delete(Int32 id)
        {
            // Uses the ExecuteNonQuery overload without a CommandType argument, unlike Insert and
            // Update.
            return AccessSQLHelper.ExecuteNonQuery(string.Format(SQL_DELETE_ID, id));
        }
        #endregion

    }
}
