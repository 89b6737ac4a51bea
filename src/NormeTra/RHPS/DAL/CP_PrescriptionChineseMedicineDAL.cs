/*
 * Stores and reads the Chinese-medicine line items of prescriptions in the
 * PrescriptionChineseMedicine table through CP_DB. Insert maps a ChineseMedicine model onto eleven
 * named parameters. The model's ID goes into the row's PrescriptionID and its RelationID into the
 * row's own ID column. Reads and targeted deletes use a shared single-parameter helper keyed on
 * PrescriptionID. The parameterless Delete empties the table.
 */
using NormeTra.RHPS.DBUtility;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 处方中药信息
    /// </summary>
    public class CP_PrescriptionChineseMedicineDAL
    {
        #region SQL 
        /// <summary>
        /// Parameters bind by name, so the column order here need not match the order of the array
        /// in GetParamArr.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PrescriptionChineseMedicine(Name ,[Count] ,Unit ,UseWay ,ID,PrescriptionID,Standards,InPrice,UnitCode,MedicalInsuranceID,Price )
                                                                VALUES(@Name ,@Count ,@Unit ,@UseWay  ,@ID,@PrescriptionID,@Standards,@InPrice,@UnitCode,@MedicalInsuranceID,@Price)";
        /// <summary>
        /// Returns all medicine rows of one prescription, in no set order.
        /// </summary>
        private const string SQL_SELECT_ID = "select * from PrescriptionChineseMedicine where PrescriptionID=@PrescriptionID ";
        private const string SQL_DELETE_ID = "Delete from PrescriptionChineseMedicine where PrescriptionID=@PrescriptionID ";
        /// <summary>
        /// With no WHERE clause, this removes every row of every prescription.
        /// </summary>
        private const string SQL_DELETE = "Delete from PrescriptionChineseMedicine ";

        #endregion
        #region 公有方法
        /// <summary>
        /// Clears the whole table through SQL_DELETE. The overload below removes only one
        /// prescription's rows.
        /// </summary>
        public int Delete()
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);

        }
        /// <summary>
        /// Several model properties land in differently named columns: DrugName goes to Name, Usage
        /// to UseWay and OutPrice to Price, while ID and RelationID are swapped as noted below.
        /// </summary>
        private SqlParameter[] GetParamArr(ChineseMedicine prescriptionMedicine)
        {
            SqlParameter paraName = new SqlParameter("@Name", SqlDbType.VarChar, 20);
            paraName.Value = prescriptionMedicine.DrugName;

            SqlParameter paraCount = new SqlParameter("@Count", SqlDbType.Float);
            paraCount.Value = prescriptionMedicine.Count;

            SqlParameter paraUnit = new SqlParameter("@Unit", SqlDbType.VarChar, 10);
            paraUnit.Value = prescriptionMedicine.Unit;

            SqlParameter paraUseWay = new SqlParameter("@UseWay", SqlDbType.VarChar, 50);
            paraUseWay.Value = prescriptionMedicine.Usage;

            // The row's own ID column takes the model's RelationID.
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraID.Value = prescriptionMedicine.RelationID;

            // The model's ID is the prescription this medicine belongs to, so it fills
            // PrescriptionID.
            SqlParameter paraPrescriptionID = new SqlParameter("@PrescriptionID", SqlDbType.VarChar, 20);
            paraPrescriptionID.Value = prescriptionMedicine.ID;

            SqlParameter paraStandards = new SqlParameter("@Standards", SqlDbType.VarChar, 60);
            paraStandards.Value = prescriptionMedicine.Standards;

            // InPrice and the selling price below are both sent as SQL floats.
            SqlParameter paraInPrice = new SqlParameter("@InPrice", SqlDbType.Float);
            paraInPrice.Value = prescriptionMedicine.InPrice;
            SqlParameter paraUnitCode = new SqlParameter("@UnitCode", SqlDbType.VarChar, 8);
            paraUnitCode.Value = prescriptionMedicine.UnitCode;
            SqlParameter paraMedicalInsuranceID = new SqlParameter("@MedicalInsuranceID", SqlDbType.VarChar, 50);
            paraMedicalInsuranceID.Value = prescriptionMedicine.MedicalInsuranceID;

            // The table column Price stores the model's OutPrice.
            SqlParameter paraPrice = new SqlParameter("@Price", SqlDbType.Float);
            paraPrice.Value = prescriptionMedicine.OutPrice;

            SqlParameter[] paraArr = new SqlParameter[] {paraName,
                                                  paraCount,
                                                  paraUnit,
                                                  paraUseWay,
                                                  paraID,
                                                  paraPrescriptionID,
                                                  paraStandards,
                                                  paraInPrice,
                                                  paraUnitCode,
                                                  paraMedicalInsuranceID ,
                                                  paraPrice
                                                };
            return paraArr;
        }
        /// <summary>
        /// No size is given, so the parameter length follows the value. A null ID becomes an empty
        /// string, so the query matches rows with an empty PrescriptionID rather than comparing
        /// with NULL.
        /// </summary>
        private SqlParameter[] GetPrescriptionIDParamArr(string prescriptionId)
        {
            SqlParameter paraPrescriptionID = new SqlParameter("@PrescriptionID", SqlDbType.VarChar);
            paraPrescriptionID.Value = prescriptionId ?? string.Empty;
            return new SqlParameter[] { paraPrescriptionID };
        }
        /// <summary>
        /// Shares the parameter helper with the delete below.
        /// </summary>
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_ID, GetPrescriptionIDParamArr(prescriptionId));
        }
        /// <summary>
        /// Removes only the rows of one prescription. With a null ID it targets rows whose
        /// PrescriptionID is empty.
        /// </summary>
        public int Delete(string prescriptionId)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, GetPrescriptionIDParamArr(prescriptionId));
        }
        /// <summary>
        /// Adds one medicine row. Nothing here checks whether the same medicine is already on the
        /// prescription.
        /// </summary>
        public int Insert(ChineseMedicine prescriptionMedicine)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(prescriptionMedicine));
        }
        #endregion
    }
}
