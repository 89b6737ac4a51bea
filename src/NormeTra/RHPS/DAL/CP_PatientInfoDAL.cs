/*
 * Reads and writes rows of the PatientInfo table by binding typed SqlParameter arrays to the SQL
 * constants below and passing them to the static CP_DB helpers. Insert and Update share
 * GetParamArr, which turns each PatientInfoG property into a parameter named as in the SQL text.
 * The lookup methods return DataTables by ID, PersonID, ID prefix, registration date, or date plus
 * ChsCode. The write methods return the row count from ExecuteNonQuery. Single string arguments
 * that are null are replaced with an empty string before binding, so the query receives '' rather
 * than NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL  //PatientInfoDAL
{	
	public class CP_PatientInfoDAL                      
	{
        #region SQL语句定义
        /// <summary>
        /// ID comes from the caller's object and is not generated here. SqlClient binds parameters
        /// by name, so the order of GetParamArr's array need not follow this column list.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO PatientInfo(Name ,Sex ,Age,AgeUnit,Weight,PersonID ,Address ,HealthyID,LoginDate,State,ChsCode,Nation,Telephone, ID)
                                                                VALUES(@Name ,@Sex ,@Age,@AgeUnit,@Weight,@PersonID ,@Address,@HealthyID ,@LoginDate,@State,@ChsCode,@Nation,@Telephone,@ID)";
        /// <summary>
        /// Every column except ID is overwritten from the object, and ID only selects the row. An
        /// ID that is not in the table updates nothing, and Update then returns 0.
        /// </summary>
        private const string SQL_EDIT = "UPDATE  PatientInfo SET Name=@Name ,Sex=@Sex ,Age=@Age,AgeUnit=@AgeUnit,Weight=@Weight,PersonID=@PersonID ,Address=@Address,HealthyID=@HealthyID ,LoginDate=@LoginDate,State=@State,ChsCode=@ChsCode,Nation=@Nation ,Telephone=@Telephone WHERE ([ID]=@ID)";
        /// <summary>
        /// State is selected again as StateCode, so rows from this query and from the CUR/CHS
        /// queries all carry a numeric StateCode column.
        /// </summary>
        private const string SQL_SELECT_ID = "select * ,State as StateCode from PatientInfo where [ID]=@ID order by [ID] desc";
        private const string SQL_SELECT_PID = "select * ,State as StateCode from PatientInfo where PersonID=@PersonID ";
        private const string SQL_SELECT_GETID = "select top 1 ID from PatientInfo where [ID] like @PreID + '%' order by [ID] desc ";
        private const string SQL_DELETE_ID = "Delete from PatientInfo where [ID]=@ID ";
        /// <summary>
        /// {0} is filled by string.Format in UpdateState, so State is written into the SQL text and
        /// only ID is a bound parameter.
        /// </summary>
        private const string SQL_EDIT_STATE = "update PatientInfo set State={0} where [ID]=@ID";
        /// <summary>
        /// LoginDate is matched by equality, so a DateTime whose time part differs from the stored
        /// value matches no row.
        /// </summary>
        private const string SQL_SELECT_DATE = "select * from PatientInfo where LoginDate=@LoginDate order by [ID] desc";
        /// <summary>
        /// Has no WHERE clause and removes every PatientInfo row.
        /// </summary>
        private const string SQL_DELETE = "Delete from PatientInfo";
        /// <summary>
        /// Age is cast to text and joined with AgeUnit into one column. Sex 1 maps to one label and
        /// any other value to the other. Each of the seven listed State codes maps to a label, and
        /// an unlisted code yields NULL. State&lt;16 leaves out state 16 and higher. Rows sort by
        /// State, then by ID descending.
        /// </summary>
        private const string SQL_SELECT_CUR = "select ID as PatientID,Name,cast( Age as varchar(3)) +AgeUnit as Age, Sex =case Sex when 1 then '男' else '女' end , State=case State when 1 then '已挂号' when 3 then '已检查' when 7 then '已诊断' when 11 then '已处方' when 12 then '已结算处方一张' when 13 then '已处方结算' when 16 then '已取药' end ,State as StateCode from PatientInfo where LoginDate=@LoginDate and State<16 order by State, [ID] desc";
        private const string SQL_SELECT_CHS = "select  ID as PatientID,Name, Age ,AgeUnit , Sex =case Sex when 1 then '男' else '女' end , State=case State when 1 then '已挂号' when 3 then '已检查' when 7 then '已诊断' when 11 then '已处方' when 12 then '已结算处方一张' when 13 then '已处方结算' when 16 then '已取药' end ,State as StateCode,LoginDate from PatientInfo where LoginDate=@LoginDate and ChsCode like '%' + @ChsCode + '%' order by State,[ID] desc";
        #endregion

        /// <summary>
        /// Returns every row whose PersonID equals the argument, so it can return several rows or
        /// none.
        /// </summary>
        public DataTable GetPatientInfoByPID(string personID)
        {
            SqlParameter paramPersonID = new SqlParameter("@PersonID", SqlDbType.VarChar, 20);
            paramPersonID.Value = personID ?? string.Empty;

            SqlParameter[] param ={
                paramPersonID
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_PID, param);
        }

        /// <param name="id">就诊流水号</param>
        public int UpdateLoginDate(string id, DateTime date)
        {
            // Changes only LoginDate, for the row with this ID.
            string SQL_EDIT_LOGINDATE = "UPDATE  PatientInfo SET LoginDate=@LoginDate WHERE ([ID]=@ID)";

            SqlParameter paramLoginDate = new SqlParameter("@LoginDate", SqlDbType.VarChar, 10);
            // The date is sent as a 10-character "yyyy-MM-dd" string, not as a DateTime, so any
            // time part of the argument is dropped before it reaches the server.
            paramLoginDate.Value = date.ToString("yyyy-MM-dd");

            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paramID.Value = id ?? string.Empty;

            SqlParameter[] param ={
                paramLoginDate,
                paramID
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_LOGINDATE, param);
        }

        /// <summary>
        /// 更改状态
        /// </summary>
        public int UpdateState(string pID, int state)
        {
            // Returns the affected row count: 0 when no row has this ID.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paramID.Value = pID ?? string.Empty;

            SqlParameter[] param ={
                paramID
				       };

            // With state 7, the text becomes "update PatientInfo set State=7 where [ID]=@ID".
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, string.Format(SQL_EDIT_STATE, state), param);
        }


        #region 查询当前挂号顺序表数据
        /// <summary>
        /// 查询当前挂号顺序表数据
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>挂号顺序表</returns>
        public DataTable GetCurPatientInfo(DateTime date)
        {
            // The DateTime is compared by equality with LoginDate, so a value carrying a time of
            // day matches only rows stored with that same time.
            SqlParameter paramLoginDate = new SqlParameter("@LoginDate", SqlDbType.DateTime);
            paramLoginDate.Value = date;

            SqlParameter[] param ={
                paramLoginDate
				       };

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_CUR, param);
            return dt;
        }
        #endregion

        #region 查询当前挂号顺序表数据
        /// <summary>
        /// 查询当前挂号顺序表数据
        /// </summary>
        /// <param name="date">日期</param>
        /// <returns>挂号顺序表</returns>
        public DataTable GetPatientInfoByChsCode(DateTime date, string chsCode)
        {
            // Same date rule as GetCurPatientInfo.
            SqlParameter paramLoginDate = new SqlParameter("@LoginDate", SqlDbType.DateTime);
            paramLoginDate.Value = date;

            SqlParameter paramChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 20);
            // A null or empty chsCode becomes '', and the substring test then returns all of that
            // date's rows that have a non-NULL ChsCode.
            paramChsCode.Value = chsCode ?? string.Empty;

            SqlParameter[] param ={
                paramLoginDate,
                paramChsCode
				       };

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_CHS, param);
            return dt;
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        public int Delete()
        {
            // Deletes the whole table and returns how many rows were removed.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE);
        }
        #endregion

        #region 调整数据SqlParameter数组
        /// <summary>
        /// 调整数据SqlParameter数组
        /// </summary>
        /// <param name="patientInfo">用户对象的公共属性</param>
        /// <returns>返回SqlParameter数组</returns>
        private SqlParameter[] GetParamArr(PatientInfoG patientInfo)
        {
            // Unlike the single-argument methods, values are bound as read, with no null
            // substitution. Each string property therefore needs a value (empty rather than null),
            // because SqlClient treats a parameter whose Value is null as not supplied.
            SqlParameter paramName = new SqlParameter("@Name", SqlDbType.VarChar, 20);
            paramName.Value = patientInfo.Name;

            // Sex is bound as a bit. True is stored as 1, which the select queries map to the
            // first Sex label.
            SqlParameter paramSex = new SqlParameter("@Sex", SqlDbType.Bit);
            paramSex.Value = patientInfo.Sex;

            SqlParameter paramAge = new SqlParameter("@Age", SqlDbType.Int);
            paramAge.Value = patientInfo.Age;

            SqlParameter paramAgeUnit = new SqlParameter("@AgeUnit", SqlDbType.VarChar, 2);
            paramAgeUnit.Value = patientInfo.AgeUnit;

            SqlParameter paramWeight = new SqlParameter("@Weight", SqlDbType.Float);
            paramWeight.Value = patientInfo.Weight;

            SqlParameter paramPersonID = new SqlParameter("@PersonID", SqlDbType.VarChar, 20);
            paramPersonID.Value = patientInfo.PersonID;

            SqlParameter paramAddress = new SqlParameter("@Address", SqlDbType.VarChar, 40);
            paramAddress.Value = patientInfo.Address;

            SqlParameter paramHealthyID = new SqlParameter("@HealthyID", SqlDbType.VarChar, 25);
            paramHealthyID.Value = patientInfo.HealthyID;

            // Here LoginDate is bound as a DateTime with its time part kept, unlike the string
            // written by UpdateLoginDate.
            SqlParameter paramLoginDate = new SqlParameter("@LoginDate", SqlDbType.DateTime);
            paramLoginDate.Value = patientInfo.LoginDate;

            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paramID.Value = patientInfo.ID;

            SqlParameter paramState = new SqlParameter("@State", SqlDbType.Int);
            paramState.Value = patientInfo.State;

            SqlParameter paramChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 20);
            paramChsCode.Value = patientInfo.ChsCode;

            SqlParameter paramNation = new SqlParameter("@Nation", SqlDbType.VarChar, 16);
            paramNation.Value = patientInfo.Nation;

            SqlParameter paramTelephone = new SqlParameter("@Telephone", SqlDbType.VarChar, 20);
            paramTelephone.Value = patientInfo.Telephone;

            // One array serves both SQL_INSERT (14 values) and SQL_EDIT (13 SET columns plus ID in
            // WHERE). A new column must therefore be added to both statements and to this array.
            SqlParameter[] param ={
                paramName,
                paramSex,
                paramAge,
                paramAgeUnit,
                paramWeight,
                paramPersonID,
                paramAddress,
                paramHealthyID,
                paramLoginDate,
                paramState,
                paramChsCode,
                paramNation,
                paramTelephone, 
                paramID
				       };

            return param;
        }
        #endregion

        #region PatientInfo表获得表PatientInfo编号
        /// <summary>
        /// PatientInfo表获得表PatientInfo编号
        /// </summary>
        public DataTable GetPatientInfoByPreID(string preID)
        {
            // Returns a table with zero rows or one ID row. A null preID becomes '', and LIKE '%'
            // then matches every ID, giving the overall largest ID.
            SqlParameter paramPreID = new SqlParameter("@PreID", SqlDbType.VarChar, 20);
            paramPreID.Value = preID ?? string.Empty;

            SqlParameter[] param ={
                paramPreID
				       };

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_GETID, param);
            return dt;
        }
        #endregion 

        #region PatientInfo表获得PatientInfoG表
        /// <summary>
        /// PatientInfo表获得PatientInfoG表
        /// </summary>
        public DataTable GetPatientInfoByID(string id)
        {
            // The table is empty when no row has this ID. A null id is sent as ''.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paramID.Value = id ?? string.Empty;

            SqlParameter[] param ={
                paramID
				       };

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_ID, param);
            return dt;
        }
        #endregion 

        #region 按日期获得PatientInfo表
        /// <summary>
        /// 按日期获得PatientInfo表
        /// </summary>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            // Same date-equality rule as GetCurPatientInfo, but returns all columns and does not
            // filter on State.
            SqlParameter paramLoginDate = new SqlParameter("@LoginDate", SqlDbType.DateTime);
            paramLoginDate.Value = date;

            SqlParameter[] param ={
                paramLoginDate
				       };

            DataTable dt = NormeTra.RHPS.DBUtility.CP_DB.ExecuteDataTable(SQL_SELECT_DATE, param);
            return dt;
        }
        #endregion 

        #region 按id删除数据
        /// <summary>
        /// 按id删除数据
        /// </summary>
        /// <param name="id">PatientInfoID</param>
        public int Delete(string id)
        {
            // Deletes the row with this ID and returns 1 if it existed, or 0 if it did not. A null
            // id is sent as ''.
            SqlParameter paramID = new SqlParameter("@ID", SqlDbType.VarChar, 20);
            paramID.Value = id ?? string.Empty;

            SqlParameter[] param ={
                paramID
				       };

            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, param);
        }
        #endregion   

        #region 按id修改PatientInfo数据
        /// <summary>
        /// 按id修改PatientInfo数据
        /// </summary>
        /// <param name="patientInfo">Model.PatientInfoG对象</param>
        public int Update(PatientInfoG patientInfo)
        {
            // Uses the 14-parameter array from GetParamArr. SQL_EDIT uses @ID only in its WHERE
            // clause.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, this.GetParamArr(patientInfo));
        }
        #endregion

        #region 增加一个PatientInfo
        /// <summary>
        /// 增加一个PatientInfo
        /// </summary>
        /// <param name="patientInfo">Model.PatientInfoG对象</param>
        public int Insert(PatientInfoG patientInfo)
        {
            // Inserts one row with the ID already held in patientInfo.ID. ExecuteNonQuery returns
            // 1 on success.
            return NormeTra.RHPS.DBUtility.CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(patientInfo));
        }
        #endregion


	}
}
