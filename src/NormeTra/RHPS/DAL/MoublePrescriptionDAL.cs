/*
 * Stores prescription templates in the MoublePrescription table of an Access database through
 * AccessSQLHelper. Each template carries a name, colour indexes, a printer and report name and an
 * IsMdc category. Lookups by type and by name compare Abs(IsMdc), so a template stored with a
 * negative value is found under the same category as its positive counterpart; for example, -2 and
 * 2 are both found under 2. GetParamArr supplies the six data parameters for both Insert and
 * Update, and Update adds @ID last because OleDb binds parameters by position.
 */
using System;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.Model;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 处方模板数据库操作类
    /// </summary>
    public class MoublePrescriptionDAL
    {
        #region  SQL语句

        private const string SQL_INSERT = @"INSERT INTO MoublePrescription(Name ,BackColorIndex ,FontColorIndex ,IsMdc ,PrinterName ,ReportName)
                                                                VALUES(@Name ,@BackColorIndex ,@FontColorIndex ,@IsMdc ,@PrinterName ,@ReportName)";

        private const string SQL_UPDATE = "UPDATE  MoublePrescription SET Name=@Name ,BackColorIndex=@BackColorIndex ,FontColorIndex=@FontColorIndex ,IsMdc=@IsMdc ,PrinterName=@PrinterName ,ReportName=@ReportName where ID=@ID ";

        // IsMdc：0 中医，1 中药，2 成药；调用方按 Math.Abs(IsMdc) 归类
        private const string SQL_SELECT_TYPE = "Select * from MoublePrescription where Abs(IsMdc)=@IsMdc order by ID";

        /// <summary>
        /// The name match is scoped to one category, so the same name can exist in several
        /// categories without this lookup seeing the others.
        /// </summary>
        private const string SQL_SELECT_NAME = "Select * from MoublePrescription where Name=@Name and Abs(IsMdc)=@IsMdc";

        private const string SQL_SELECT_ID = "Select * from MoublePrescription where ID=@ID";

        private const string SQL_DELETE_ID = "delete from MoublePrescription where ID=@ID";
        #endregion

        #region 公共方法

        /// <summary>
        /// 组合参数数组（不含ID）
        /// </summary>
        private OleDbParameter[] GetParamArr(MoublePrescription mblPre)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar);
            paramName.Value = mblPre.Name ?? string.Empty;
            OleDbParameter paramBackColor = new OleDbParameter("@BackColorIndex", OleDbType.Integer);
            paramBackColor.Value = mblPre.BackColor;
            OleDbParameter paramFontColor = new OleDbParameter("@FontColorIndex", OleDbType.Integer);
            paramFontColor.Value = mblPre.FontColor;
            OleDbParameter paramIsMdc = new OleDbParameter("@IsMdc", OleDbType.SmallInt);
            paramIsMdc.Value = mblPre.IsMdc;
            OleDbParameter paramPrinterName = new OleDbParameter("@PrinterName", OleDbType.VarChar);
            paramPrinterName.Value = mblPre.PrinterName ?? string.Empty;
            OleDbParameter paramReportName = new OleDbParameter("@ReportName", OleDbType.VarChar);
            paramReportName.Value = mblPre.ReportName ?? string.Empty;

            // Array order is the column order of SQL_INSERT and the SET list of SQL_UPDATE;
            // reordering either the SQL or this array misbinds values. The BackColor and FontColor
            // properties fill the BackColorIndex and FontColorIndex columns.
            return new OleDbParameter[] { paramName, paramBackColor, paramFontColor, paramIsMdc, paramPrinterName, paramReportName };
        }

        /// <summary>
        /// Every ID and category parameter uses this helper, so IsMdc in queries travels as Integer
        /// even though GetParamArr stores it as SmallInt.
        /// </summary>
        private OleDbParameter GetIntParam(string name, int value)
        {
            OleDbParameter param = new OleDbParameter(name, OleDbType.Integer);
            param.Value = value;
            return param;
        }

        public Int32 Insert(MoublePrescription mblPre)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(mblPre));
        }

        public Int32 Update(MoublePrescription mblPre)
        {
            OleDbParameter[] paramArr = GetParamArr(mblPre);
            // Resizing appends @ID after the six SET values, matching where it appears in
            // SQL_UPDATE.
            Array.Resize(ref paramArr, paramArr.Length + 1);
            paramArr[paramArr.Length - 1] = GetIntParam("@ID", mblPre.ID);
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, paramArr);
        }

        public DataTable SelectType(int isMdc)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_TYPE, GetIntParam("@IsMdc", isMdc));
        }

        public DataTable Select(string name, int isMdc)
        {
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar);
            paramName.Value = name ?? string.Empty;
            // Name comes first and the category second, the same order in which the two
            // placeholders appear in SQL_SELECT_NAME.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NAME, paramName, GetIntParam("@IsMdc", isMdc));
        }

        public DataTable Select(Int32 id)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, GetIntParam("@ID", id));
        }

        public Int32 Delete(Int32 id)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, GetIntParam("@ID", id));
        }
        #endregion
    }
}
