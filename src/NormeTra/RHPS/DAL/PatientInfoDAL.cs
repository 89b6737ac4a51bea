/*
 * Reads and writes PatientInfo rows through AccessSQLHelper. Most lookups bind their text through
 * GetTextParam, which turns null into an empty string. Date filters are written into the SQL as
 * cdate('{0}') text, and the date is formatted with the current culture's default DateTime format,
 * time part included. Insert and Update share one parameter array, and its order must follow the
 * placeholder order of each statement. Other queries build display rows, turning Sex into a label
 * and joining Age with AgeUnit.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
  /// <summary>
  /// Keys rows on the text column ID. PersonID together with Name gives a second way to look a
  /// patient up.
  /// </summary>
  public class PatientInfoDAL
    {
         #region Sql语句
        /// <summary>
        /// OleDb binds these placeholders by position, so GetParamArr must list the parameters in
        /// this same order.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PatientInfo(Name ,Sex ,Age,AgeUnit,Weight,PersonID ,Address ,HealthyID,Nation,Telephone,LoginDate,ID)
                                                                VALUES(@Name ,@Sex ,@Age,@AgeUnit,@Weight,@PersonID ,@Address,@HealthyID ,@Nation,@Telephone ,@LoginDate,@ID)";

        /// <summary>
        /// ID is bound last, after every SET value, so the array from GetParamArr also fits this
        /// statement.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  PatientInfo SET Name=@Name ,Sex=@Sex ,Age=@Age,AgeUnit=@AgeUnit,Weight=@Weight,PersonID=@PersonID ,Address=@Address,HealthyID=@HealthyID ,Nation=@Nation,Telephone =@Telephone ,LoginDate=@LoginDate WHERE ([ID]=@ID)";

        private const string SQL_SELECT_NAME_ID = @"select * from PatientInfo where [PersonID]=@PersonID and Name=@Name";
        private const string SQL_SELECT_ID = @"select * from PatientInfo where [ID]=@ID order by [ID] desc";
        /// <summary>
        /// Is used with a prefix ending in %. Sorting IDs as text in descending order and taking
        /// the top 1 returns the highest existing ID that starts with that prefix.
        /// </summary>
        private const string SQL_SELECT_GETID = @"select top 1 ID from PatientInfo where [ID] like @ID order by [ID] desc ";
        private const string SQL_DELETE_ID = @"Delete from PatientInfo where [ID]=@ID ";
        private const string SQL_SELECT_DATE = @"select * from PatientInfo where LoginDate=cdate('{0}') order by [ID] desc";

        private const string SQL_DELETE = @"Delete from PatientInfo";

        /// <summary>
        /// The left join keeps patients who have no prescription, and DISTINCT folds a patient with
        /// several prescriptions into one row. A true Sex gets the first label and anything else
        /// the second. Age becomes text followed by AgeUnit, so Age 3 with AgeUnit m shows as 3m.
        /// </summary>
        private const string SQL_SELECT_TODAY_PATIENT = @"SELECT distinct Name, iif( Sex=true,'男' ,'女') as Sex, cstr(Age)+AgeUnit as Age,PatientInfo.ID as PatientID
                                                from PatientInfo left join PrescriptionInfo  on PrescriptionInfo.PatientID=PatientInfo.ID where LoginDate=cdate('{0}') order by PatientInfo.ID desc";
        /// <summary>
        /// The {0} slot comes right after the join condition, so the inserted text must be empty or
        /// start with AND. RecordType above 1 gets the first label, and every other value the
        /// second. Every row carries the constant text 'true' as Selected.
        /// </summary>
        private const string SQL_SELECT_MR = @"SELECT distinct 'true' as Selected, Name, iif( Sex=true,'男' ,'女') as Sex, cstr(Age)+AgeUnit as Age,PatientInfo.ID as PID,Subject ,
                                                iif( RecordType>1,'复诊' ,'初诊') as RecordType,ClinicalDiagnosis,MID,VisitDate
                                                from PatientInfo , MedicalRecords  where  PatientInfo.ID= MedicalRecords.PID {0} order by PatientInfo.ID ,MID,VisitDate";
        private const string SQL_EDIT_DATE = @"UPDATE  PatientInfo SET LoginDate=@LoginDate WHERE ([ID]=@ID)";
        #endregion

        #region 方法
        /// <summary>
        /// 检索一条记录
        /// </summary>
        public DataTable GetPatientInfo(string presonID,string Name)
        {
            // Matches only when PersonID and Name are both equal. A null argument is sent as an
            // empty string.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NAME_ID, new OleDbParameter[] { GetTextParam("@PersonID", presonID), GetTextParam("@Name", Name) });
        }
        
        /// <summary>
        /// 清空表
        /// </summary>
        public int Delete()
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        /// <summary>
        /// 删除之前的全部记录
        /// </summary>
        public int Delete(DateTime date)
        {
            // Removes every patient whose LoginDate is earlier than the given date. The comparison
            // includes the time part that string.Format writes out.
            string sql=@"Delete from PatientInfo where LoginDate<cdate('{0}')";
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(sql,date), null);
        }
        public int UpdateLoginDate(string id,DateTime date)
        {
            // Only date.Date is stored, so the time of day is dropped. LoginDate is bound before
            // ID to follow the SET-then-WHERE order of SQL_EDIT_DATE.
            OleDbParameter LoginDate = new OleDbParameter("@LoginDate", OleDbType.Date);
            LoginDate.Value = date.Date;
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT_DATE, new OleDbParameter[] { LoginDate, GetTextParam("@ID", id) });
        }

        private static OleDbParameter GetTextParam(string name, string value)
        {
            // No size is given, and null becomes an empty string. A null key therefore matches
            // rows holding '' instead of matching no row.
            OleDbParameter param = new OleDbParameter(name, OleDbType.VarChar);
            param.Value = value ?? string.Empty;
            return param;
        }

        /// <summary>
        /// 得到输入参数
        /// </summary>
        private OleDbParameter[] GetParamArr(PatientInfo patientInfo)
        {
            // Builds one parameter per PatientInfo column. Weight is bound as a single-precision
            // value and Sex as a Boolean.
            OleDbParameter Name = new OleDbParameter("@Name", OleDbType.VarChar, 50);
            Name.Value = patientInfo.Name;

            OleDbParameter Sex = new OleDbParameter("@Sex", OleDbType.Boolean);
            Sex.Value = patientInfo.Sex;

            OleDbParameter Age = new OleDbParameter("@Age", OleDbType.Integer);
            Age.Value = patientInfo.Age;

            OleDbParameter AgeUnit = new OleDbParameter("@AgeUnit", OleDbType.VarChar,2);
            AgeUnit.Value = patientInfo.AgeUnit;

            OleDbParameter Weight = new OleDbParameter("@Weight", OleDbType.Single);
            Weight.Value = patientInfo.Weight;

            OleDbParameter PersonID = new OleDbParameter("@PersonID", OleDbType.VarChar, 20);
            PersonID.Value = patientInfo.PersonID;

            OleDbParameter Address = new OleDbParameter("@Address", OleDbType.VarChar, 40);
            Address.Value = patientInfo.Address;

            OleDbParameter HealthyID = new OleDbParameter("@HealthyID", OleDbType.VarChar, 25);
            HealthyID.Value = patientInfo.HealthyID;

            OleDbParameter Nation = new OleDbParameter("@Nation", OleDbType.VarChar, 16);
            Nation.Value = patientInfo.Nation;
            OleDbParameter Telephone = new OleDbParameter("@Telephone", OleDbType.VarChar, 20);
            Telephone.Value = patientInfo.Telephone;

            OleDbParameter LoginDate = new OleDbParameter("@LoginDate", OleDbType.Date);
            LoginDate.Value = patientInfo.LoginDate;

            OleDbParameter ID = new OleDbParameter("@ID", OleDbType.VarChar, 20);
            ID.Value = patientInfo.ID;

            // This order matches both SQL_INSERT and SQL_EDIT, with ID last in each. A new column
            // must take the same position in both statements.
            OleDbParameter[] arr = { Name, Sex, Age,AgeUnit, Weight, PersonID, Address, HealthyID, Nation, Telephone, LoginDate, ID };
            return arr;
        }

        public  DataTable GetPatientToday(DateTime dat)
        {
            // The date is formatted into the SQL text and LoginDate must equal it, time part
            // included. Passing a midnight value such as DateTime.Today matches rows stored by
            // UpdateLoginDate.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_TODAY_PATIENT, dat), null);   
        }
        /// <summary>
        /// 获取病人id
        /// </summary>
        public   DataTable GetPatientInfoByPreID(string preID)
        {
            // Appends % so the prefix matches any longer ID. For example, P01 finds P0107 ahead of
            // P0103. A null preID leaves only %, which matches every row.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_GETID, new OleDbParameter[] { GetTextParam("@ID", preID + "%") });
        }
        /// <summary>
        /// 检索病历信息
        /// </summary>
        public DataTable GetPatientInfoByHealthyID(string healthyID)
        {
            return AccessSQLHelper.ExecuteDataTable(@"select * from PatientInfo where [HealthyID]=@HealthyID", new OleDbParameter[] { GetTextParam("@HealthyID", healthyID) });
        }
        /// <summary>
        /// 检索病历信息
        /// </summary>
        public DataTable GetPatientInfoWhere(string where)
        {
           
            // The where text is placed into the query as it is, with no quoting. Passing an empty
            // string returns every patient who has medical records.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_MR,where), null);
        }
        /// <summary>
        /// 检索病历信息
        /// </summary>
        public DataTable GetPatientInfoByID(string id)
        {
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ID, new OleDbParameter[] { GetTextParam("@ID", id) });
        }
        /// <summary>
        /// 检索一条记录
        /// </summary>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            // Returns the patients whose LoginDate equals the formatted date exactly, newest ID
            // first.
            return AccessSQLHelper.ExecuteDataTable(string.Format(SQL_SELECT_DATE, date), null);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(string id)
        {
            
            // A null id is sent as '' through GetTextParam.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, new OleDbParameter[] { GetTextParam("@ID", id) });
        }
        /// <summary>
        ///编辑一个对象
        /// </summary>
        public int Update(PatientInfo patientInfo)
        {
            // Rewrites every column of the row whose ID equals patientInfo.ID.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(patientInfo));
        }
        /// <summary>
        /// 插入一个对象
        /// </summary>
        public int Insert(PatientInfo patientInfo)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(patientInfo));

        }
        #endregion

    }
}
