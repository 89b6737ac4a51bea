/*
 * Stores and removes the medicine lines of prescriptions in PrescriptionMedicine through
 * AccessSQLHelper. Rows are grouped by PrescriptionID, and each line is told apart by its own ID.
 * Insert maps a Medicine object onto the columns in the order of the INSERT placeholders, because
 * OleDb binds by position. Delete(DateTime) picks rows through a subquery on PrescriptionInfo, so
 * it must run while those prescription rows still exist.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class PrescriptionMedicineDAL
    {
        #region Sql语句
        /// <summary>
        /// The positional placeholder order here must match the array built in GetParamArr.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PrescriptionMedicine(Name ,Standards ,[Count] ,Unit ,UseWay ,Price,InPrice,UnitCode,SkinTest,ID,PrescriptionID,MedicalInsuranceID )
                                                                VALUES(@Name ,@Standards ,@Count ,@Unit ,@UseWay  ,@Price,@InPrice,@UnitCode,@SkinTest,@ID,@PrescriptionID,@MedicalInsuranceID)";

        private const string SQL_SELECT_ID = @"select * from PrescriptionMedicine where PrescriptionID=@PrescriptionID ";

        private const string SQL_DELETE_ID = @"Delete from PrescriptionMedicine where PrescriptionID=@PrescriptionID ";
        private const string SQL_DELETE = @"delete from  PrescriptionMedicine";
        #endregion

        #region        方法
       
        /// <summary>
        /// Changes the price of one medicine line, found by both its ID and its PrescriptionID. The
        /// parameters are listed as Price, ID, PrescriptionID to follow the placeholder order in
        /// the SQL.
        /// </summary>
        public int Update(string prescriptionID,string id,float price )
        {
            string sql=@"UPDATE  PrescriptionMedicine SET Price=@Price where ID=@ID and PrescriptionID=@PrescriptionID";
            OleDbParameter Price = new OleDbParameter("@Price", OleDbType.Single);
            Price.Value = price;
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sql, new OleDbParameter[] { Price, GetTextParam("@ID", id), GetTextParam("@PrescriptionID", prescriptionID) });
            
        }
        public int Delete()
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// Deletes the lines of every prescription whose PrescriptionDate is before the given date.
        /// Run it before the matching PrescriptionInfo rows are removed, or the subquery finds
        /// nothing.
        /// </summary>
        public int Delete(DateTime date)
        {
            string sql=@"delete from  PrescriptionMedicine where  PrescriptionID in (select  [ID] from PrescriptionInfo  where PrescriptionDate<cdate('{0}'))";
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(sql,date), null);
        }

        private static OleDbParameter GetTextParam(string name, string value)
        {
            // No size is given, and a null value is sent as an empty string.
            OleDbParameter param = new OleDbParameter(name, OleDbType.VarChar);
            param.Value = value ?? string.Empty;
            return param;
        }

        /// <summary>
        /// 得到输入参数
        /// </summary>
        private OleDbParameter[] GetParamArr(Medicine prescriptionMedicine)
        {
            // Medicine property names differ from the column names. DrugName fills Name, Usage
            // fills UseWay, and OutPrice fills Price.
            OleDbParameter Name = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            Name.Value = prescriptionMedicine.DrugName;

            OleDbParameter Standards = new OleDbParameter("@Standards", OleDbType.VarChar, 30);
            Standards.Value = prescriptionMedicine.Standards;

            OleDbParameter Count = new OleDbParameter("@Count", OleDbType.Single);
            Count.Value = prescriptionMedicine.Count;

            OleDbParameter Unit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            Unit.Value = prescriptionMedicine.Unit;

            OleDbParameter UseWay = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            UseWay.Value = prescriptionMedicine.Usage;  


            // The line's own ID comes from RelationID, while Medicine.ID fills the PrescriptionID
            // column.
            OleDbParameter ID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            ID.Value = prescriptionMedicine.RelationID;

            OleDbParameter PrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            PrescriptionID.Value = prescriptionMedicine.ID;

            OleDbParameter Price = new OleDbParameter("@Price", OleDbType.Single);
            Price.Value = prescriptionMedicine.OutPrice;

            OleDbParameter InPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            InPrice.Value = prescriptionMedicine.InPrice;
            OleDbParameter UnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            UnitCode.Value = prescriptionMedicine.UnitCode;

            OleDbParameter MedicalInsuranceID = new OleDbParameter("@MedicalInsuranceID", OleDbType.VarChar, 50);
            MedicalInsuranceID.Value = prescriptionMedicine.MedicalInsuranceID;

            OleDbParameter SkinTest = new OleDbParameter("@SkinTest", OleDbType.VarChar,14);
            SkinTest.Value = prescriptionMedicine.SkinTest;

            // The array order must match the column list of SQL_INSERT, even though the property
            // names differ.
            OleDbParameter[] arr = { Name, Standards, Count, Unit, UseWay,Price,InPrice,UnitCode,SkinTest,ID,PrescriptionID,MedicalInsuranceID };
            return arr;
        }
        /// <summary>
        /// 检索一条记录
        /// </summary>
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            // Returns all medicine lines stored under one prescription.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { GetTextParam("@PrescriptionID", prescriptionId) });
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(string prescriptionId)
        {
            // Removes every line of the given prescription at once. A null id is sent as ''.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] { GetTextParam("@PrescriptionID", prescriptionId) });
        }
        /// <summary>
        /// 插入一个对象
        /// </summary>
        public int Insert(Medicine prescriptionMedicine)
        {
           return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(prescriptionMedicine));
        }
        #endregion
    }
}
