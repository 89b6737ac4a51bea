/*
 * Maintains the outpatient fee-item catalogue in the OutPatientsFees table through CP_DB. It also
 * sets doctor fields in PrescriptionInfo and MedicalRecords through AccessSQLHelper with OLE DB
 * parameters. Insert and Update share one parameter builder, and Code identifies an item. Lookups
 * by name, by code or by partial text resolve department and type names from BaseInfo.
 * GetOutPatientsFeesMaxCode returns the largest code, and GetUserLogin lists user accounts with
 * their role and department names.
 */
using System;
using NormeTra.RHPS.DBUtility;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    public class HC_OutPatientsFeesDAL
    {
        #region SQL
        /// <summary>
        /// MedicalInsuranceID is not written here or in SQL_EDIT, although two of the selects
        /// return it.
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO OutPatientsFees(Name,ChsCode ,Price ,Unit , SubjectStudioCode ,TypeCode,IsMemberDiscount  ,Code )
                                                                VALUES(@Name,@ChsCode ,@Price ,@Unit , @SubjectStudioCode ,@TypeCode ,@IsMemberDiscount ,@Code)";
        /// <summary>
        /// Code is only matched, never set, so an item's code cannot change through Update.
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  OutPatientsFees SET Name =@Name,ChsCode =@ChsCode,Price=@Price ,Unit=@Unit , SubjectStudioCode=@SubjectStudioCode ,TypeCode=@TypeCode ,IsMemberDiscount=@IsMemberDiscount   WHERE Code=@Code";

        private const string SQL_DELETE = "delete  from  OutPatientsFees  WHERE  (Code=@Code)";

        /// <summary>
        /// The department name comes from BaseInfo entries with NodeType 'KS' and the type name
        /// from NodeType 'LB', each next to its code.
        /// </summary>
        private const string SQL_SELECT = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,
                                           Code from  OutPatientsFees order by Code";
        private const string SQL_SELECT_NAME = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE  NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,
                                           Code from  OutPatientsFees where Name=@Name order by Code";

        /// <summary>
        /// This select and SQL_SELECT_CHSCODE are the only ones that also return
        /// MedicalInsuranceID.
        /// </summary>
        private const string SQL_SELECT_CODE = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE  NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,MedicalInsuranceID,
                                           Code from  OutPatientsFees where Code=@Code order by Code";
        /// <summary>
        /// Matches items whose ChsCode or Name contains the text. Ordering by the length of ChsCode
        /// puts shorter codes first, so searching "ab" lists "ab" before "abc". An empty search
        /// text matches every row.
        /// </summary>
        private const string SQL_SELECT_CHSCODE = @"select  Name,ChsCode ,Price ,Unit , 
                                              (select Name from BaseInfo   WHERE  NodeType='KS' and Code=SubjectStudioCode ) as SubjectStudio  ,SubjectStudioCode,
                                              (select Name from BaseInfo   WHERE  NodeType='LB' and Code=TypeCode ) as Type  ,TypeCode, IsMemberDiscount,
                                           Code,MedicalInsuranceID from  OutPatientsFees where ChsCode like '%' + @ChsCode + '%' or Name like '%' + @ChsCode + '%' order by Len(ChsCode)";
        /// <summary>
        /// Code is text, so "largest" means last in string order: "99" sorts after "100" unless
        /// codes are zero-padded to the same length.
        /// </summary>
        private const string SQL_SELECT_MAX_NO = "SELECT  Top 1 Code as MaxNo  FROM OutPatientsFees order by Code desc ";
        #endregion
        #region 公有方法
        private SqlParameter[] GetParamArr(OutPatientsFees outPatientsFees)
        {
            SqlParameter paraName = new SqlParameter("@Name", SqlDbType.VarChar, 40);
            paraName.Value = outPatientsFees.Name;

            SqlParameter paraChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 40);
            paraChsCode.Value = outPatientsFees.ChsCode;

            SqlParameter paraPrice = new SqlParameter("@Price", SqlDbType.Float);
            paraPrice.Value = outPatientsFees.Price;

            SqlParameter paraUnit = new SqlParameter("@Unit", SqlDbType.VarChar, 8);
            paraUnit.Value = outPatientsFees.Unit;

            SqlParameter paraSubjectStudioCode = new SqlParameter("@SubjectStudioCode", SqlDbType.VarChar, 16);
            paraSubjectStudioCode.Value = outPatientsFees.SubjectStudioCode;

            SqlParameter paraTypeCode = new SqlParameter("@TypeCode", SqlDbType.VarChar, 16);
            paraTypeCode.Value = outPatientsFees.TypeCode;

            SqlParameter paraIsMemberDiscount = new SqlParameter("@IsMemberDiscount", SqlDbType.Bit);
            paraIsMemberDiscount.Value = outPatientsFees.IsMemberDiscount;

            // Code is sent with a size of 3, so a longer value is cut to three characters.
            SqlParameter paraCode = new SqlParameter("@Code", SqlDbType.VarChar, 3);
            paraCode.Value = outPatientsFees.Code;
            SqlParameter[] paraArr = new SqlParameter[] {paraName,
                                                  paraChsCode,
                                                  paraPrice,
                                                  paraUnit,
                                                  paraSubjectStudioCode,
                                                  paraTypeCode,
                                                  paraIsMemberDiscount,
                                                  paraCode
                                                };
            return paraArr;
        }
        /// <summary>
        /// A null value becomes an empty string, so a lookup or delete with null targets rows whose
        /// column is empty.
        /// </summary>
        private SqlParameter[] GetTextParamArr(string name, string value)
        {
            SqlParameter para = new SqlParameter(name, SqlDbType.VarChar);
            para.Value = value ?? string.Empty;
            return new SqlParameter[] { para };
        }
        public int Insert(OutPatientsFees outPatientsFees)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(outPatientsFees));
        }
        public int Update(OutPatientsFees outPatientsFees)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(outPatientsFees));
        }

        /// <summary>
        /// Removes the item with this code; a missing code deletes nothing.
        /// </summary>
        public int Delete(string code)
        {
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, GetTextParamArr("@Code", code));
        }
        /// <summary>
        /// Returns the whole catalogue ordered by code.
        /// </summary>
        public DataTable GetOutPatientsFees()
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT, null);
        }
        public DataTable GetOutPatientsFees(string name)
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_NAME, GetTextParamArr("@Name", name));
        }
        public DataTable GetOutPatientsFeesByCode(string code)
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_CODE, GetTextParamArr("@Code", code));
        }
        public DataTable GetOutPatientsFeesByChs(string chsCode)
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_CHSCODE, GetTextParamArr("@ChsCode", chsCode));
        }
        public DataTable GetOutPatientsFeesMaxCode()
        {
            return CP_DB.ExecuteDataTable(SQL_SELECT_MAX_NO, null);
        }
        /// <summary>
        /// The ID = 0 condition returns that account even when IsEffective is 0.
        /// </summary>
        public DataTable GetUserLogin()
        {
            return CP_DB.ExecuteDataTable(@"Select (select Name from Role where ID=RoleID) as RoleName,
                                            (select Name from BaseInfo Where ( NodeType='KS' and Code=SubjectTypeCode)) as SubjectTypeName,UserInfo.*  from  UserInfo where IsEffective<>0  or ID=0", null);
        }

        /// <summary>
        /// OLE DB binds parameters by position with text commands, so the array order must follow
        /// the placeholder order in the SQL. Only records with IsPrescribe = 0 for the patient are
        /// changed.
        /// </summary>
        public int SetDoctorPrescriptionInfo(string doctorName, string subjectStudio, string patientID)
        {
            string sql = "update PrescriptionInfo set PrescribingDoctor=@PrescribingDoctor,SubjectType=@SubjectType where PatientID=@PatientID and IsPrescribe=0";
            OleDbParameter[] paraArr = new OleDbParameter[] {
                new OleDbParameter("@PrescribingDoctor", doctorName ?? string.Empty),
                new OleDbParameter("@SubjectType", subjectStudio ?? string.Empty),
                new OleDbParameter("@PatientID", patientID ?? string.Empty)
            };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sql, paraArr);
        }
        /// <summary>
        /// The rid argument fills MID. As above, the array order must match the placeholder order:
        /// Doctor, Subject, PID, then MID.
        /// </summary>
        public int SetDoctorMedicalRecords(string patientID, string rid, string doctorName, string subjectStudio)
        {
            string sql = "update MedicalRecords set Doctor=@Doctor,Subject=@Subject where PID=@PID and MID=@MID";
            OleDbParameter[] paraArr = new OleDbParameter[] {
                new OleDbParameter("@Doctor", doctorName ?? string.Empty),
                new OleDbParameter("@Subject", subjectStudio ?? string.Empty),
                new OleDbParameter("@PID", patientID ?? string.Empty),
                new OleDbParameter("@MID", rid ?? string.Empty)
            };
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, sql, paraArr);
        }
        #endregion
    }
}
