/*
 * Stores and looks up MedicalMoubleRecords, which are record templates arranged under a ParentID
 * and tied to a UserID, in Access through AccessSQLHelper. Insert and Update share one positional
 * parameter list from GetParamArr. Insert then asks for @@IDENTITY to return the new row's ID.
 * Moves, deletes and ID lookups format integer ids into the SQL text. The text search binds one
 * LIKE pattern against four columns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic; 
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// Both overloads of Update take the row ID outside the parameter list, so it never takes up a
    /// positional slot.
    /// </summary>
    public class MedicalMoubleRecordsDAL
    {
        /// <summary>
        /// Sixteen placeholders in the same order that GetParamArr adds its parameters.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO MedicalMoubleRecords(ParentID,CreateDate,[Name],Subject,ChiefComplaint,PresentIllnessHistory,PastHistory,PersonalHistory,FamillyHistory,MenorrheaChildbearingHistory,PhysicalExamination,LaboratoryFindings,TherapeuticObservations,ClinicalDiagnosis,Explain,UserID) 
                                          VALUES(@ParentID,@CreateDate,@Name,@Subject,@ChiefComplaint,@PresentIllnessHistory,@PastHistory,@PersonalHistory,@FamillyHistory,@MenorrheaChildbearingHistory,@PhysicalExamination,@LaboratoryFindings,@TherapeuticObservations,@ClinicalDiagnosis,@Explain,@UserID)";
        /// <summary>
        /// {0} is filled with the record ID before execution. The sixteen parameters then bind in
        /// order to the SET list.
        /// </summary>
        private const string SQL_UPDATE = @"UPDATE  MedicalMoubleRecords SET ParentID=@ParentID,CreateDate=@CreateDate,[Name]=@Name,Subject=@Subject,ChiefComplaint=@ChiefComplaint,PresentIllnessHistory=@PresentIllnessHistory,PastHistory=@PastHistory,PersonalHistory=@PersonalHistory,FamillyHistory=@FamillyHistory,MenorrheaChildbearingHistory=@MenorrheaChildbearingHistory,PhysicalExamination=@PhysicalExamination,LaboratoryFindings=@LaboratoryFindings,TherapeuticObservations=@TherapeuticObservations,ClinicalDiagnosis=@ClinicalDiagnosis,Explain=@Explain,UserID=@UserID WHERE [ID]={0}";
        /// <summary>
        /// {0} is the record ID and {1} its new ParentID. Update(int, int) supplies them in that
        /// order to move a record under another parent.
        /// </summary>
        private const string SQL_EDIT_ID = @"UPDATE  MedicalMoubleRecords SET  ParentID={1}   WHERE [ID]={0}";
        private const string SQL_DELETE_ID = @"delete from MedicalMoubleRecords  WHERE [ID]={0}";

        /// <summary>
        /// 获取病历参数集
        /// </summary>       
        private OleDbParameter[] GetParamArr(Model .MedicalMoubleRecords medicalMoubleRecords)
        {
            OleDbParameter pParentID = new OleDbParameter
                ("@ParentID", OleDbType.Integer); pParentID.Value = medicalMoubleRecords.ParentID;
            // CreateDate is set to DateTime.Now no matter what the model holds, so every Update
            // also rewrites CreateDate to the time of the edit.
            OleDbParameter pCreateDate = new OleDbParameter
                ("@CreateDate", OleDbType.Date); pCreateDate.Value =System.DateTime .Now ;
            OleDbParameter pName = new OleDbParameter
                ("@Name", OleDbType.VarChar, 30); pName.Value = medicalMoubleRecords .Name;
            OleDbParameter pSubject = new OleDbParameter
                ("@Subject", OleDbType.VarChar, 30); pSubject.Value = medicalMoubleRecords.Subject;
            OleDbParameter pChiefComplaint = new OleDbParameter
                ("@ChiefComplaint", OleDbType.VarChar, 190); pChiefComplaint.Value = medicalMoubleRecords.ChiefComplaint;
            OleDbParameter pPresentIllnessHistory = new OleDbParameter
                ("@PresentIllnessHistory", OleDbType.VarChar, 500); pPresentIllnessHistory.Value = medicalMoubleRecords.PresentIllnessHistory;
            OleDbParameter pPastHistory = new OleDbParameter
                ("@PastHistory", OleDbType.VarChar, 500); pPastHistory.Value = medicalMoubleRecords.PastHistory;
            OleDbParameter pPersonalHistory = new OleDbParameter
                ("@PersonalHistory", OleDbType.VarChar, 250); pPersonalHistory.Value = medicalMoubleRecords.PersonalHistory;
            OleDbParameter pFamillyHistory = new OleDbParameter
                ("@FamillyHistory", OleDbType.VarChar, 250); pFamillyHistory.Value = medicalMoubleRecords.FamillyHistory;
            OleDbParameter pMenorrheaChildbearingHistory = new OleDbParameter
                ("@MenorrheaChildbearingHistory", OleDbType.VarChar, 250); pMenorrheaChildbearingHistory.Value = medicalMoubleRecords.MenorrheaChildbearingHistory;
            OleDbParameter pPhysicalExamination = new OleDbParameter
                ("@PhysicalExamination", OleDbType.VarChar, 500); pPhysicalExamination.Value = medicalMoubleRecords.PhysicalExamination;
            OleDbParameter pLaboratoryFindings = new OleDbParameter
                ("@LaboratoryFindings", OleDbType.VarChar, 150); pLaboratoryFindings.Value = medicalMoubleRecords.LaboratoryFindings;
            OleDbParameter pTherapeuticObservations = new OleDbParameter
                ("@TherapeuticObservations", OleDbType.VarChar, 250); pTherapeuticObservations.Value = medicalMoubleRecords.TherapeuticObservations;
            OleDbParameter pClinicalDiagnosis = new OleDbParameter
                ("@ClinicalDiagnosis", OleDbType.VarChar, 250); pClinicalDiagnosis.Value = medicalMoubleRecords.ClinicalDiagnosis;
            // Explain is the longest free-text field, at 500 characters, with
            // PresentIllnessHistory and PhysicalExamination.
            OleDbParameter pExplain = new OleDbParameter("@Explain", OleDbType.VarChar, 500); 
            pExplain.Value = medicalMoubleRecords.Explain;
            OleDbParameter pUserID = new OleDbParameter("@UserID", OleDbType.Integer); pUserID.Value = medicalMoubleRecords.UserID;
            // The list order is the column order of both SQL_INSERT and SQL_UPDATE, which
            // positional binding depends on.
            List<OleDbParameter> paraList = new List<OleDbParameter>();
            paraList.Add(pParentID); paraList.Add(pCreateDate); 
            paraList.Add(pName);paraList.Add(pSubject);
            paraList.Add(pChiefComplaint);paraList.Add(pPresentIllnessHistory);
            paraList.Add(pPastHistory);paraList.Add(pPersonalHistory);paraList.Add(pFamillyHistory); 
            paraList.Add(pMenorrheaChildbearingHistory);paraList.Add(pPhysicalExamination); 
            paraList.Add(pLaboratoryFindings);paraList.Add(pTherapeuticObservations);
            paraList.Add(pClinicalDiagnosis);paraList.Add(pExplain); paraList.Add(pUserID); 
            return paraList.ToArray();
        }
        /// <summary>
        /// 病历_增加记录至数据库
        /// </summary>
        /// <param name="medicalMoubleRecords">病历实体类</param>
        /// <returns></returns>
        public int Insert(Model.MedicalMoubleRecords medicalMoubleRecords)
        {
            // Returns the new ID taken from @@IDENTITY when a row was inserted, and 0 when none
            // was. Callers treat 0 as failure.
            int i = AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT,GetParamArr(medicalMoubleRecords));
            if (i > 0)
                return Convert.ToInt32(AccessSQLHelper.ExecuteScalar(CommandType.Text, @" SELECT @@IDENTITY", null));
            else return 0;
        }
        /// <summary>
        /// 病历_修改数据库中一条记录
        /// </summary>
        /// <param name="medicalMoubleRecords">病历实体类</param>
        /// <returns></returns>
        public int Update(Model.MedicalMoubleRecords medicalMoubleRecords)
        {
           // The model's ID is formatted into the WHERE clause, so it picks the row while the
           // parameters carry the new values.
           return  AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_UPDATE,medicalMoubleRecords.ID), GetParamArr(medicalMoubleRecords));
        }
        public int Update(int id ,int parentID)
        {
            // The arguments go in as (id, parentID) to match {0} and {1} in SQL_EDIT_ID.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_ID, id,parentID ), null);
        }
        public int Delete(string Id)
        {
            // int.Parse throws before any SQL runs when Id is null or not a whole number, so only
            // digits reach the statement text.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string .Format ( SQL_DELETE_ID, int .Parse (Id)), null);
        }
        /// <summary>
        ///  按ID查找病历
        /// </summary>   
        public DataTable GetMedicalMoubleRecords(int id)
        {
            // The integer id is written straight into the query text.
            return AccessSQLHelper.ExecuteDataTable(string.Format ("select * from MedicalMoubleRecords where ID={0}",id  ));
        }
        /// <summary>
        ///  查找所有病历
        /// </summary>   
        public DataTable GetMedicalMoubleRecords()
        {
            // Sorted by ParentID so records sharing a parent come back together.
            return AccessSQLHelper.ExecuteDataTable("select * from MedicalMoubleRecords order by ParentID");
        }
        /// <summary>
        ///  按名称、主诉、现病史或诊断查找病历
        /// </summary>
        public DataTable FindMedicalMoubleRecords(string content)
        {
            // Each placeholder appears once, and together they cover Name, ChiefComplaint,
            // PresentIllnessHistory and ClinicalDiagnosis.
            string sql = "select distinct * from MedicalMoubleRecords where   (Name like @Name or ChiefComplaint like @ChiefComplaint or PresentIllnessHistory like @PresentIllnessHistory or ClinicalDiagnosis like @ClinicalDiagnosis  )  ";
            // Wraps the search text for a contains match; for example "cough" becomes "%cough%". A
            // null content gives "%%". Any % or _ the user types also works as a wildcard.
            string pattern = "%" + content + "%";
            List<OleDbParameter> paraList = new List<OleDbParameter>();
            // Builds four separate parameters with the same pattern, because positional binding
            // needs one value for each placeholder.
            foreach (string paraName in new string[] { "@Name", "@ChiefComplaint", "@PresentIllnessHistory", "@ClinicalDiagnosis" })
            {
                OleDbParameter pContent = new OleDbParameter(paraName, OleDbType.VarChar); pContent.Value = pattern;
                paraList.Add(pContent);
            }
            return AccessSQLHelper.ExecuteDataTable(sql, paraList.ToArray());
        }
    }
}
