/*
 * Reads and writes the medical part of patient records in PatientInfoMedical through
 * AccessSQLHelper, with rows tied to PatientInfo by a shared ID. GetParamArr builds the nine
 * parameters used by both Insert and Update; @ID is placed last because it is the last placeholder
 * in both SQL_INSERT and SQL_EDIT, and OleDb binds by position. Lookups add a ClassTypeName column
 * resolved from BaseInfo. The date-based methods select patients through PatientInfo.LoginDate.
 */
using System;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;
using System.Data;
using NormeTra.RHPS.Model;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 病人数据库访问类
    /// </summary>
    public class PatientInfoMedicalDAL
    {
        #region SQL语句

        /// <summary>
        /// 插入SQL
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PatientInfoMedical(BloodGroup ,NativePlace ,Occupation,MaritalStatus,AllergiesHistory,FeesType,ClassType,UnitName,ID )
                                                                VALUES(@BloodGroup ,@NativePlace ,@Occupation,@MaritalStatus,@AllergiesHistory,@FeesType,@ClassType,@UnitName,@ID)";

        /// <summary>
        /// 编辑SQL
        /// </summary>
        private const string SQL_EDIT = "UPDATE  PatientInfoMedical SET BloodGroup=@BloodGroup ,NativePlace =@NativePlace,Occupation=@Occupation,MaritalStatus=@MaritalStatus,AllergiesHistory=@AllergiesHistory ,FeesType=@FeesType,ClassType=@ClassType,UnitName=@UnitName WHERE ([ID]=@ID)";

        /// <summary>
        /// 通过病人ID查询SQL
        /// </summary>
        private const string SQL_SELECT_ID = "select * ,(select Name from BaseInfo where NodeType='FL' and MdsType='C' and Code=PatientInfoMedical.ClassType) as ClassTypeName  from PatientInfoMedical where [ID]=@ID order by [ID] desc";

        /// <summary>
        ///取得最大的编号SQL
        /// </summary>
        private const string SQL_SELECT_GETID = "select top 1 ID from PatientInfoMedical where [ID] like '{0}%' order by [ID] desc ";


        /// <summary>
        ///通过ID删除病人SQL
        /// </summary>
        private const string SQL_DELETE_ID = "Delete from PatientInfoMedical where [ID]=@ID ";

        /// <summary>
        ///通过时间查询病人SQL
        /// </summary>
        private const string SQL_SELECT_DATE = "select *,(select Name from BaseInfo where NodeType='FL' and MdsType='C' and Code=PatientInfoMedical.ClassType) as ClassTypeName  from PatientInfoMedical where [ID] in (select ID from PatientInfo where LoginDate=cdate('{0}')) order by [ID] desc";

        /// <summary>
        ///删除病人
        /// </summary>
        private const string SQL_DELETE = "Delete from PatientInfoMedical";
        #endregion

        #region 公共方法

        /// <summary>
        /// 组成查询当数数组
        /// </summary>
        /// <param name="patientInfo">病人实体</param>
        private OleDbParameter[] GetParamArr(PatientInfoMedical patientInfo)
        {
            // Unlike the lookup methods, these values are passed exactly as the entity holds them,
            // with no null replacement; each size gives the declared maximum length of its text
            // column.
            OleDbParameter paramBloodGroup = new OleDbParameter("@BloodGroup", OleDbType.VarChar, 20);
            paramBloodGroup.Value = patientInfo.BloodGroup;


            OleDbParameter paramNativePlace = new OleDbParameter("@NativePlace", OleDbType.VarChar, 20);
            paramNativePlace.Value = patientInfo.NativePlace;

            OleDbParameter paramOccupation = new OleDbParameter("@Occupation", OleDbType.VarChar, 20);
            paramOccupation.Value = patientInfo.Occupation;

            OleDbParameter paramMaritalStatus = new OleDbParameter("@MaritalStatus", OleDbType.VarChar, 8);
            paramMaritalStatus.Value = patientInfo.MaritalStatus;

            OleDbParameter paramAllergiesHistory = new OleDbParameter("@AllergiesHistory", OleDbType.VarChar, 180);
            paramAllergiesHistory.Value = patientInfo.AllergiesHistory;

            OleDbParameter paramFeesType = new OleDbParameter("@FeesType", OleDbType.VarChar, 12);
            paramFeesType.Value = patientInfo.FeesType;


            OleDbParameter paramClassType = new OleDbParameter("@ClassType", OleDbType.VarChar, 20);
            paramClassType.Value = patientInfo.ClassTypeCode;

            OleDbParameter paramUnitName = new OleDbParameter("@UnitName", OleDbType.VarChar, 100);
            paramUnitName.Value = patientInfo.UnitName;

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            paramID.Value = patientInfo.ID;

            // The single array serves both statements: in SQL_INSERT ID is the last value, and in
            // SQL_EDIT it is the WHERE key after the eight SET values.
            return new OleDbParameter[] { paramBloodGroup, paramNativePlace, paramOccupation, paramMaritalStatus, paramAllergiesHistory, paramFeesType, paramClassType, paramUnitName, paramID };
        }

        /// <summary>
        /// 删除指定日期之前的病人信息
        /// </summary>
        /// <param name="date">病人信息日期</param>
        public int Delete(DateTime date)
        {
            // This local shadows the class constant of the same name, so this overload deletes
            // only rows whose patient logged in before the date, not the whole table.
            string SQL_DELETE = "Delete from PatientInfoMedical where [ID] in (select ID from PatientInfo where LoginDate<cdate('{0}')) ";

            // The DateTime is turned into text with its default ToString under the current
            // culture, time part included, and handed to Access cdate; the comparison is strictly
            // earlier.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE, date));
        }

        /// <summary>
        /// 删除病人信息
        /// </summary>
        public Int32 Delete()
        {

            // Here the class constant applies, so every row is deleted.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }

        /// <summary>
        /// 根据病人ID获取病人信息
        /// </summary>
        /// <param name="id">病人ID</param>
        public DataTable GetPatientInfoByID(string id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            paramID.Value = id ?? string.Empty;

            // The ClassTypeName subquery looks up the BaseInfo entry of kind FL and type C whose
            // Code equals ClassType; with no match, the column is null.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, paramID);
        }


        /// <summary>
        /// 根据病人日期获取病人信息
        /// </summary>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            // Uses the same text conversion as Delete(DateTime) but tests equality, so a patient
            // matches only when LoginDate equals the full formatted value, time part included.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_DATE, date));
        }



        /// <summary>
        /// 删除病人信息
        /// </summary>
        /// <param name="id">病人ID</param>
        public Int32 Delete(string id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            paramID.Value = id ?? string.Empty;

            // Removes only the medical row; the PatientInfo row with the same ID is not touched
            // here.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, paramID);
        }


        /// <summary>
        /// 更新病人信息
        /// </summary>
        /// <param name="patientInfo">病人实体对象</param>
        public Int32 Update(PatientInfoMedical patientInfo)
        {


            // Update and Insert share GetParamArr, so any change to either statement's placeholder
            // order has to be mirrored there.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(patientInfo));
        }

        /// <summary>
        /// 新增病人信息
        /// </summary>
        /// <param name="patientInfo">病人实体对象</param>
        public Int32 Insert(PatientInfoMedical patientInfo)
        {

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(patientInfo));
        }
        #endregion
    }
}
