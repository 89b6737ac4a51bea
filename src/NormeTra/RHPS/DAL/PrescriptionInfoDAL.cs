/*
 * Reads and writes prescription rows in the PrescriptionInfo table through AccessSQLHelper, with
 * history and daily views joined to PatientInfo. Insert and Update both take their values from
 * GetParamArr, and OleDb binds parameters by position rather than by name. That array's order must
 * therefore match the @ markers in SQL_INSERT and SQL_EDIT. Payment state lives in IsPrescribe:
 * Insert writes the record's own value, PayedPrescription sets 1, and UnPayedPrescription reads
 * rows with 0, or -1 when computer payment is asked for. Some queries bind values as parameters,
 * while others format dates or caller-built clauses straight into the SQL text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    public class PrescriptionInfoDAL
    {
        /// <summary>
        /// 插入处方
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PrescriptionInfo(SubjectType,MedicalRecordID 
                                                                      ,FeesType ,Type ,ClinicalDiagnosis ,Remark,PrescriptionDate ,PrescribingDoctor,ReviewDoctor ,Formal ,AllocateDruggist ,ReviewDruggist ,DruggistSender ,Recipes,MID,RecordType,InjectionType,EffectiveCode,Cost,PatientID,ID,IsPrescribe)
                                                                VALUES(@SubjectType,@MedicalRecordID 
                                                                      ,@FeesType ,@Type ,@ClinicalDiagnosis ,@Remark,@PrescriptionDate ,@PrescribingDoctor,@ReviewDoctor ,@Formal ,@AllocateDruggist ,@ReviewDruggist ,@DruggistSender ,@Recipes,@MID,@RecordType,@InjectionType,@EffectiveCode,@Cost,@PatientID,@ID,{0})";
        /// <summary>
        /// Markers appear from SubjectType through PatientID and then ID in the WHERE clause, the
        /// same order GetParamArr produces; IsPrescribe is not in the SET list, so a full update
        /// keeps the stored payment state.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  PrescriptionInfo SET SubjectType=@SubjectType,MedicalRecordID =@MedicalRecordID,FeesType=@FeesType ,Type=@Type ,ClinicalDiagnosis =@ClinicalDiagnosis,
                                Remark=@Remark,PrescriptionDate=@PrescriptionDate ,PrescribingDoctor=@PrescribingDoctor,ReviewDoctor=@ReviewDoctor ,Formal=@Formal ,AllocateDruggist=@AllocateDruggist ,ReviewDruggist=@ReviewDruggist ,DruggistSender =@DruggistSender,Recipes=@Recipes,MID=@MID,RecordType=@RecordType,
                                InjectionType=@InjectionType,EffectiveCode=@EffectiveCode,Cost=@Cost,PatientID=@PatientID WHERE ([ID]=@ID)";

        /// <summary>
        /// 根据ID查询一个处方
        /// </summary>
        private const string SQL_SELECT_ID = "select * from PrescriptionInfo where [ID]=@ID ";


        /// <summary>
        /// 根据PreID查询一个处方
        /// </summary>
        private const string SQL_SELECT_GETID = "select top 1 * from PrescriptionInfo where [ID] like @ID order by  [ID] desc";

        /// <summary>
        /// 根据ID删除
        /// </summary>
        private const string SQL_DELETE_ID = "Delete from PrescriptionInfo where [ID]=@ID ";

        /// <summary>
        /// 根据处方时间查
        /// </summary>
        private const string SQL_SELECT_DATE = "select * from PrescriptionInfo where PrescriptionDate=cdate('{0}') ";

        /// <summary>
        /// 查询某人某天的就诊信息
        /// </summary>
        private const string SQL_SELECT_TODAY = @"SELECT distinct Name, iif( Sex=true,'男' ,'女') as Sex, cstr(Age)+AgeUnit as Age,PrescriptionInfo.PatientID,SubjectType 
                                                from PrescriptionInfo,PatientInfo where PrescriptionInfo.PatientID=PatientInfo.ID and PrescriptionDate=cdate('{0}') order by PrescriptionInfo.PatientID desc";


        //查询历史
        private const string SQL_SELECT_HIS = @"SELECT distinct top 5000  Name,LoginDate, iif( Sex=true,'男' ,'女') as Sex, cstr(Age)+AgeUnit as Age,PatientInfo.ID as PatientID 
                                                  from PatientInfo left join PrescriptionInfo  on PrescriptionInfo.PatientID=PatientInfo.ID where  {0} order by PatientInfo.ID desc";



        /// <summary>
        /// 删除
        /// </summary>
        private const string SQL_DELETE = "Delete from PrescriptionInfo ";

        /// <summary>
        /// Both placeholders take raw SQL fragments that must bring their own WHERE keyword or be
        /// empty; with two empty strings the query returns one ID together with the total row count
        /// as PageCount.
        /// </summary>
        private const string SQL_SELECT_PAGE = "select Top 1 ID,(select count(*) from PrescriptionInfo {0} ) as PageCount from PrescriptionInfo {1}";

        /// <summary>
        /// Returns at most one row, the highest ID by text order for one patient and EffectiveCode.
        /// </summary>
        private const string SQL_SELECT_DAYCODE = "select top 1 * from PrescriptionInfo where PatientID=@PatientID and EffectiveCode=@EffectiveCode order by [ID] desc";

        /// <summary>
        /// RecordType is formatted in as text while MID, PatientID and ID are bound in that order;
        /// the ID pattern keeps only IDs that start with a given prefix.
        /// </summary>
        private const string SQL_SELECT_MID = "select * from PrescriptionInfo where [MID]=@MID and RecordType={0} and  PatientID=@PatientID and [ID] like @ID order by [ID] ";

        /// <summary>
        /// Same filter as SQL_SELECT_MID without the ID prefix, sorted so the highest EffectiveCode
        /// text comes first.
        /// </summary>
        private const string SQL_SELECT_EFCODE = "select * from PrescriptionInfo where [MID]=@MID and RecordType={0} and  PatientID=@PatientID order by EffectiveCode desc ";

        /// <summary>
        /// All prescriptions of one patient, latest PrescriptionDate first.
        /// </summary>
        private const string SQL_SELECT_PID = "select * from PrescriptionInfo where PatientID=@PatientID  order by [PrescriptionDate] desc";

        private const string SQL_EDIT_PAY = "UPDATE  PrescriptionInfo SET  IsPrescribe=1 ,ID='{1}' where ID='{0}'";
        /// <summary>
        /// 更新流水号
        /// </summary>
        /// <param name="id"></param>
        /// <param name="formal"></param>
        /// <returns></returns>
        public int Update(string id,string formal)
        {
            // Only the Formal column changes; Formal is listed before ID to match the marker
            // order, and a null id is bound as an empty string, so it matches only a row whose ID
            // is empty.
            string sql_temp = "UPDATE  PrescriptionInfo SET Formal=@Formal where ID=@ID";
            OleDbParameter[] paramList = { new OleDbParameter("@Formal", formal ?? ""), new OleDbParameter("@ID", id ?? "") };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sql_temp, paramList);
        }
        /// <summary>
        /// 强制设置已缴费
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int PayedPrescription(string id)
        {
            // Sets IsPrescribe to 1 whatever it was before, 0 or -1; returns the number of rows
            // changed, 0 when no row has that ID.
            string sqlEdit = "UPDATE  PrescriptionInfo SET  IsPrescribe=1  where ID=@ID";
            OleDbParameter[] paramList = { new OleDbParameter("@ID", id ?? "") };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sqlEdit, paramList);
        }
       /// <summary>
        /// 未缴费处方列表
       /// </summary>
       /// <param name="pid"></param>
       /// <param name="visitDate"></param>
       /// <param name="isComputersPay"></param>
        /// <returns></returns>
        public DataTable UnPayedPrescription(string pid, DateTime visitDate, bool isComputersPay = false)
        {
            // Rows match only when PrescriptionDate equals the visit day at midnight; GetParamArr
            // stores PrescriptionDate with its time dropped, so rows saved through Insert or
            // Update match the yyyy-MM-dd text built below.
            string sqlEdit = "select * from PrescriptionInfo where PatientID=@PatientID and  PrescriptionDate=cdate('{0}') and IsPrescribe=0  order by ID desc";
            // Computer payment switches the filter from IsPrescribe=0 to IsPrescribe=-1, a value
            // PayedPrescription later replaces with 1.
            if (isComputersPay)
            {
                sqlEdit = "select * from PrescriptionInfo where PatientID=@PatientID and  PrescriptionDate=cdate('{0}') and IsPrescribe=-1  order by ID desc";
            }
            OleDbParameter[] paramList = { new OleDbParameter("@PatientID", pid ?? "") };
            // Only the day part of visitDate goes into the SQL text, so a visit at 15:30 still
            // selects that whole day; PatientID stays a bound parameter.
            return AccessSQLHelper.ExecuteDataTable(string.Format(sqlEdit, visitDate.ToString("yyyy-MM-dd")), paramList);
        }
        /// <summary>
        /// 分页查询处方信息
        /// </summary>
        /// <param name="whereCount"></param>
        /// <param name="wherePage"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoPage(string whereCount, string wherePage)
        {
            // The first argument goes inside the count subquery and the second after the outer
            // FROM, both unchanged.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_PAGE, whereCount, wherePage));
        }
        /// <summary>
        /// 查询处方
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfo(string pid, string mid, int type)
        {
            OleDbParameter[] paramList = { new OleDbParameter("@MID", mid ?? ""), new OleDbParameter("@PatientID", pid ?? "") };
            // type is formatted in as RecordType; MID then PatientID are bound in the order the
            // query names them.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_EFCODE, type), paramList);
        }
        /// <summary>
        /// 查询处方
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfo(string pid)
        {
            OleDbParameter[] paramList = { new OleDbParameter("@PatientID", pid ?? "") };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_PID, paramList);
        }
        /// <summary>
        /// 查询当天处方
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="effectiveCode"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfo(string pid, string effectiveCode)
        {
            OleDbParameter[] paramList = { new OleDbParameter("@PatientID", pid ?? ""), new OleDbParameter("@EffectiveCode", effectiveCode ?? "") };
            // Returns the latest ID for this patient and EffectiveCode, or an empty table when
            // none exists.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_DAYCODE, paramList);
        }
        /// <summary>
        /// 查询处方
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfo(string pid, string mid, int type,string mdcType)
        {
            // The ID pattern is mdcType followed by %, so mdcType "C" matches IDs such as C001 and
            // C002; a null mdcType yields "%" and removes the prefix filter. The array order MID,
            // PatientID, ID follows the markers.
            OleDbParameter[] paramList = { new OleDbParameter("@MID", mid ?? ""), new OleDbParameter("@PatientID", pid ?? ""), new OleDbParameter("@ID", mdcType + "%") };
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_MID, type), paramList);
        }

        /// <summary>
        /// 清空
        /// </summary>
        /// <returns></returns>
        public int Delete()
        {
            // Removes every row of PrescriptionInfo and returns how many were deleted.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        /// <summary>
        /// 清空指定日期前的记录
        /// </summary>
        /// <returns></returns>
        public int Delete(DateTime date)
        {
            // Deletes rows strictly earlier than date; the DateTime goes in as its default
            // current-culture string and cdate parses it back.
            string sqlTemp = "Delete from PrescriptionInfo  where PrescriptionDate<cdate('{0}')";
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(sqlTemp,date));
        }
        /// <summary>
        /// Builds the 21 parameters shared by Insert and Update, in the column order of SQL_INSERT
        /// and SQL_EDIT with ID last. Moving, adding or removing an entry without changing both
        /// statements binds values to the wrong columns.
        /// </summary>
        private OleDbParameter[] GetParamArr(PrescriptionInfo prescriptionInfo)
        {
            OleDbParameter paramSubjectType = new OleDbParameter("@SubjectType", OleDbType.VarChar, 16);
            paramSubjectType.Value = prescriptionInfo.SubjectType;
            OleDbParameter paramMedicalRecordID = new OleDbParameter("@MedicalRecordID ", OleDbType.VarChar, 20);
            paramMedicalRecordID.Value = prescriptionInfo.MedicalRecordID;
            OleDbParameter paramFeesType = new OleDbParameter("@FeesType", OleDbType.VarChar, 1);         
            // The column receives what GetFeesTypeIndex returns for FeesType, sent as
            // one-character text, not FeesType itself.
            paramFeesType.Value = prescriptionInfo.GetFeesTypeIndex(prescriptionInfo.FeesType);
            OleDbParameter paramPrescriptionType = new OleDbParameter("@Type", OleDbType.VarChar, 20);
            paramPrescriptionType.Value = prescriptionInfo.PrescriptionType;
            OleDbParameter paramClinicalDiagnosis = new OleDbParameter("@ClinicalDiagnosis", OleDbType.VarChar, 100);
            paramClinicalDiagnosis.Value = prescriptionInfo.ClinicalDiagnosis;
            OleDbParameter paramRemark = new OleDbParameter("@Remark", OleDbType.VarChar, 255);
            paramRemark.Value = prescriptionInfo.Remark;
            OleDbParameter paramPrescriptionDate = new OleDbParameter("@PrescriptionDate", OleDbType.Date);
            // Only the date part is stored, which is what lets the date-equality queries in this
            // class, such as SQL_SELECT_DATE and UnPayedPrescription, find the row.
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
            OleDbParameter paramPrescriptionCount = new OleDbParameter("@Recipes", OleDbType.Integer);
            paramPrescriptionCount.Value = prescriptionInfo.Recipes;
            OleDbParameter paramMID = new OleDbParameter("@MID", OleDbType.VarChar, 20);
            paramMID.Value = prescriptionInfo.MID;
            OleDbParameter paramIMedicalRecordType = new OleDbParameter("@RecordType", OleDbType.Integer);
            paramIMedicalRecordType.Value = prescriptionInfo.RecordType;
            OleDbParameter paramInjectionType = new OleDbParameter("@InjectionType", OleDbType.VarChar, 20);
            paramInjectionType.Value = prescriptionInfo.InjectionType;
            OleDbParameter paramEffectiveCode = new OleDbParameter("@EffectiveCode", OleDbType.VarChar, 10);
            paramEffectiveCode.Value = prescriptionInfo.EffectiveCode;
            OleDbParameter paramCost = new OleDbParameter("@Cost", OleDbType.Single);
            paramCost.Value = prescriptionInfo.Cost;
            OleDbParameter paramPatientID = new OleDbParameter("@PatientID", OleDbType.VarChar, 20);
            paramPatientID.Value = prescriptionInfo.PatientID;
            OleDbParameter paramPreID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            paramPreID.Value = prescriptionInfo.ID;

            OleDbParameter[] paramArr = { paramSubjectType, paramMedicalRecordID, paramFeesType
                                       , paramPrescriptionType, paramClinicalDiagnosis, paramRemark
                                       , paramPrescriptionDate, paramPrescribingDoctor, paramReviewDoctor
                                       , paramFormal, paramAllocateDruggist, paramReviewDruggist
                                       , paramDruggistSender,paramPrescriptionCount,paramMID,paramIMedicalRecordType,paramInjectionType,paramEffectiveCode,paramCost,paramPatientID,paramPreID
                                       };
            return paramArr;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoHistory(string sql)
        {
            // sql is placed after the WHERE already in SQL_SELECT_HIS, so it must be a complete,
            // non-empty condition.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_HIS, sql));
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="name"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoHistory(string name, string start, string end)
        {
            string sql = "";
            List<OleDbParameter> paramList = new List<OleDbParameter>();
            // name must not be null, because its Length is read here; pass an empty string to skip
            // the name filter.
            if (name.Length > 0)
            {
                sql = " Name like @Name ";
                paramList.Add(new OleDbParameter("@Name", "%" + name + "%"));
            }
            // Equal bounds compare LoginDate with a single day; otherwise both bounds are
            // inclusive. A date condition is always added, so the WHERE clause is never empty.
            if (start == end)
            {
                if (sql.Length > 0)
                {
                    sql += " and LoginDate =cdate(@Start) ";
                }
                else
                {
                    sql += "  LoginDate =cdate(@Start) ";

                }
                paramList.Add(new OleDbParameter("@Start", start ?? ""));
            }
            else
            {
                if (sql.Length > 0)
                {
                    sql += " and LoginDate >=cdate(@Start) and LoginDate <=cdate(@End) ";
                }
                else
                {
                    sql += "  LoginDate >=cdate(@Start) and LoginDate <=cdate(@End) ";

                }
                paramList.Add(new OleDbParameter("@Start", start ?? ""));
                paramList.Add(new OleDbParameter("@End", end ?? ""));
            }
            // Parameters are added in the order their markers appear: Name when present, then
            // Start and End. For name "abc" and different bounds the condition reads Name like
            // @Name and LoginDate >=cdate(@Start) and LoginDate <=cdate(@End), capped at 5000 rows
            // by the template.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_HIS, sql), paramList.ToArray());
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoToday(DateTime dat)
        {
            // The inner join lists only patients with a prescription on that date, and distinct
            // collapses several prescriptions into one row per name, sex, age, patient and subject
            // type.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_TODAY,dat));
        }
        /// <summary>
        /// 根据PreID查询
        /// </summary>
        /// <param name="preID"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoByPreID(string preID)
        {
            // Finds the highest ID starting with preID by text order: given IDs P001 and P002 and
            // the prefix P, it returns P002. A null preID becomes "%" and returns the highest ID
            // in the table.
            OleDbParameter[] paramList = { new OleDbParameter("@ID", preID + "%") };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_GETID, paramList);
        }
        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoByID(string id)
        {
            OleDbParameter[] paramList = { new OleDbParameter("@ID", id ?? "") };
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, paramList);
        }
        /// <summary>
        /// 查询某天所有处方信息
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_DATE, date));
        }
        /// <summary>
        /// 删除一个处方
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string id)
        {
            OleDbParameter[] paramList = { new OleDbParameter("@ID", id ?? "") };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, paramList);
        }
        /// <summary>
        /// 更新处方信息
        /// </summary>
        /// <param name="prescriptionInfo">处方信息</param>
        /// <returns>更新数据条数</returns>
        public int Update(PrescriptionInfo prescriptionInfo)
        {
            // Overwrites every column in SQL_EDIT on the row whose ID equals prescriptionInfo.ID
            // and returns the count of rows changed.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(prescriptionInfo));
        }
        /// <summary>
        /// 插入一个处方
        /// </summary>
        /// <param name="prescriptionInfo">处方信息</param>
        /// <returns>插入数据条数</returns>
        public int Insert(PrescriptionInfo prescriptionInfo)
        {
            // IsPrescribe is formatted into the VALUES list rather than bound, so the parameter
            // array stays at 21 entries, matching the @ markers one for one.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_INSERT,prescriptionInfo.IsPrescribe), GetParamArr(prescriptionInfo));
        }
    }
}
