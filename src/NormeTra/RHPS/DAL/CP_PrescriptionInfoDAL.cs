/*
 * Reads and writes rows of the PrescriptionInfo table through CP_DB, returning DataTables for
 * queries and the helper's integer result for commands. GetParamArr maps one PrescriptionInfoG
 * onto the full column set, and both Insert and Update use it; Update matches on ID. Most lookups
 * bind their values as SqlParameters, several add an empty InjectionType column, and two match an
 * ID prefix with LIKE. The history, paging and date queries splice caller text or a formatted
 * DateTime into the SQL with string.Format instead. The class holds no state, so each call stands
 * alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 处方信息
    /// </summary>
    public class CP_PrescriptionInfoDAL
    {
        #region SQL 语句

        /// <summary>
        /// 插入数据
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PrescriptionInfo(SubjectType,MedicalRecordID 
                                                                      ,FeesType ,Type ,ClinicalDiagnosis ,Remark,PrescriptionDate ,PrescribingDoctor,ReviewDoctor ,Formal ,AllocateDruggist ,ReviewDruggist ,DruggistSender ,Recipes,IsPrescribe,RecordType,Cost,EffectiveCode,MID,PatientID,ID)
                                                                VALUES(@SubjectType,@MedicalRecordID 
                                                                      ,@FeesType ,@Type ,@ClinicalDiagnosis ,@Remark,@PrescriptionDate ,@PrescribingDoctor,@ReviewDoctor ,@Formal ,@AllocateDruggist ,@ReviewDruggist ,@DruggistSender ,@Recipes,@IsPrescribe,@RecordType,@Cost,@EffectiveCode,@MID,@PatientID,@ID)";

        /// <summary>
        /// 修改数据
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  PrescriptionInfo SET SubjectType=@SubjectType,MedicalRecordID =@MedicalRecordID,FeesType=@FeesType ,Type=@Type ,ClinicalDiagnosis =@ClinicalDiagnosis,
                                Remark=@Remark,PrescriptionDate=@PrescriptionDate ,PrescribingDoctor=@PrescribingDoctor,ReviewDoctor=@ReviewDoctor ,Formal=@Formal ,AllocateDruggist=@AllocateDruggist ,ReviewDruggist=@ReviewDruggist ,DruggistSender =@DruggistSender,Recipes=@Recipes,IsPrescribe=@IsPrescribe,RecordType=@RecordType,Cost=@Cost,EffectiveCode=@EffectiveCode,MID=@MID,PatientID=@PatientID WHERE ([ID]=@ID)";

        /// <summary>
        /// 根据ID查询数据
        /// </summary>                      
        private const string SQL_SELECT_ID = @"select *,'' as InjectionType,'' as EffectiveCode from PrescriptionInfo where [ID]=@ID ";

        /// <summary>
        /// 根据病人ID查询数据
        /// </summary>
        private const string SQL_SELECT_PID = @"select *,'' as InjectionType  from PrescriptionInfo where PatientID=@PatientID";

        /// <summary>
        /// 根据某患者某日期查询数据
        /// </summary>
        private const string SQL_SELECT_GETID = @"select top 1 * ,'' as InjectionType from PrescriptionInfo where [ID] like @ID order by  [ID] desc";

        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        private const string SQL_DELETE_ID = @"Delete from PrescriptionInfo where [ID]=@ID ";

        /// <summary>
        /// 根据日期查询数据
        /// </summary>
        private const string SQL_SELECT_DATE = @"select *,'' as InjectionType  from PrescriptionInfo where PrescriptionDate=cast('{0}' as datetime) ";

        /// <summary>
        /// 查询当天数据
        /// </summary>
        private const string SQL_SELECT_TODAY = @"SELECT distinct Name, Sex= case Sex when 1 then '男' else '女' end, cast( Age as varchar )+AgeUnit as Age,PrescriptionInfo.ID,PrescriptionInfo.PatientID,ClinicalDiagnosis 
                                                from PrescriptionInfo,PatientInfo where PrescriptionInfo.PatientID=PatientInfo.ID and PrescriptionDate='{0}' order by PrescriptionInfo.PatientID desc";

        /// <summary>
        /// 历史处方
        /// </summary>
        private const string SQL_SELECT_HIS = @"SELECT   distinct top 200 Name,LoginDate, Sex= case Sex when 1 then '男' else '女' end, cast( Age as varchar )+AgeUnit as Age,PatientInfo.ID as PatientID 
                                                  from PatientInfo left join PrescriptionInfo  on PrescriptionInfo.PatientID=PatientInfo.ID where  {0} order by PatientInfo.ID desc";
       
        /// <summary>
        /// 分页处理
        /// </summary>
        private const string SQL_SELECT_PAGE = @"select Top 1 ID,(select count(*) from PrescriptionInfo {0} ) as PageCount  from PrescriptionInfo {1}";

        /// <summary>
        /// 删除所有数据
        /// </summary>
        private const string SQL_DELETE = @"Delete from PrescriptionInfo ";

        /// <summary>
        /// 查询数据
        /// </summary>
        private const string SQL_SELECT_MID = @"select * ,'' as InjectionType from PrescriptionInfo where [MID]=@MID and RecordType=@RecordType and  PatientID=@PatientID and [ID] like @ID order by [ID] ";


        #endregion

        /// <summary>
        /// 更改发药完成状态
        /// </summary>
        /// <param name="id">处方ID</param>
        /// <param name="formal">发药状态</param>
        public int Update(string id, string formal)
        {
            // Only the Formal column changes; every other column of the matched row is left as it
            // was.
            string sql = @"UPDATE  PrescriptionInfo SET Formal=@Formal where ID=@ID";
            // A null formal or id is sent as an empty string rather than DBNull, so a null id
            // matches only rows whose ID is empty.
            SqlParameter paraFormal = new SqlParameter("@Formal", SqlDbType.VarChar) { Value = formal ?? string.Empty };
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar) { Value = id ?? string.Empty };
            // Returns whatever count CP_DB.ExecuteNonQuery reports, which is 0 when no row has
            // that ID.
            return CP_DB.ExecuteNonQuery(CommandType.Text, sql, new SqlParameter[] { paraFormal, paraID });
        }

        /// <summary>
        /// 查询处方历史
        /// </summary>
        /// <param name="sql">查询条件</param>
        public DataTable GetPrescriptionInfoHistory(string sql)
        {
            // The caller's text becomes the whole WHERE condition of SQL_SELECT_HIS and no
            // parameters are passed, so it must be a complete condition on its own; because of the
            // left join it may refer to PatientInfo or PrescriptionInfo columns. The result holds
            // at most 200 distinct patient rows, newest patient ID first.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_HIS, sql), null);
        }

        /// <summary>
        /// 查询处方信息
        /// </summary>
        /// <param name="whereCount">计数条件</param>
        /// <param name="wherePage">分页条件</param>
        public DataTable GetPrescriptionInfoPage(string whereCount, string wherePage)
        {
            // whereCount goes into the count subquery and wherePage after the outer FROM; the
            // template has no WHERE keyword, so each argument must bring its own. The result is at
            // most one row: the first matching ID plus the total count as PageCount. With two
            // empty strings it counts the whole table.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_PAGE, whereCount, wherePage), null);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="pid">患者ID</param>
        /// <param name="mid">处方ID</param>
        /// <param name="type">记录类型</param>
        /// <param name="mdcType">ID前缀</param>
        public DataTable GetPrescriptionInfo(string pid, string mid,int type,string mdcType)
        {
            // All four filters are combined with AND, so a row must match the patient, MID, record
            // type and ID prefix at once.
            SqlParameter paraMID = new SqlParameter("@MID", SqlDbType.VarChar) { Value = mid ?? string.Empty };
            SqlParameter paraRecordType = new SqlParameter("@RecordType", SqlDbType.Int) { Value = type };
            SqlParameter paraPatientID = new SqlParameter("@PatientID", SqlDbType.VarChar) { Value = pid ?? string.Empty };
            // Appending "%" turns the ID test into a prefix match; for example, mdcType "X"
            // matches IDs "X1" and "X20". A null mdcType yields just "%", which matches every ID.
            // Rows come back in ascending ID order.
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar) { Value = mdcType + "%" };
            return CP_DB.ExecuteDataTable(SQL_SELECT_MID, new SqlParameter[] { paraMID, paraRecordType, paraPatientID, paraID });
        }

        /// <summary>
        /// 根据病人ID获取处方信息
        /// </summary>
        /// <param name="pid">病人ID</param>
        public DataTable GetPrescriptionInfoByPatientID(string pid)
        {
            // Returns every prescription of the patient in no stated order, each with an empty
            // InjectionType column.
            SqlParameter paraPatientID = new SqlParameter("@PatientID", SqlDbType.VarChar) { Value = pid ?? string.Empty };
            return CP_DB.ExecuteDataTable(SQL_SELECT_PID, new SqlParameter[] { paraPatientID });
        }
        
        /// <summary>
        /// 删除数据
        /// </summary>
        public int Delete()
        {
            // SQL_DELETE has no WHERE clause, so this removes every row of PrescriptionInfo.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        #region  构造SqlParameter

        /// <summary>
        /// 构造SqlParameter
        /// </summary>
        /// <param name="prescriptionInfo">处方对象</param>
        private SqlParameter[] GetParamArr(PrescriptionInfoG prescriptionInfo)
        {
            // Parameter sizes cap what is sent for each column; for example, SubjectType is
            // declared as VarChar of 16.
            SqlParameter paraSubjectType = new SqlParameter("@SubjectType", SqlDbType.VarChar, 16) { Value = prescriptionInfo.SubjectType };
            SqlParameter paraMedicalRecordID = new SqlParameter("@MedicalRecordID ", SqlDbType.VarChar, 20) { Value = prescriptionInfo.MedicalRecordID};
            // FeesType is stored as the value GetFeesTypeIndex returns for it, declared as a
            // single character, not as the FeesType value itself.
            SqlParameter paraFeesType = new SqlParameter("@FeesType", SqlDbType.VarChar, 1) { Value = prescriptionInfo.GetFeesTypeIndex(prescriptionInfo.FeesType )};
            SqlParameter paraPrescriptionType = new SqlParameter("@Type", SqlDbType.VarChar, 20) { Value = prescriptionInfo.PrescriptionType };
            SqlParameter paraClinicalDiagnosis = new SqlParameter("@ClinicalDiagnosis", SqlDbType.VarChar, 100) { Value = prescriptionInfo.ClinicalDiagnosis };
            SqlParameter paraRemark = new SqlParameter("@Remark", SqlDbType.VarChar, 150) { Value = prescriptionInfo.Remark };
            // Only the date part is stored, so a prescription written at 14:30 is saved at
            // midnight of that day. SQL_SELECT_DATE and SQL_SELECT_TODAY compare PrescriptionDate
            // with equality, which relies on this.
            SqlParameter paraPrescriptionDate = new SqlParameter("@PrescriptionDate", SqlDbType.DateTime) { Value = prescriptionInfo.PrescriptionDate.Date };
            SqlParameter paraPrescribingDoctor = new SqlParameter("@PrescribingDoctor", SqlDbType.VarChar, 16) { Value = prescriptionInfo.PrescribingDoctor };
            SqlParameter paraReviewDoctor = new SqlParameter("@ReviewDoctor", SqlDbType.VarChar, 16) { Value = prescriptionInfo.ReviewDoctor };
            SqlParameter paraFormal = new SqlParameter("@Formal", SqlDbType.VarChar, 12) { Value = prescriptionInfo.Formal };
            SqlParameter paraAllocateDruggist = new SqlParameter("@AllocateDruggist", SqlDbType.VarChar, 16) { Value = prescriptionInfo.AllocateDruggist };
            SqlParameter paraReviewDruggist = new SqlParameter("@ReviewDruggist", SqlDbType.VarChar, 16) { Value = prescriptionInfo.ReviewDruggist };
            SqlParameter paraDruggistSender = new SqlParameter("@DruggistSender", SqlDbType.VarChar, 16) { Value = prescriptionInfo.DruggistSender };
            SqlParameter paraRecipes = new SqlParameter("@Recipes", SqlDbType.Int) { Value = prescriptionInfo.Recipes };
            SqlParameter paraPatientID = new SqlParameter("@PatientID", SqlDbType.VarChar, 20) { Value = prescriptionInfo.PatientID };
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar, 20) { Value = prescriptionInfo.ID };
            SqlParameter paraIsPrescribe = new SqlParameter("@IsPrescribe", SqlDbType.Bit) { Value = prescriptionInfo.IsPrescribe };
            SqlParameter paraRecordType = new SqlParameter("@RecordType", SqlDbType.Int) { Value = prescriptionInfo.RecordType };
            SqlParameter paraMID = new SqlParameter("@MID", SqlDbType.VarChar, 20) { Value = prescriptionInfo.MID };
            SqlParameter paraCost = new SqlParameter("@Cost", SqlDbType.Float) { Value = prescriptionInfo.Cost };
            SqlParameter paraEffectiveCode = new SqlParameter("@EffectiveCode", SqlDbType.VarChar, 10) { Value = prescriptionInfo.EffectiveCode };

            // SqlClient binds these by name, so the order only mirrors SQL_INSERT's column list.
            // The same array also serves SQL_EDIT, where @ID is used only in the WHERE clause.
            SqlParameter[] param = new SqlParameter[] 
		    {
                paraSubjectType,paraMedicalRecordID ,paraFeesType,paraPrescriptionType,paraClinicalDiagnosis,paraRemark,
                paraPrescriptionDate ,paraPrescribingDoctor,paraReviewDoctor,paraFormal,paraAllocateDruggist,
                paraReviewDruggist,paraDruggistSender,paraRecipes,paraIsPrescribe,paraRecordType,paraCost,paraEffectiveCode,paraMID,paraPatientID,paraID
            };
            return param;
        }
        #endregion

        /// <summary>
        /// 查询处方历史
        /// </summary>
        /// <param name="name">姓名</param>
        /// <param name="start">开始日期</param>
        /// <param name="end">结束日期</param>
        public DataTable GetPrescriptionInfoHistory(string name, string start, string end)
        {
            // Starting from "1=1" lets every added condition begin with "and", whether or not a
            // name filter is added.
            string where = "1=1";
            // An empty name adds no name condition. The name must not be null, because its Length
            // is read here.
            if (name.Length > 0)
            {
                where += " and Name like @Name ";
            }

            // Equal start and end give a single-day equality test; otherwise the range includes
            // both ends. Since the date conditions sit in WHERE, patients from the left join who
            // have no prescription are dropped.
            if (start == end)
            {
                where += " and PrescriptionDate =cast(@Start as datetime) ";
            }
            else
            {
                where += " and PrescriptionDate >=cast(@Start as datetime) and PrescriptionDate <=cast(@End as datetime) ";
            }
            // The name is wrapped for a "contains" match, so "Li" matches any Name holding "Li".
            // All three parameters are always sent, even when the built condition does not use
            // them.
            SqlParameter paraName = new SqlParameter("@Name", SqlDbType.VarChar) { Value = "%" + name + "%" };
            SqlParameter paraStart = new SqlParameter("@Start", SqlDbType.VarChar) { Value = start ?? string.Empty };
            SqlParameter paraEnd = new SqlParameter("@End", SqlDbType.VarChar) { Value = end ?? string.Empty };
                return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_HIS, where), new SqlParameter[] { paraName, paraStart, paraEnd });
        }
        
        /// <summary>
        /// 查询当天数据
        /// </summary>
        /// <param name="dat">日期</param>
        public DataTable GetPrescriptionInfoToday(DateTime dat)
        {
            // dat is written into the SQL text using DateTime's default string form for the
            // current culture, and compared with equality against the stored midnight date. Rows
            // join PatientInfo and return name, sex text, age with unit, IDs and diagnosis.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_TODAY, dat), null);
        }

        /// <summary>
        /// 根据处方ID获取处方信息
        /// </summary>
        /// <param name="preID">处方ID</param>
        public DataTable GetPrescriptionInfoByPreID(string preID)
        {
            // With TOP 1 and a descending sort, this returns the single row whose ID has the
            // largest string value of all IDs starting with preID; for example, with "A01" and
            // "A02" present, prefix "A" yields "A02". A null preID matches any ID.
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar) { Value = preID + "%" };
            return CP_DB.ExecuteDataTable(SQL_SELECT_GETID, new SqlParameter[] { paraID });
        }

        /// <summary>
        /// 根据ID查询数据
        /// </summary>
        /// <param name="id">处方ID</param>
        public DataTable GetPrescriptionInfoByID(string id)
        {
            // SQL_SELECT_ID requires an exact ID match, so at most the rows with that exact key
            // come back.
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar) { Value = id ?? string.Empty };
            return CP_DB.ExecuteDataTable(SQL_SELECT_ID, new SqlParameter[] { paraID });
        }
        
        /// <summary>
        /// 根据日期查询数据
        /// </summary>
        /// <param name="date">日期</param>
        public DataTable GetPrescriptionInfoByDate(DateTime date)
        {
            // The date is formatted into the text as in GetPrescriptionInfoToday and cast to
            // datetime by the server, so it matches only rows stored at exactly that instant,
            // normally midnight.
            return CP_DB.ExecuteDataTable(string.Format(SQL_SELECT_DATE, date), null);
        }

        /// <summary>
        /// 根据ID删除数据
        /// </summary>
        public int Delete(string id)
        {
            SqlParameter paraID = new SqlParameter("@ID", SqlDbType.VarChar) { Value = id ?? string.Empty };
            // Removes only the rows whose ID equals id exactly. A null id is sent as an empty
            // string.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new SqlParameter[] { paraID });
        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="prescriptionInfo">处方对象</param>
        public int Update(PrescriptionInfoG prescriptionInfo)
        {
            // Every column except ID is overwritten from the object, so fields left unset on it
            // replace the stored values.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, this.GetParamArr(prescriptionInfo));
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="prescriptionInfo">处方对象</param>
        public int Insert(PrescriptionInfoG prescriptionInfo)
        {
            // ID is supplied by the object itself and not generated here.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, this.GetParamArr(prescriptionInfo));
        }
    }
}
