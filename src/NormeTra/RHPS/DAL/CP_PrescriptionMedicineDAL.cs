/*
 * Reads, adds and deletes rows of the PrescriptionMedicine table through CP_DB and SqlClient.
 * Insert turns one Medicine into eleven named parameters via GetParamArr, while the lookup and the
 * keyed delete both filter on PrescriptionID; the parameterless Delete clears the whole table.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// ClassName CP_PrescriptionMedicineDAL.
    /// </summary>
    public class CP_PrescriptionMedicineDAL
    {
        //SQL 语句        

        private const string SQL_INSERT = "INSERT INTO PrescriptionMedicine(Name ,Standards ,[Count] ,Unit ,UseWay ,ID,PrescriptionID,InPrice,UnitCode,MedicalInsuranceID,Price )\r\n" +
                                                                "VALUES(@Name ,@Standards ,@Count ,@Unit ,@UseWay  ,@ID,@PrescriptionID,@InPrice,@UnitCode,@MedicalInsuranceID,@Price)";


        /// <summary>
        /// Returns the medicine rows of one prescription, matched exactly on PrescriptionID with no
        /// ordering.
        /// </summary>
        private const string SQL_SELECT_ID = "select * from PrescriptionMedicine where PrescriptionID=@PrescriptionID ";

        private const string SQL_DELETE_ID = "Delete from PrescriptionMedicine where PrescriptionID=@PrescriptionID ";

        private const string SQL_DELETE = "delete from  PrescriptionMedicine";

        /// <summary>
        /// 删除所有处方药物表信息      
        /// </summary>        
        public int Delete()
        {
            // SQL_DELETE has no WHERE clause and takes no parameters, so null is passed and every
            // row of PrescriptionMedicine is removed.
            return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// 参数转换
        /// </summary>
        private SqlParameter[] GetParamArr(Medicine prescriptionMedicine)
        {
            // SqlClient binds these by name, so the array order need not follow the column list of
            // SQL_INSERT; each text field carries its own declared size (20 here, 30 for
            // Standards, 10 for Unit and so on).
            SqlParameter param1 = new SqlParameter("@Name", SqlDbType.VarChar, 20);
            param1.Value = prescriptionMedicine.DrugName;

            SqlParameter param2 = new SqlParameter("@Standards", SqlDbType.VarChar, 30);
            param2.Value = prescriptionMedicine.Standards;

            SqlParameter param3 = new SqlParameter("@Count", SqlDbType.Float);
            param3.Value = prescriptionMedicine.Count;

            SqlParameter param4 = new SqlParameter("@Unit", SqlDbType.VarChar, 10);
            param4.Value = prescriptionMedicine.Unit;

            SqlParameter param5 = new SqlParameter("@UseWay", SqlDbType.VarChar, 50);
            param5.Value = prescriptionMedicine.Usage;

            // The row's ID column takes the model's RelationID, while PrescriptionID below takes
            // the model's ID; keep this pairing when changing either the model or the table.
            SqlParameter param6 = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            param6.Value = prescriptionMedicine.RelationID;

            SqlParameter param7 = new SqlParameter("@PrescriptionID", SqlDbType.VarChar, 20);
            param7.Value = prescriptionMedicine.ID;

            SqlParameter param8 = new SqlParameter("@InPrice", SqlDbType.Float);
            param8.Value = prescriptionMedicine.InPrice;

            SqlParameter param9 = new SqlParameter("@UnitCode", SqlDbType.VarChar, 8);
            param9.Value = prescriptionMedicine.UnitCode;

            SqlParameter param10 = new SqlParameter("@MedicalInsuranceID", SqlDbType.VarChar, 50);
            param10.Value = prescriptionMedicine.MedicalInsuranceID;

            // The Price column is filled from OutPrice, alongside InPrice above.
            SqlParameter param11 = new SqlParameter("@Price", SqlDbType.Float);
            param11.Value = prescriptionMedicine.OutPrice;


            SqlParameter[] parameters = new SqlParameter[] { param1, param2, param3, param4, param5, param6, param7, param8, param9, param10, param11};

            return parameters;
        }


        /// <summary>
        /// 根据编号获取处方药物表信息
        /// </summary>
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            SqlParameter param1 = new SqlParameter("@PrescriptionID", SqlDbType.VarChar);
            // A null id is sent as an empty string, so the query matches only rows whose
            // PrescriptionID is empty instead of passing a null value.
            param1.Value = prescriptionId ?? string.Empty;
            return CP_DB.ExecuteDataTable(SQL_SELECT_ID, new SqlParameter[] { param1 });
        }

        /// <summary>
        ///  根据编号删除处方药物表信息        
        /// </summary>
        public int Delete(string prescriptionId)
        {
            SqlParameter param1 = new SqlParameter("@PrescriptionID", SqlDbType.VarChar);
            // Same null rule as the lookup: a null id deletes only rows with an empty
            // PrescriptionID.
            param1.Value = prescriptionId ?? string.Empty;
            return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE_ID, new SqlParameter[] { param1 });
        }

        /// <summary>
        /// 添加处方药物表信息
        /// </summary>
        public int Insert(Medicine prescriptionMedicine)
        {
                // Writes one row per call, so a prescription with several medicines needs one
                // Insert per Medicine.
                return CP_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_INSERT, GetParamArr(prescriptionMedicine));          
        }
    }
}
