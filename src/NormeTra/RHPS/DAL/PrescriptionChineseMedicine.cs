/*
 * Manages the Chinese medicine lines of prescriptions in PrescriptionChineseMedicine, using
 * DBUtility.AccessSQLHelper instead of the PS_DB helper used by the permission and user classes.
 * Each row carries its own line ID plus the PrescriptionID of the prescription it belongs to; most
 * reads and deletes are by PrescriptionID, and Update changes one line's price. Insert maps a
 * ChineseMedicine model to the eleven insert parameters. Delete(DateTime) joins against
 * PrescriptionInfo to purge lines of older prescriptions.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class PrescriptionChineseMedicine
    {
        #region  sql语句
        /// <summary>
        /// Count is bracketed in the column list; the eleven placeholders must be matched one for
        /// one, in this order, by GetParamArr.
        /// </summary>
        private const string SQL_INSERT = "INSERT INTO PrescriptionChineseMedicine(Name ,[Count] ,Unit ,UseWay,Price,InPrice ,UnitCode,ID,PrescriptionID,Standards,MedicalInsuranceID )\r\n                                                                VALUES(@Name ,@Count ,@Unit ,@UseWay,@Price,@InPrice ,@UnitCode,@ID,@PrescriptionID,@Standards,@MedicalInsuranceID)";
        private const string SQL_SELECT_ID = "select * from PrescriptionChineseMedicine where PrescriptionID=@PrescriptionID ";
        private const string SQL_DELETE_ID = "Delete from PrescriptionChineseMedicine where PrescriptionID=@PrescriptionID ";
        private const string SQL_DELETE = "Delete from PrescriptionChineseMedicine ";
        #endregion
        //更新表元素
        public int Update(string prescriptionID,string id,float price)
        {
            // Price, ID and PrescriptionID are bound in that order to match the placeholders; both
            // keys are required, so a line is updated only within its own prescription.
            string sql = "UPDATE  PrescriptionChineseMedicine SET Price=@Price where ID=@ID and PrescriptionID=@PrescriptionID";
            OleDbParameter paramPrice = new OleDbParameter("@Price", OleDbType.Single);
            paramPrice.Value = price;
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarWChar);
            paramID.Value = id ?? string.Empty;
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarWChar);
            paramPrescriptionID.Value = prescriptionID ?? string.Empty;
            OleDbParameter[] params_man = new OleDbParameter[3];
            params_man[0] = paramPrice;
            params_man[1] = paramID;
            params_man[2] = paramPrescriptionID;
            // Returns the affected-row count, 0 when no line matches both IDs.
            return DBUtility.AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sql, params_man);
        }
        //删除全部数据
        public int Delete()
        {
            return DBUtility.AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        //删除指定日前以前的数据
        public int Delete(DateTime date)
        {
            // Removes lines whose parent prescription in PrescriptionInfo has a PrescriptionDate
            // strictly earlier than the given date; lines of prescriptions on that date are kept.
            string sql = "Delete from PrescriptionChineseMedicine where PrescriptionID in (select [ID]  from PrescriptionInfo  where PrescriptionDate<@Date)";
            OleDbParameter paramDate = new OleDbParameter("@Date", OleDbType.Date);
            paramDate.Value = date;
            OleDbParameter[] params_man = new OleDbParameter[1];
            params_man[0] = paramDate;
            return DBUtility.AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sql, params_man);
        }
        #region  功能函数

        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="prescriptionMedicine">赋值对象</param>
        /// <returns>OleDbParameter[]</returns>
        private OleDbParameter[] GetParamArr(NormeTra.RHPS.Model.ChineseMedicine prescriptionMedicine)
        {

            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            paramName.Value = prescriptionMedicine.DrugName;
            OleDbParameter paramCount = new OleDbParameter("@Count", OleDbType.Single);
            paramCount.Value = prescriptionMedicine.Count;
            OleDbParameter paramUnit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            paramUnit.Value = prescriptionMedicine.Unit;
            OleDbParameter paramUseWay = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            paramUseWay.Value = prescriptionMedicine.Usage;
            OleDbParameter paramID  = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            // The model's RelationID fills the line's ID column, while the model's ID fills
            // PrescriptionID.
            paramID.Value = prescriptionMedicine.RelationID;
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            paramPrescriptionID.Value = prescriptionMedicine.ID;

            OleDbParameter paramPrice = new OleDbParameter("@Price", OleDbType.Single);
            paramPrice.Value = prescriptionMedicine.OutPrice;

            OleDbParameter paramInPrice = new OleDbParameter("@InPrice", OleDbType.Single);
            paramInPrice.Value = prescriptionMedicine.InPrice;
            OleDbParameter paramUnitCode = new OleDbParameter("@UnitCode", OleDbType.VarChar, 8);
            paramUnitCode.Value = prescriptionMedicine.UnitCode;

            OleDbParameter paramStandards = new OleDbParameter("@Standards", OleDbType.VarChar,60);
            paramStandards.Value = prescriptionMedicine.Standards;

            OleDbParameter paramMedicalInsuranceID = new OleDbParameter("@MedicalInsuranceID", OleDbType.VarChar,50);
            paramMedicalInsuranceID.Value = prescriptionMedicine.MedicalInsuranceID;


            // Slots follow SQL_INSERT's column list exactly, so Price at index 4 and ID at index 7
            // are not in creation order; a change to the column list needs the same change here.
            OleDbParameter[] params_man = new OleDbParameter[11];
            params_man[0] = paramName;
            params_man[1] = paramCount;
            params_man[2] = paramUnit;
            params_man[3] = paramUseWay;
            params_man[4] = paramPrice;
            params_man[5] = paramInPrice;
            params_man[6] = paramUnitCode;
            params_man[7] = paramID;
            params_man[8] = paramPrescriptionID;
            params_man[9] = paramStandards;
            params_man[10] = paramMedicalInsuranceID;
            
            return params_man;
        }
        #endregion 
        //获取指定处方ID的药品
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarWChar);
            // A null ID becomes an empty string, which matches only rows whose PrescriptionID is
            // empty.
            paramPrescriptionID.Value = prescriptionId ?? string.Empty;
            OleDbParameter[] params_man = new OleDbParameter[1];
            params_man[0] = paramPrescriptionID;
            return DBUtility.AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, params_man);
        }
        //删除指定处方ID的药品
        public int Delete(string prescriptionId)
        {
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarWChar);
            paramPrescriptionID.Value = prescriptionId ?? string.Empty;
            OleDbParameter[] params_man = new OleDbParameter[1];
            params_man[0] = paramPrescriptionID;
            return DBUtility.AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, params_man);
        }
        //插入新数据
        public int Insert(NormeTra.RHPS.Model.ChineseMedicine prescriptionMedicine)
        {
            // The model's price fields are bound as Single, so OutPrice becomes the Price column
            // and InPrice the InPrice column.
            return DBUtility.AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(prescriptionMedicine));
        }
    }
}
