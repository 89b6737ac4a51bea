/*
 * Stores the herbal drug lines of a prescription in the PrescriptionChineseMedicine table through
 * PS_DB, not AccessSQLHelper. Insert writes lines one at a time. Lines are read and deleted as a
 * group by PrescriptionID, and the parameterless Delete wipes them all. GetParamArr maps
 * ChineseMedicine properties onto columns with different names, and its array order is the binding
 * order for SQL_INSERT.
 */
using System;

using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 处方中药数据库访问类
    /// </summary>
    public class PS_PrescriptionChineseMedicineDAL
    {
        #region SQL语句

        /// <summary>
        /// 插入SQL
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PrescriptionChineseMedicine(Name ,[Count] ,Unit ,UseWay ,ID,PrescriptionID )
                                                                VALUES(@Name ,@Count ,@Unit ,@UseWay  ,@ID,@PrescriptionID)";


        /// <summary>
        /// 通过处方ID查询SQL
        /// </summary>
        private const string SQL_SELECT_ID = "select * from PrescriptionChineseMedicine where PrescriptionID=@PrescriptionID ";


        /// <summary>
        /// 通过处方ID删除SQL
        /// </summary>
        private const string SQL_DELETE_ID = "Delete from PrescriptionChineseMedicine where PrescriptionID=@PrescriptionID ";


        /// <summary>
        /// 删除处方SQL
        /// </summary>
        private const string SQL_DELETE = "Delete from PrescriptionChineseMedicine ";

        #endregion

        #region 公共方法

        /// <summary>
        /// 删除处方
        /// </summary>
        public Int32 Delete()
        {

            // SQL_DELETE has no WHERE clause, so every line of every prescription is removed.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        /// <summary>
        /// 组成查询当数数组
        /// </summary>
        /// <param name="prescriptionMedicine">处方中药药实体</param>
        private OleDbParameter[] GetParamArr(ChineseMedicine prescriptionMedicine)
        {
            // Entity and column names differ here: DrugName fills Name, and Usage fills UseWay
            // below.
            OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar, 20);
            paramName.Value = prescriptionMedicine.DrugName;

            // Count is bound as OleDbType.Single, a 4-byte float, so fractional quantities are
            // kept.
            OleDbParameter paramCount = new OleDbParameter("@Count", OleDbType.Single);
            paramCount.Value = prescriptionMedicine.Count;


            OleDbParameter paramUnit = new OleDbParameter("@Unit", OleDbType.VarChar, 10);
            paramUnit.Value = prescriptionMedicine.Unit;

            OleDbParameter paramUseWay = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            paramUseWay.Value = prescriptionMedicine.Usage;


            // The ID column takes the entity's RelationID, while PrescriptionID takes the entity's
            // ID. The entity's ID is therefore the value that GetPrescriptionMedicineByID and
            // Delete(string) group by.
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            paramID.Value = prescriptionMedicine.RelationID;

            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            paramPrescriptionID.Value = prescriptionMedicine.ID;

            // The order follows SQL_INSERT's column list (Name, Count, Unit, UseWay, ID,
            // PrescriptionID), which is required because OleDb binds by position.
            return new OleDbParameter[] { paramName, paramCount, paramUnit, paramUseWay, paramID ,paramPrescriptionID};
        }



        /// <summary>
        /// 通过处方ID获取用药信息
        /// </summary>
        /// <param name="prescriptionId">处方ID</param>
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            // A null id becomes an empty string, which returns only lines stored with an empty
            // PrescriptionID.
            paramPrescriptionID.Value = prescriptionId ?? string.Empty;

            return PS_DB.ExecuteDataTable (SQL_SELECT_ID, new OleDbParameter[] { paramPrescriptionID });
        }

        /// <summary>
        /// 删除一个处方
        /// </summary>
        /// <param name="prescriptionId">处方ID</param>
        public Int32 Delete(string prescriptionId)
        {
            OleDbParameter paramPrescriptionID = new OleDbParameter("@PrescriptionID", OleDbType.VarChar, 20);
            paramPrescriptionID.Value = prescriptionId ?? string.Empty;

            // Deletes every line of this one prescription; a null id targets only lines with an
            // empty PrescriptionID.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] { paramPrescriptionID });
        }

        /// <summary>
        /// 新增处方中药
        /// </summary>
        /// <param name="prescriptionMedicine">处方中药实体</param>
        public Int32 Insert(ChineseMedicine prescriptionMedicine)
        {
           
            // Writes a single drug line, so a prescription with several drugs needs one call per
            // ChineseMedicine.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(prescriptionMedicine));
        }
        #endregion
    }
}
