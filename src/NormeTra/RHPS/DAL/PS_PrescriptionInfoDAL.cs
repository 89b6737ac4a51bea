/*
 * Reads and writes prescription records in the PrescriptionInfo table through PS_DB. Insert and
 * Update both take 17 parameters from GetParamArr. Their order matches SQL_INSERT's column list
 * and SQL_EDIT's SET list plus its ID condition, because OleDb binds by position. The listing
 * queries join PatientInfo on PatientID to show name, sex label and age beside each prescription,
 * for one day or for a history filtered by name and date range. One lookup reads RetailFees
 * instead, returning the highest ItemID with a given prefix.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    public class PS_PrescriptionInfoDAL
    {

        /// <summary>
        /// The text ID comes from the caller. This statement does not generate it.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PrescriptionInfo(SubjectType,MedicalRecordID 
                                                                      ,FeesType ,Type ,ClinicalDiagnosis ,Remark,PrescriptionDate ,PrescribingDoctor,ReviewDoctor ,Formal ,AllocateDruggist ,ReviewDruggist ,DruggistSender ,Recipes,IsPrescribe,PatientID,ID)
                                                                VALUES(@SubjectType,@MedicalRecordID 
                                                                      ,@FeesType ,@Type ,@ClinicalDiagnosis ,@Remark,@PrescriptionDate ,@PrescribingDoctor,@ReviewDoctor ,@Formal ,@AllocateDruggist ,@ReviewDruggist ,@DruggistSender ,@Recipes,@IsPrescribe,@PatientID,@ID)";

        /// <summary>
        /// Finds the row by its text ID and rewrites all 16 other columns.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  PrescriptionInfo SET SubjectType=@SubjectType,MedicalRecordID =@MedicalRecordID,FeesType=@FeesType ,Type=@Type ,ClinicalDiagnosis =@ClinicalDiagnosis,
                                Remark=@Remark,PrescriptionDate=@PrescriptionDate ,PrescribingDoctor=@PrescribingDoctor,ReviewDoctor=@ReviewDoctor ,Formal=@Formal ,AllocateDruggist=@AllocateDruggist ,ReviewDruggist=@ReviewDruggist ,DruggistSender =@DruggistSender,Recipes=@Recipes,IsPrescribe=@IsPrescribe,PatientID=@PatientID WHERE ([ID]=@ID)";


        private const string SQL_SELECT_ID = "select * from PrescriptionInfo where [ID]=@ID ";

       
        private const string SQL_SELECT_GETID = "select top 1 * from PrescriptionInfo where [ID] like '{0}%' order by  [ID] desc";
        /// <summary>
        /// Descending order compares ItemID as text, so among "P9" and "P10" the top row is "P9".
        /// The column is aliased as ID for the caller.
        /// </summary>
        private const string SQL_SELECT_GETID1 = "select top 1 ItemID as [ID] from RetailFees where [ItemID] like @ItemID order by  [ItemID] desc";
     
      
        private const string SQL_DELETE_ID = "Delete from PrescriptionInfo where [ID]=@ID ";
        /// <summary>
        /// {0} receives a DateTime in its default string form, which cdate turns back into a date
        /// inside the query.
        /// </summary>
        private const string  SQL_SELECT_DATE = "select * from PrescriptionInfo where PrescriptionDate=cdate('{0}') ";
        /// <summary>
        /// DISTINCT join on PatientID. IIf maps the boolean Sex to one of two labels, and Age is
        /// joined with AgeUnit into one text column. Rows are ordered by PatientID descending.
        /// </summary>
        private const string SQL_SELECT_TODAY = @"SELECT distinct Name, iif( Sex=true,'男' ,'女') as Sex, cstr(Age)+AgeUnit as Age,PrescriptionInfo.ID,PrescriptionInfo.PatientID,ClinicalDiagnosis 
                                                from PrescriptionInfo,PatientInfo where PrescriptionInfo.PatientID=PatientInfo.ID and PrescriptionDate=cdate('{0}') order by PrescriptionInfo.PatientID desc";
        /// <summary>
        /// {0} takes the extra conditions built in GetPrescriptionInfoHistory. Each starts with "
        /// and ", so they extend the join condition.
        /// </summary>
        private const string SQL_SELECT_HIS =@"SELECT distinct Name,PrescriptionDate, iif( Sex=true,'男' ,'女') as Sex, cstr(Age)+AgeUnit as Age,PrescriptionInfo.ID,PrescriptionInfo.PatientID,ClinicalDiagnosis 
                                                from PrescriptionInfo,PatientInfo where PrescriptionInfo.PatientID=PatientInfo.ID {0} order by PrescriptionInfo.PatientID desc";
        /// <summary>
        /// Has no WHERE clause, so it removes every prescription row.
        /// </summary>
        private const string SQL_DELETE = "Delete from PrescriptionInfo ";

      
       

        
        /// <summary>
        /// Changes only the Formal column. The array lists Formal before ID to follow the
        /// placeholder order in the statement.
        /// </summary>
        public int Update(string id,string formal)
        {
            string sql = "UPDATE  PrescriptionInfo SET Formal=@Formal where ID=@ID";
            OleDbParameter paramFormal = new OleDbParameter("@Formal", OleDbType.VarChar);
            paramFormal.Value = formal;
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar);
            paramID.Value = id;
            return PS_DB.ExecuteNonQuery(CommandType.Text, sql, new OleDbParameter[] { paramFormal, paramID });
        }
        public int Delete()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// Turns a PrescriptionInfoG into 17 typed parameters sized to their columns.
        /// </summary>
        private OleDbParameter[] GetParamArr(PrescriptionInfoG prescriptionInfo)
        {
            OleDbParameter paramSubjectType = new OleDbParameter("@SubjectType", OleDbType.VarChar, 16);
            paramSubjectType.Value = prescriptionInfo.SubjectType;

            OleDbParameter paramMedicalRecordID = new OleDbParameter("@MedicalRecordID ", OleDbType.VarChar, 20);
            paramMedicalRecordID.Value = prescriptionInfo.MedicalRecordID;

            OleDbParameter paramFeesType = new OleDbParameter("@FeesType", OleDbType.VarChar, 1);
            // Stores what GetFeesTypeIndex returns for the model's FeesType, in a one-character
            // column, rather than the FeesType value itself.
            paramFeesType.Value = prescriptionInfo.GetFeesTypeIndex(prescriptionInfo.FeesType);

            OleDbParameter paramType = new OleDbParameter("@Type", OleDbType.VarChar, 20);
            paramType.Value = prescriptionInfo.PrescriptionType;


            OleDbParameter paramClinicalDiagnosis = new OleDbParameter("@ClinicalDiagnosis", OleDbType.VarChar, 100);
            paramClinicalDiagnosis.Value = prescriptionInfo.ClinicalDiagnosis;


            OleDbParameter paramRemark = new OleDbParameter("@Remark", OleDbType.VarChar, 150);
            paramRemark.Value = prescriptionInfo.Remark;

            OleDbParameter paramPrescriptionDate = new OleDbParameter("@PrescriptionDate", OleDbType.Date);
            // Dropping the time part keeps stored dates at midnight, so the equality filters in
            // the date queries can match a whole day.
            paramPrescriptionDate.Value = prescriptionInfo.PrescriptionDate.Date;

            OleDbParameter paramPrescribingDoctor = new OleDbParameter("@PrescribingDoctor", OleDbType.VarChar, 16);
            paramPrescribingDoctor.Value = prescriptionInfo.PrescribingDoctor;

            OleDbParameter paramReviewDoctor = new OleDbParameter("@ReviewDoctor", OleDbType.VarChar, 16);
            paramReviewDoctor.Value = prescriptionInfo.ReviewDoctor;

            OleDbParameter paramFormal = new OleDbParameter("@Formal", OleDbType.VarChar, 12);
            paramFormal.Value = prescriptionInfo.Formal;

            OleDbParameter paramAllocateDruggist = new OleDbParameter("@AllocateDruggist", OleDbType.VarChar, 16);
            paramAllocateDruggist.Value = prescriptionInfo.AllocateDruggist;

            OleDbParameter paramReviewDruggist = new OleDbParameter("@ReviewDruggist", OleDbType.VarChar, 16);
            paramReviewDruggist.Value = prescriptionInfo.ReviewDruggist;

            OleDbParameter paramDruggistSender = new OleDbParameter("@DruggistSender", OleDbType.VarChar, 16);
            paramDruggistSender.Value = prescriptionInfo.DruggistSender;

            OleDbParameter paramRecipes = new OleDbParameter("@Recipes", OleDbType.Integer);
            paramRecipes.Value = prescriptionInfo.Recipes;

            OleDbParameter paramPatientID = new OleDbParameter("@PatientID", OleDbType.VarChar, 20);
            paramPatientID.Value = prescriptionInfo.PatientID;

            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            paramID.Value = prescriptionInfo.ID;


            OleDbParameter paramIsPrescribe = new OleDbParameter("@IsPrescribe", OleDbType.Boolean);
            paramIsPrescribe.Value = prescriptionInfo.IsPrescribe;
            // Order follows SQL_INSERT's column list. For SQL_EDIT it runs through the SET values,
            // and ID, last, fills WHERE ([ID]=@ID).
            OleDbParameter[] param = {
                                     paramSubjectType
                                     ,paramMedicalRecordID
                                     ,paramFeesType
                                     ,paramType
                                     ,paramClinicalDiagnosis
                                     ,paramRemark
                                     ,paramPrescriptionDate
                                     ,paramPrescribingDoctor
                                     ,paramReviewDoctor
                                     ,paramFormal
                                     ,paramAllocateDruggist
                                     ,paramReviewDruggist
                                     ,paramDruggistSender
                                     ,paramRecipes
                                     ,paramIsPrescribe
                                     ,paramPatientID
                                     ,paramID
                                     };

            return param;
        }
        /// <summary>
        /// Builds the extra WHERE text and its parameters together. Parameters are added in the
        /// same order their placeholders appear: Name if present, then Start, then End.
        /// </summary>
        public DataTable GetPrescriptionInfoHistory(string name,string start,string end)
        { 
            List<OleDbParameter> param = new List<OleDbParameter>();
            string sqlW = "";
            // An empty name adds no name filter. A null name throws at .Length.
            if (name.Length > 0)
            {
                sqlW = " and Name like @Name ";
                OleDbParameter paramName = new OleDbParameter("@Name", OleDbType.VarChar);
                // Contains match: name "ab" is tested as "%ab%".
                paramName.Value = "%" + name + "%";
                param.Add(paramName);
            }
            OleDbParameter paramStart = new OleDbParameter("@Start", OleDbType.VarChar);
            paramStart.Value = start;
            param.Add(paramStart);
            // Start and end are compared as strings. Equal text gives a single-day test with one
            // date parameter. Anything else gives an inclusive range from Start to End.
            if (start == end)
            {
                sqlW += " and PrescriptionDate =cdate(@Start) ";   
            }
            else
            {
                sqlW += " and PrescriptionDate >=cdate(@Start) and PrescriptionDate <=cdate(@End) ";   
                OleDbParameter paramEnd = new OleDbParameter("@End", OleDbType.VarChar);
                paramEnd.Value = end;
                param.Add(paramEnd);
            }
            // Splices the built conditions into SQL_SELECT_HIS and passes the parameters collected
            // above.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_HIS,sqlW), param.ToArray());
        }

        public DataTable GetPrescriptionInfoToday(DateTime dat)
        {
            // The DateTime is formatted into the SQL text in its default form and parsed back by
            // cdate.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_TODAY, dat), null);
        }
        public DataTable GetPrescriptionInfoByPreID(string preID)
        {
            OleDbParameter paramItemID = new OleDbParameter("@ItemID", OleDbType.VarChar);
            // Prefix match against RetailFees.ItemID. The result holds at most one row.
            paramItemID.Value = preID + "%";
            return PS_DB.ExecuteDataTable(SQL_SELECT_GETID1, new OleDbParameter[] { paramItemID });
        }
        /// <summary>
        /// 更具Id获得记录，返回datatable
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoByID(string id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar);
            paramID.Value = id;
            // ID is compared as text.
            return PS_DB.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { paramID });
        }
        /// <summary>
        /// 更具日期获得记录，返回datatable
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            // Same formatting path as GetPrescriptionInfoToday, but returns the full
            // PrescriptionInfo rows without the patient join.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_DATE, date), null);
        }


        /// <summary>
        /// 更具Id删除记录，返回影响记录数
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            OleDbParameter paramID = new OleDbParameter("@ID", OleDbType.VarChar);
            paramID.Value = id;
            // Returns 0 when no row has this ID.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] { paramID });
        }

        public int Update(PrescriptionInfoG prescriptionInfo)
        {
            // Passes the same 17-entry array as Insert; its last entry, ID, selects the row.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(prescriptionInfo));
        }
        public int Insert(PrescriptionInfoG prescriptionInfo)
        {
            // The model's ID becomes the new row's key.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(prescriptionInfo));
        }

    }
}
