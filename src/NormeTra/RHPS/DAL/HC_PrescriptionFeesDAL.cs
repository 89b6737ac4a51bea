/*
 * Stores fee records for prescription items in the SQL Server table PrescriptionFees through
 * CP_DB. GetParamArr turns one PrescriptionFees object into eleven named parameters that both
 * Insert and Update use, so both statements must keep the same placeholder names. A fee row is
 * found by PatientID, ItemID and CreateDate together. Delete and GetPrescriptionFees fill
 * CreateDate from today's date, so they reach only rows of the current day.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 处方费用
    /// </summary>
    public class HC_PrescriptionFeesDAL
    {
        /// <summary>
        /// 获取处方费用参数
        /// </summary>
        /// <param name="outPatientsFees"></param>
        /// <returns></returns>
        private SqlParameter[] GetParamArr(PrescriptionFees outPatientsFees)
        {
            // Named SqlParameters bind by name, so the order of this list does not matter; the
            // Update statement never refers to @State because it writes the state as a literal.
            List<SqlParameter> Paramlist = new List<SqlParameter>();
            Paramlist.Add(new SqlParameter("@PatientID", outPatientsFees.PatientID));
            Paramlist.Add(new SqlParameter("@MID", outPatientsFees.MID));
            Paramlist.Add(new SqlParameter("@FeesID", outPatientsFees.FeesID));
            Paramlist.Add(new SqlParameter("@ItemID", outPatientsFees.ItemID));
            Paramlist.Add(new SqlParameter("@Price", outPatientsFees.Price));
            Paramlist.Add(new SqlParameter("@Count", outPatientsFees.Count));
            Paramlist.Add(new SqlParameter("@Discount", outPatientsFees.Discount));
            Paramlist.Add(new SqlParameter("@CreateDate", outPatientsFees.CreateDate));
            Paramlist.Add(new SqlParameter("@State", outPatientsFees.State));
            Paramlist.Add(new SqlParameter("@PayWayCode", outPatientsFees.PayWayCode));
            Paramlist.Add(new SqlParameter("@KeyData", outPatientsFees.KeyData));
            return Paramlist.ToArray();
        }
        /// <summary>
        /// 插入处方费用记录
        /// </summary>
        /// <param name="prescriptionFees"></param>
        /// <returns></returns>
        public int Insert(PrescriptionFees prescriptionFees)
        {
            string sql = @"INSERT INTO [dbo].[PrescriptionFees]
                               ([PatientID],[MID],[FeesID],[ItemID],[Price],[Count],[Discount],[CreateDate],[State],[PayWayCode],[KeyData])
                         VALUES
                               (@PatientID,@MID,@FeesID,@ItemID,@Price,@Count,@Discount,@CreateDate,@State,@PayWayCode,@KeyData)";
            return CP_DB.ExecuteNonQuery(CommandType.Text, sql, GetParamArr(prescriptionFees));
        }

        /// <summary>
        /// 修改处方费用
        /// </summary>
        /// <param name="prescriptionFees"></param>
        /// <returns></returns>
        public int Update(PrescriptionFees prescriptionFees)
        {
            // PatientID, ItemID and CreateDate serve only to find the row and are not changed.
            // State is reset to 0, which is the value GetPrescriptionFees filters on, whatever
            // State the object carries.
            string sql = @"UPDATE [PrescriptionFees]
                           SET [MID] =@MID
                              ,[FeesID] =@FeesID     
                              ,[Price] = @Price
                              ,[Count] =@Count
                              ,[Discount] = @Discount     
                              ,[State] =0
                              ,[PayWayCode] = @PayWayCode
                              ,[KeyData] = @KeyData
                         WHERE PatientID=@PatientID and ItemID=@ItemID and CreateDate=@CreateDate";
            return CP_DB.ExecuteNonQuery(CommandType.Text, sql, GetParamArr(prescriptionFees));
        }

        /// <summary>
        /// 删除处方费用
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public int Delete(string patientID, string itemID)
        {
            string sql = @"delete from [PrescriptionFees]                        
                         WHERE PatientID=@PatientID and ItemID=@ItemID and CreateDate=@CreateDate";
            // A null ID becomes an empty string because a SqlParameter whose Value is null is not
            // sent at all. CreateDate is today at midnight, so only a row whose stored CreateDate
            // equals that value is removed.
            SqlParameter[] param = new SqlParameter[3]
            {
                new SqlParameter("@PatientID", (object)patientID ?? string.Empty),
                new SqlParameter("@ItemID", (object)itemID ?? string.Empty),
                new SqlParameter("@CreateDate", DateTime.Now.Date)
            };
            return CP_DB.ExecuteNonQuery(CommandType.Text, sql, param);
        }

        /// <summary>
        /// 获取病人非待写入处方费用信息
        /// </summary>
        /// <param name="patientID"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionFees(string patientID)
        {
            string sql = @"select * from [PrescriptionFees]                        
                         WHERE PatientID='{0}' and CreateDate='{1}' and State=0";
            // Doubling each single quote keeps the value inside its quoted literal; for example,
            // a'b becomes a''b. A null ID formats as an empty string.
            string safePatientID = patientID == null ? null : patientID.Replace("'", "''");
            // The date goes in as text in the current culture's default DateTime format, so the
            // database must be able to read that text as a date.
            return CP_DB.ExecuteDataTable(string.Format(sql, safePatientID, DateTime.Now.Date));
        }
    }
}
