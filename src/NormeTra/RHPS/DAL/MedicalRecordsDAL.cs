/*
 * Reads and writes MedicalRecords rows, each located by the trio PID, MID and RecordType, through
 * AccessSQLHelper over OleDb. GetParamArr builds one positional parameter array whose order fits
 * both SQL_INSERT and SQL_EDIT, so Insert and Update share it. The read methods differ mainly in
 * how they treat the Shared column: some hide rows with Shared=1, others show them only when
 * Doctor matches a given name. RecordType and the condition for GetClinicLog are written into the
 * SQL with string.Format. The string ids are passed as parameters, with null turned into an empty
 * string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 病例信息主表 DAL
    /// 病历信息:门诊数据
    /// </summary>
    public class MedicalRecordsDAL
    {
        #region sql global
        /// <summary>
        /// The column list and VALUES list follow the order of GetParamArr's array. OleDb matches
        /// by position, so all three must change together.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MedicalRecords(VisitDate,Subject,ChiefComplaint,PresentIllnessHistory,PastHistory
                                               ,PersonalHistory,FamillyHistory,MenorrheaChildbearingHistory,PhysicalExamination,LaboratoryFindings,TherapeuticObservations,ClinicalDiagnosis,Doctor ,Explain,Shared,MRPicturePath,PID,MID,RecordType)
                                                                VALUES(@VisitDate,@Subject,@ChiefComplaint,@PresentIllnessHistory,@PastHistory,@PersonalHistory,@FamillyHistory,@MenorrheaChildbearingHistory,@PhysicalExamination,@LaboratoryFindings,@TherapeuticObservations,@ClinicalDiagnosis,@Doctor ,@Explain,@Shared,@MRPicturePath,@PID,@MID,@RecordType)";
        /// <summary>
        /// The SET placeholders, followed by PID, MID and RecordType in the WHERE clause, line up
        /// end to end with GetParamArr's array, which lets Update reuse it. The three key columns
        /// are only matched here, never changed.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  MedicalRecords SET VisitDate=@VisitDate,Subject=@Subject,ChiefComplaint=@ChiefComplaint,PresentIllnessHistory=@PresentIllnessHistory,PastHistory=@PastHistory,PersonalHistory=@PersonalHistory,FamillyHistory=@FamillyHistory,MenorrheaChildbearingHistory=@MenorrheaChildbearingHistory,PhysicalExamination=@PhysicalExamination,LaboratoryFindings=@LaboratoryFindings,TherapeuticObservations=@TherapeuticObservations,ClinicalDiagnosis=@ClinicalDiagnosis,Doctor=@Doctor,Explain=@Explain,Shared=@Shared ,MRPicturePath=@MRPicturePath WHERE (PID=@PID and MID=@MID and RecordType=@RecordType)";
        /// <summary>
        /// Only Explain changes. RecordType goes in through {0} as a literal, while Explain, PID
        /// and MID bind in that order.
        /// </summary>
        private const string SQL_EDIT_MEMO = "UPDATE  MedicalRecords SET Explain=@Explain  WHERE (PID=@PID and MID=@MID and RecordType={0})";
        /// <summary>
        /// This looks up a record by its key. If several rows share the key, the ones with later
        /// visit dates come first.
        /// </summary>
        private const string SQL_SELECT_ID = "select * from MedicalRecords WHERE (PID=@PID and MID=@MID and RecordType={0}) order by MID,VisitDate desc,RecordType desc ";
        /// <summary>
        /// Lists a patient's records without rows where Shared=1. The 'is null' test is needed
        /// because Shared&lt;&gt;1 is not true for a null Shared, so rows with a null Shared would
        /// otherwise drop out.
        /// </summary>
        private const string SQL_SELECT_PID = "select * from MedicalRecords WHERE (PID=@PID and (Shared<>1  or Shared is null ) )  order by MID desc,VisitDate desc,RecordType desc ";
        /// <summary>
        /// {0} is either an extra 'and ...' filter on Shared, filled in by GetMedicalRecords(pid,
        /// mid, userName). Rows come oldest visit first.
        /// </summary>
        private const string SQL_SELECT_MID = "select * from MedicalRecords WHERE (PID=@PID and MID=@MID {0})  order by VisitDate ,RecordType";
        /// <summary>
        /// Returns the single row with the highest MID that matches the LIKE pattern. MID is text,
        /// so the order is character by character; for example 'P09' ranks above 'P010'.
        /// </summary>
        private const string SQL_SELECT_GETID = "select top 1 * from MedicalRecords where [MID] like @MID order by  [MID] desc";
        private const string SQL_Delete_ID = "Delete from  MedicalRecords WHERE (PID=@PID and MID=@MID and RecordType={0}) ";
        /// <summary>
        /// This statement has no WHERE clause, so it removes every row of the table.
        /// </summary>
        private const string SQL_Delete = "Delete from  MedicalRecords  ";
        /// <summary>
        /// Returns one row per distinct PID/MID pair for the patient, newest MID first in text
        /// order.
        /// </summary>
        private const string SQL_SELECT_PMID = "select distinct PID,MID from MedicalRecords WHERE (PID=@PID )  order by MID desc";
        /// <summary>
        /// Starts from PatientInfo and left-joins the other two tables, so a patient with no
        /// records still appears, with null record columns. Jet needs the first join in parentheses
        /// when three tables are joined. RecordType 0 or 1 gets the first-visit label and 2 or more
        /// the follow-up label. {0} takes a raw WHERE condition.
        /// </summary>
        private const string SQL_RECORD = @"SELECT  iif( Sex=true,'男' ,'女') as SexName, PatientInfo.*, iif( MedicalRecords.RecordType<2,'初诊' ,'复诊') as RecordTypeName,MedicalRecords.*,
                                                    BloodGroup ,NativePlace ,Occupation,MaritalStatus,AllergiesHistory,FeesType
                                                  from (PatientInfo left join PatientInfoMedical  on  PatientInfoMedical.ID=PatientInfo.ID) left join MedicalRecords  on MedicalRecords.PID=PatientInfo.ID where {0} order by VisitDate ";

        private const string SQL_SELECT_PID_Shared = "select * from MedicalRecords WHERE (PID=@PID and (Shared  is null or Shared=0 or (Shared=1 and Doctor=@Doctor )))  order by MID desc,VisitDate desc,RecordType desc ";
        #endregion

        #region 生成参数

        /// <summary>
        /// The array order, not the names, decides which value lands in which column. A new field
        /// must be added at the same position in SQL_INSERT, SQL_EDIT and here.
        /// </summary>
        private OleDbParameter[] GetParamArr(MedicalRecords prescriptionInfo)
        {
            // VisitDate is sent as 16-character text in the form 'yyyy-MM-dd HH:mm', which matches
            // the size, so seconds are dropped.
            OleDbParameter parmVisitDate = new OleDbParameter("@VisitDate", OleDbType.VarChar, 16);
            parmVisitDate.Value = prescriptionInfo.VisitDate.ToString("yyyy-MM-dd HH:mm");

            OleDbParameter parmSubject = new OleDbParameter("@Subject ", OleDbType.VarChar, 20);
            parmSubject.Value = prescriptionInfo.Subject;

            OleDbParameter parmChiefComplaint = new OleDbParameter("@ChiefComplaint", OleDbType.VarChar, 190);
            parmChiefComplaint.Value = prescriptionInfo.ChiefComplaint;

            OleDbParameter parmPresentIllnessHistory = new OleDbParameter("@PresentIllnessHistory", OleDbType.VarChar, 3000);
            parmPresentIllnessHistory.Value = prescriptionInfo.PresentIllnessHistory;

            OleDbParameter parmPastHistory = new OleDbParameter("@PastHistory", OleDbType.VarChar, 3000);
            parmPastHistory.Value = prescriptionInfo.PastHistory;

            OleDbParameter parmPersonalHistory = new OleDbParameter("@PersonalHistory", OleDbType.VarChar, 180);
            parmPersonalHistory.Value = prescriptionInfo.PersonalHistory;

            OleDbParameter parmFamillyHistory = new OleDbParameter("@FamillyHistory", OleDbType.VarChar, 180);
            parmFamillyHistory.Value = prescriptionInfo.FamillyHistory;

            OleDbParameter parmMenorrheaChildbearingHistory = new OleDbParameter("@MenorrheaChildbearingHistory", OleDbType.VarChar, 180);
            parmMenorrheaChildbearingHistory.Value = prescriptionInfo.MenorrheaChildbearingHistory;

            OleDbParameter parmPhysicalExamination = new OleDbParameter("@PhysicalExamination", OleDbType.VarChar, 3000);
            parmPhysicalExamination.Value = prescriptionInfo.PhysicalExamination;

            OleDbParameter parmLaboratoryFindings = new OleDbParameter("@LaboratoryFindings", OleDbType.VarChar, 3000);
            parmLaboratoryFindings.Value = prescriptionInfo.LaboratoryFindings;

            OleDbParameter parmTherapeuticObservations = new OleDbParameter("@TherapeuticObservations", OleDbType.VarChar, 180);
            parmTherapeuticObservations.Value = prescriptionInfo.TherapeuticObservations;

            OleDbParameter parmClinicalDiagnosis = new OleDbParameter("@ClinicalDiagnosis", OleDbType.VarChar, 180);
            parmClinicalDiagnosis.Value = prescriptionInfo.ClinicalDiagnosis;

            OleDbParameter parmDoctor = new OleDbParameter("@Doctor", OleDbType.VarChar, 20);
            parmDoctor.Value = prescriptionInfo.Doctor;

            OleDbParameter parmMemo = new OleDbParameter("@Explain", OleDbType.VarChar, 1000);
            parmMemo.Value = prescriptionInfo.Explain;

            // Shared is an integer, and the read queries give the value 1 its own meaning.
            OleDbParameter parmShared = new OleDbParameter("@Shared", OleDbType.Integer);
            parmShared.Value = prescriptionInfo.Shared;

            OleDbParameter parmMRPath = new OleDbParameter("@MRPicturePath", OleDbType.VarChar, 100);
            parmMRPath.Value = prescriptionInfo.MRPicturePath;

            // PID, MID and RecordType come last because they are the last placeholders in both
            // SQL_INSERT and the WHERE clause of SQL_EDIT.
            OleDbParameter parmPID = new OleDbParameter("@PID", OleDbType.VarChar, 20);
            parmPID.Value = prescriptionInfo.PID;

            OleDbParameter parmMID = new OleDbParameter("@MID", OleDbType.VarChar, 20);
            parmMID.Value = prescriptionInfo.MID;

            OleDbParameter parmType = new OleDbParameter("@RecordType", OleDbType.Integer);
            parmType.Value = prescriptionInfo.RecordType;

            OleDbParameter[] parmMedicalRecords ={
                                                     parmVisitDate,parmSubject,parmChiefComplaint,parmPresentIllnessHistory,parmPastHistory 
                                                     ,parmPersonalHistory,parmFamillyHistory,parmMenorrheaChildbearingHistory,parmPhysicalExamination,parmLaboratoryFindings,parmTherapeuticObservations,parmClinicalDiagnosis,parmDoctor,parmMemo,parmShared,parmMRPath,parmPID,parmMID,parmType
                                                 };
            return parmMedicalRecords;
        }
        #endregion

        #region 获取检查表

        /// <summary>
        /// 获取病历(含指定医生的共享病历)
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="doctor"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecordsShared(string pid, string doctor)
        {
            // PID binds first and Doctor second, matching SQL_SELECT_PID_Shared. A null doctor
            // becomes an empty string, so only Shared=1 rows whose Doctor is empty text are shown.
            OleDbParameter[] parms = {
                                         new OleDbParameter("@PID", pid ?? string.Empty),
                                         new OleDbParameter("@Doctor", doctor ?? string.Empty)
                                     };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_PID_Shared, parms);

        }
        /// <summary>
        /// 查询clinicLog
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public DataTable GetClinicLog(string where)
        {
            //查询相关记录:
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_RECORD, where));
        }
        
        /// <summary>
        /// 获取 PMID
        /// </summary>
        /// <param name="pID"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecordsMID(string pID)
        {
            // A null pid becomes an empty string, which matches only rows whose PID is empty text.
            OleDbParameter[] parms = { new OleDbParameter("@PID", pID ?? string.Empty) };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_PMID, parms);

        }
        /// <summary>
        /// 删除全部
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Deletes every MedicalRecords row, with no filter.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_Delete);
        }
        /// <summary>
        /// 删除指定时间前的
        /// </summary>
        /// <returns></returns>
        public int Delete(DateTime date)
        {
            // Removes rows with a VisitDate before the given moment. string.Format writes the
            // DateTime in the current culture's default form and cdate parses it back, so both
            // must agree on the date format.
            string sqlStatement = "Delete from  MedicalRecords where VisitDate<cdate('{0}')";
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(sqlStatement, date));
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="PID"></param>
        /// <param name="MID"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public int Delete(string PID, string MID, int type)
        {
            // PID then MID, in the order they appear in SQL_Delete_ID. type is formatted into the
            // text, so 2 gives RecordType=2.
            OleDbParameter[] parms = {
                                         new OleDbParameter("@PID", PID ?? string.Empty),
                                         new OleDbParameter("@MID", MID ?? string.Empty)
                                     };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_Delete_ID, type), parms);
        }

        /// <summary>
        ///  获取病历
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public DataTable GettMedicalRecordsByPreID(string preID)
        {
            // '%' is appended so the LIKE matches every MID that starts with preID; for example
            // 'P01' becomes 'P01%'. The result is the matching row with the highest MID, or an
            // empty table if none match.
            OleDbParameter[] parms = { new OleDbParameter("@MID", (preID ?? string.Empty) + "%") };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_GETID, parms);

        }
        /// <summary>
        ///  更新病历
        /// </summary>
        /// <param name="prescriptionInfo"></param>
        /// <returns></returns>
        public int Update(MedicalRecords prescriptionInfo)
        {
            // Finds the row by the object's PID, MID and RecordType and overwrites every other
            // column with the object's values.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, MedicalRecordsDAL.SQL_EDIT, GetParamArr(prescriptionInfo));
        }

        /// <summary>
        /// 更新说明
        /// </summary>
        /// <param name="pID"></param>
        /// <param name="mID"></param>
        /// <param name="type"></param>
        /// <param name="memo"></param>
        /// <returns></returns>
        public int Update(string pID, string mID, int type,string memo)
        {
            // Explain comes first because its placeholder precedes PID and MID in SQL_EDIT_MEMO. A
            // null memo is stored as an empty string.
            OleDbParameter[] parms = {
                                         new OleDbParameter("@Explain", memo ?? string.Empty),
                                         new OleDbParameter("@PID", pID ?? string.Empty),
                                         new OleDbParameter("@MID", mID ?? string.Empty)
                                     };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_MEMO, type), parms);
        }
        /// <summary>
        /// 插入病历信息
        /// </summary>
        /// <param name="prescriptionInfo"></param>
        /// <returns></returns>
        public int Insert(MedicalRecords prescriptionInfo)
        {
            // Inserts one row with all nineteen columns taken from the object. This method does
            // not check whether the key already exists.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, MedicalRecordsDAL.SQL_INSERT, GetParamArr(prescriptionInfo));
        }
        /// <summary>
        /// 获取病历
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="mid"></param>
        /// <param name="rType"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecords(string pid, string mid, int rType)
        {
            // rType goes into the text as a literal, while PID and MID bind by position.
            OleDbParameter[] parms = {
                                         new OleDbParameter("@PID", pid ?? string.Empty),
                                         new OleDbParameter("@MID", mid ?? string.Empty)
                                     };
            //查询相关记录:
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_ID, rType), parms);
        }
        /// <summary>
        /// 获取病历
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="mid"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecords(string pid, string mid,string userName)
        {
            // By default, rows with Shared=1 are hidden.
            string sqlMidShared = string.Format(SQL_SELECT_MID, " and (Shared<>1  or Shared is null )");
            OleDbParameter[] parms = {
                                         new OleDbParameter("@PID", pid ?? string.Empty),
                                         new OleDbParameter("@MID", mid ?? string.Empty)
                                     };
            // With a user name, the filter changes to show that user's own Shared=1 rows. The
            // array is rebuilt because the new text adds a third placeholder, @Doctor, after PID
            // and MID. For example, userName 'u1' shows Shared=1 rows whose Doctor is 'u1' and
            // hides all other Shared=1 rows and any Shared value besides null, 0 and 1.
            if (!string.IsNullOrEmpty(userName))
            {
                sqlMidShared = string.Format(SQL_SELECT_MID, "  and (Shared  is null or Shared=0 or (Shared=1 and Doctor=@Doctor ))");
                parms = new OleDbParameter[] {
                                         new OleDbParameter("@PID", pid ?? string.Empty),
                                         new OleDbParameter("@MID", mid ?? string.Empty),
                                         new OleDbParameter("@Doctor", userName)
                                     };
            }
            //查询相关记录:
            return AccessSQLHelper.ExecuteDataTable(sqlMidShared, parms);
        }
        /// <summary>
        /// 获取病历
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataTable GetMedicalRecords(string pid)
        {
            // Only rows with Shared=1 are filtered out. Within each MID, visits come newest first.
            OleDbParameter[] parms = { new OleDbParameter("@PID", pid ?? string.Empty) };
            //查询相关记录:
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_PID, parms);
        }
        #endregion
    }
}
