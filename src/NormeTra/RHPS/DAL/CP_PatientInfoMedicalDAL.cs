/*
 * Stores and reads the medical details of patients in the PatientInfoMedical table, running every
 * statement through the static CP_DB helpers as parameterized SQL text. Insert and Update both
 * take their parameters from GetParamArr, which maps one PatientInfoMedical object onto seven
 * named parameters. Lookups return a DataTable, while the write methods return the integer
 * CP_DB.ExecuteNonQuery gives back. No state is kept between calls.
 */
using System.Data;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;
using System.Data.SqlClient;

namespace NormeTra.RHPS.DAL
{
    public class CP_PatientInfoMedicalDAL
    {
        #region 改变参数
        /// <summary>
        /// 插入SQL语句
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PatientInfoMedical(BloodGroup ,NativePlace ,Occupation,MaritalStatus,AllergiesHistory,FeesType,ID )
                                                                VALUES(@BloodGroup ,@NativePlace ,@Occupation,@MaritalStatus,@AllergiesHistory,@FeesType,@ID)";

        /// <summary>
        /// 编辑信息
        /// </summary>
        private const string SQL_EDIT = "UPDATE  PatientInfoMedical SET BloodGroup=@BloodGroup ,NativePlace =@NativePlace,Occupation=@Occupation,MaritalStatus=@MaritalStatus,AllergiesHistory=@AllergiesHistory ,FeesType=@FeesType WHERE ([ID]=@ID)";

        /// <summary>
        /// 按ID查询SQL语句
        /// </summary>
        private const string SQL_SELECT_ID = "select *,ClassType='',ClassTypeName='' from PatientInfoMedical where [ID]=@ID order by [ID] desc";

        /// <summary>
        /// 删除ID
        /// </summary>
        private const string SQL_DELETE_ID = "Delete from PatientInfoMedical where [ID]=@ID ";

        /// <summary>
        /// 按日期查询
        /// </summary>
        private const string SQL_SELECT_DATE = "select *,ClassType='',ClassTypeName='' from PatientInfoMedical where LoginDate=@LoginDate order by [ID] desc";

        /// <summary>
        /// 删除 (危险定义，请慎用)。
        /// </summary>
        private const string SQL_DELETE = "Delete from PatientInfoMedical";

        #endregion

        #region 构造插入数据的参数列表
        private SqlParameter[] GetParamArr(PatientInfoMedical patientInfo)
        {
            SqlParameter paraBloodGroup = new SqlParameter("@BloodGroup", SqlDbType.VarChar, 20);
            paraBloodGroup.Value = patientInfo.BloodGroup;
            SqlParameter paraNativePlace = new SqlParameter("@NativePlace", SqlDbType.VarChar, 20);
            paraNativePlace.Value = patientInfo.NativePlace;
            SqlParameter paraOccupation = new SqlParameter("@Occupation", SqlDbType.VarChar, 20);
            paraOccupation.Value = patientInfo.Occupation;
            SqlParameter paraMaritalStatus = new SqlParameter("@MaritalStatus", SqlDbType.VarChar, 8);
            paraMaritalStatus.Value = patientInfo.MaritalStatus;
            SqlParameter paraAllergiesHistory = new SqlParameter("@AllergiesHistory", SqlDbType.VarChar, 180);
            paraAllergiesHistory.Value = patientInfo.AllergiesHistory;
            SqlParameter paraFeesType = new SqlParameter("@FeesType", SqlDbType.VarChar, 12);
            paraFeesType.Value = patientInfo.FeesType;
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paraID.Value = patientInfo.ID;
            SqlParameter[] parArr = { paraBloodGroup, paraNativePlace, paraOccupation, paraMaritalStatus, paraAllergiesHistory, paraFeesType, paraID };
            return parArr;
        }

        #endregion

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // The statement has no WHERE clause, so this removes every row in PatientInfoMedical.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        public DataTable GetPatientInfoByID(string id)
        {
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            // A null id becomes an empty string, so the query still runs and matches only rows
            // whose ID is empty.
            paraID.Value = id ?? string.Empty;
            SqlParameter[] parArr = { paraID };
            // Each returned row also carries ClassType and ClassTypeName columns, both set to
            // empty strings by the query.
            return CP_DB.ExecuteDataTable(SQL_SELECT_ID, parArr);
        }

        public DataTable GetPatientInfoByDate(System.DateTime date)
        {
            SqlParameter paraLoginDate = new SqlParameter("@LoginDate", SqlDbType.DateTime);
            // The match on LoginDate is exact, time included: passing a date at 00:00 does not
            // return a row stored at 09:30 on the same day.
            paraLoginDate.Value = date;
            SqlParameter[] parArr = { paraLoginDate };
            return CP_DB.ExecuteDataTable(SQL_SELECT_DATE, parArr);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        public int Delete(string id)
        {
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            // As in GetPatientInfoByID, null becomes an empty string, so only rows with an empty
            // ID are deleted.
            paraID.Value = id ?? string.Empty;
            SqlParameter[] parArr = { paraID };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, parArr);
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <returns></returns>
        public int Update(PatientInfoMedical patientInfo)
        {
            // The row is found by patientInfo.ID, and all six detail columns are overwritten from
            // the object, not only the changed ones.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(patientInfo));
        }

        /// <summary>
        /// 插入数据
        /// </summary>	
        /// <returns></returns>
        public int Insert(PatientInfoMedical patientInfo)
        {

            // This uses the same parameter array as Update, so ID must be set on the object before
            // inserting.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(patientInfo));
        }
    }
}
