/*
 * Manages the OutPatientsFees price list in an Access database, keyed by a short text Code, and
 * adds a few related queries and updates. Inserts, updates, deletes and lookups go through PS_DB.
 * GetParamArr supplies the fee values in placeholder order, and GetTextParam turns null text into
 * empty strings. Lookups return fee rows with department and category names taken from BaseInfo.
 * GetUserLogin lists users, and the two SetDoctor methods reassign a patient's doctor and
 * department through AccessSQLHelper.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;


namespace NormeTra.RHPS.DAL
{
    public class HP_OutPatientsFeesDAL
    {
        #region SQL 语句
        private const string SQL_INSERT = @"INSERT INTO OutPatientsFees(Name,ChsCode ,Price ,Unit , SubjectStudioCode ,TypeCode,IsMemberDiscount  ,Code )
                                                                VALUES(@Name,@ChsCode ,@Price ,@Unit , @SubjectStudioCode ,@TypeCode ,@IsMemberDiscount ,@Code)";

        private const string SQL_EDIT = "UPDATE  OutPatientsFees SET Name =@Name,ChsCode =@ChsCode,Price=@Price ,Unit=@Unit , SubjectStudioCode=@SubjectStudioCode ,TypeCode=@TypeCode ,IsMemberDiscount=@IsMemberDiscount   WHERE Code=@Code";

        private const string SQL_DELETE = "delete  from  OutPatientsFees  WHERE  (Code=@Code)";

        /// <summary>
        /// Each subquery maps a code to its BaseInfo name: KS nodes for SubjectStudioCode and LB
        /// nodes for TypeCode. With no matching node, the name column is NULL. This query and
        /// SQL_SELECT_NAME omit MedicalInsuranceID, which the Code and ChsCode lookups do return.
        /// </summary>
        private const string SQL_SELECT = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,
                                           Code from  OutPatientsFees order by Code";

        private const string SQL_SELECT_NAME = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE  NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,
                                           Code from  OutPatientsFees where Name=@Name order by Code";

        private const string SQL_SELECT_CODE = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE  NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,MedicalInsuranceID,
                                           Code from  OutPatientsFees where Code=@Code order by Code";

        /// <summary>
        /// Ordering by Len(ChsCode) puts shorter codes first, so for the search "ab" a fee coded
        /// "ab" comes before one coded "abc".
        /// </summary>
        private const string SQL_SELECT_CHSCODE = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE  NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,
                                           Code,MedicalInsuranceID from  OutPatientsFees where ChsCode like @ChsCode or Name like @Name order by Len(ChsCode)";

        /// <summary>
        /// Code is text, so the ordering is by character. With padded codes, "100" comes before
        /// "099", but an unpadded "99" would outrank "100". An empty table returns no row at all,
        /// not a NULL.
        /// </summary>
        private const string SQL_SELECT_MAX_NO = @"SELECT  Top 1 Code as MaxNo  FROM OutPatientsFees order by Code desc ";


        #endregion
        #region 插入更新数据库语句对象
        //插入更新数据库语句对象

        private OleDbParameter[] GetParamArr(OutPatientsFees outPatientsFees)
        {
            // The order must match SQL_INSERT and SQL_EDIT, because OleDb binds parameters by
            // position. Code is last, which is where SQL_EDIT uses it as the WHERE key.
            OleDbParameter spam1 = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            spam1.Value = outPatientsFees.Name;
            OleDbParameter spam2 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 40);
            spam2.Value = outPatientsFees.ChsCode;
            OleDbParameter spam3 = new OleDbParameter("@Price", OleDbType.Single);
            spam3.Value = outPatientsFees.Price;
            OleDbParameter spam4 = new OleDbParameter("@Unit", OleDbType.VarChar, 8);
            spam4.Value = outPatientsFees.Unit;
            OleDbParameter spam5 = new OleDbParameter("@SubjectStudioCode", OleDbType.VarChar, 16);
            spam5.Value = outPatientsFees.SubjectStudioCode;
            OleDbParameter spam6 = new OleDbParameter("@TypeCode", OleDbType.VarChar, 16);
            spam6.Value = outPatientsFees.TypeCode;
            OleDbParameter spam7 = new OleDbParameter("@IsMemberDiscount", OleDbType.Boolean);
            spam7.Value = outPatientsFees.IsMemberDiscount;
            OleDbParameter spam8 = new OleDbParameter("@Code", OleDbType.VarChar, 3);
            spam8.Value = outPatientsFees.Code;

            OleDbParameter[] cmdParms = 
			{
                spam1,spam2,spam3,spam4,spam5,spam6,spam7,spam8
					};
            return cmdParms;
        }

        //文本查询参数
        private static OleDbParameter GetTextParam(string name, string value)
        {
            OleDbParameter spam = new OleDbParameter(name, OleDbType.VarChar);
            // Null becomes an empty string, so every text parameter built here carries a value.
            spam.Value = value ?? string.Empty;
            return spam;
        }



        #endregion
        /// <summary>
        ///  向数据库里插入数据
        /// </summary>
        public int Insert(OutPatientsFees outPatientsFees)
        {

            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(outPatientsFees));

        }
        /// <summary>
        /// 数据库更新
        /// </summary>
        public int Update(OutPatientsFees outPatientsFees)
        {

            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(outPatientsFees));
        }


        /// <summary>
        /// 数据库删除
        /// </summary>
        public int Delete(String code)
        {

            // Removes the fee whose Code equals code. A null code becomes empty and removes only a
            // row with an empty Code.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, new OleDbParameter[] { GetTextParam("@Code", code) });


        }

        //数据库查询方法
        /// <summary>
        /// 数据库查询全部
        /// </summary>
        public DataTable GetOutPatientsFees()
        {
            return PS_DB.ExecuteDataTable(SQL_SELECT, null);

        }



        /// <summary>
        /// 数据库查询Name
        /// </summary>
        public DataTable GetOutPatientsFees(string name)
        {
            return PS_DB.ExecuteDataTable(SQL_SELECT_NAME, new OleDbParameter[] { GetTextParam("@Name", name) });

        }
        /// <summary>
        /// 数据库查询ByCode
        /// </summary>
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return PS_DB.ExecuteDataTable(SQL_SELECT_CODE, new OleDbParameter[] { GetTextParam("@Code", code) });

        }
        /// <summary>
        /// 数据库查询ByChs
        /// </summary>
        public DataTable GetOutPatientsFeesByChs(string chsCode)
        {
            // The same pattern goes to both placeholders; for example, "ab" becomes "%ab%". A null
            // chsCode gives "%%", which matches every row with a non-null ChsCode or Name.
            string pattern = "%" + chsCode + "%";
            return PS_DB.ExecuteDataTable(SQL_SELECT_CHSCODE, new OleDbParameter[] { GetTextParam("@ChsCode", pattern), GetTextParam("@Name", pattern) });

        }
        /// <summary>
        /// 数据库查询最大代码
        /// </summary>
        public DataTable GetOutPatientsFeesMaxCode()
        {
            return PS_DB.ExecuteDataTable(SQL_SELECT_MAX_NO, null);

        }

        /// <summary>
        /// 获取用户登录
        /// </summary>
        public DataTable GetUserLogin()
        {
            // Includes every user with a non-zero IsEffective, plus the ID 0 user whatever its
            // flag. RoleName comes from Role, and SubjectTypeName comes from BaseInfo KS nodes.
            return PS_DB.ExecuteDataTable(@"Select (select Name from Role where ID=RoleID) as RoleName,
                                            (select Name from BaseInfo Where ( NodeType='KS' and Code=SubjectTypeCode)) as SubjectTypeName, UserInfo.* from  UserInfo where IsEffective<>0  or ID=0", null);

        }
        /// <summary>
        /// 转变医生
        /// </summary>
        public int SetDoctorPrescriptionInfo(string doctorName, string subjectStudio, string patientID)
        {

            // Only this patient's rows with IsPrescribe = 0 change; rows already marked as
            // prescribed keep their doctor and department.
            string sqlStr = "update PrescriptionInfo set PrescribingDoctor=@PrescribingDoctor,SubjectType=@SubjectType where PatientID=@PatientID and IsPrescribe=0";

            OleDbParameter[] cmdParms = 
            {
                GetTextParam("@PrescribingDoctor", doctorName), GetTextParam("@SubjectType", subjectStudio), GetTextParam("@PatientID", patientID)
            };

            // Runs through AccessSQLHelper rather than PS_DB, which the fee methods use.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sqlStr, cmdParms);

        }
        /// <summary>
        /// 转变医生
        /// </summary>
        public int SetDoctorMedicalRecords(string patientID, string rid, string doctorName, string subjectStudio)
        {

            string sqlStr = "update MedicalRecords set Doctor=@Doctor,Subject=@Subject where PID=@PID and MID=@MID";

            // The array follows the order of the SQL placeholders, not the order of the arguments:
            // Doctor, Subject, then patientID bound to PID and rid bound to MID.
            OleDbParameter[] cmdParms = 
            {
                GetTextParam("@Doctor", doctorName), GetTextParam("@Subject", subjectStudio), GetTextParam("@PID", patientID), GetTextParam("@MID", rid)
            };

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sqlStr, cmdParms);

        }


    }
}
