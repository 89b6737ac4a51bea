/*
 * Keeps the local Access table PrescriptionMedicine, one row per medicine of a prescription,
 * through PS_DB over OleDb. Insert binds a Medicine via GetParamArr, which writes the medicine's
 * ID as the PrescriptionID and its RelationID as the row's ID. Reading by prescription and
 * deleting by prescription share GetPrescriptionIDParamArr. The parameterless Delete clears the
 * whole table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 处方记录 Access版 本地数据库表
    /// </summary>
    public class PS_PrescriptionMedicineDAL
    {
        private const string SQL_INSERT = @"INSERT INTO PrescriptionMedicine(Name ,Standards ,[Count] ,Unit ,UseWay ,ID,PrescriptionID )
                                                                VALUES(@Name ,@Standards ,@Count ,@Unit ,@UseWay  ,@ID,@PrescriptionID)";

        private const string SQL_SELECT_ID = @"select * from PrescriptionMedicine where PrescriptionID=@PrescriptionID ";
        private const string SQL_DELETE_ID = @"Delete from PrescriptionMedicine where PrescriptionID=@PrescriptionID ";
        /// <summary>
        /// There is no WHERE clause, so this statement removes every row in the table.
        /// </summary>
        private const string SQL_DELETE = @"delete from  PrescriptionMedicine";
        /// <summary>
        /// 删除所有记录
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Null is passed for the parameter list because the statement has no placeholders.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// 参数列表
        /// </summary>
        /// <param name="prescriptionMedicine"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(Medicine prescriptionMedicine)
        {
            OleDbParameter name = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            name.Value = prescriptionMedicine.DrugName;

            OleDbParameter standards = new OleDbParameter("@Standards", OleDbType.VarChar, 30);
            standards.Value = prescriptionMedicine.Standards;

            // Single lets the count hold fractions such as 0.5.
            OleDbParameter count = new OleDbParameter("@Count", OleDbType.Single);
            count.Value = prescriptionMedicine.Count;

            OleDbParameter unit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            unit.Value = prescriptionMedicine.Unit;

            OleDbParameter useWay = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            useWay.Value = prescriptionMedicine.Usage;

            // The ID column gets RelationID, and PrescriptionID below gets the Medicine's own ID.
            // Lookups and deletes by PrescriptionID therefore search by that ID.
            OleDbParameter id = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            id.Value = prescriptionMedicine.RelationID;

            OleDbParameter prescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            prescriptionID.Value = prescriptionMedicine.ID;

            // OleDb binds by position, so this order must match the column order in SQL_INSERT:
            // Name, Standards, Count, Unit, UseWay, ID, PrescriptionID.
            return new OleDbParameter[7] { name, standards, count, unit, useWay, id, prescriptionID };
        }

        /// <summary>
        /// 处方号参数
        /// </summary>
        /// <param name="prescriptionId"></param>
        /// <returns></returns>
        private OleDbParameter[] GetPrescriptionIDParamArr(string prescriptionId)
        {
            OleDbParameter prescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar);
            // Null becomes an empty string, so the parameter always has a value and a null ID
            // matches rows with an empty PrescriptionID.
            prescriptionID.Value = prescriptionId ?? string.Empty;
            return new OleDbParameter[1] { prescriptionID };
        }

        /// <summary>
        /// 获取处方药品
        /// </summary>
        /// <param name="prescriptionId"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            // This uses the same single parameter as Delete(string), so a lookup and a delete with
            // the same ID touch the same rows.
            return PS_DB.ExecuteDataTable(SQL_SELECT_ID, GetPrescriptionIDParamArr(prescriptionId));
        }

        /// <summary>
        /// 删除处方药剂
        /// </summary>
        /// <param name="prescriptionId"></param>
        /// <returns></returns>
        public int Delete(string prescriptionId)
        {
            // This removes only the rows of one prescription, unlike the parameterless Delete.
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_DELETE_ID, GetPrescriptionIDParamArr(prescriptionId));
        }

        /// <summary>
        /// 新增处方药品
        /// </summary>
        /// <param name="prescriptionMedicine"></param>
        /// <returns>受影响行数</returns>
        public int Insert(Medicine prescriptionMedicine)
        {
            return PS_DB.ExecuteNonQuery(System.Data.CommandType.Text, SQL_INSERT, GetParamArr(prescriptionMedicine));
        }
    }
}
