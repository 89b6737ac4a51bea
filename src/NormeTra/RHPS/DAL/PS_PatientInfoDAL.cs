/*
 * Stores and looks up rows of the PatientInfo table through the PS_DB helper with OleDb
 * parameters, keyed by the string column ID. Insert and Update both draw their parameters from
 * GetParamArr. The lookups and the delete by ID share GetIDParamArr. The remaining query filters
 * by login date, and each query returns a DataTable.
 */
using System;
using System.Data;
using System.Data.OleDb;

using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class PS_PatientInfoDAL
    {
        /// <summary>
        /// Places ID last, after State, so that one parameter order can serve this statement and
        /// SQL_EDIT.
        /// </summary>
        const string SQL_INSERT =
             "INSERT INTO PatientInfo(Name ,Sex ,Age,AgeUnit,Weight,PersonID ,Address ,HealthyID,LoginDate,State,ID)\r\n                                                                VALUES(@Name ,@Sex ,@Age,@AgeUnit,@Weight,@PersonID ,@Address,@HealthyID ,@LoginDate,@State,@ID)";

        /// <summary>
        /// Sets every column except ID, which appears only in the WHERE clause. It returns 0 when
        /// no patient has that ID.
        /// </summary>
        const string SQL_EDIT =
            "UPDATE  PatientInfo SET Name=@Name ,Sex=@Sex ,Age=@Age,AgeUnit=@AgeUnit,Weight=@Weight,PersonID=@PersonID ,Address=@Address,HealthyID=@HealthyID ,LoginDate=@LoginDate,State=@State WHERE ([ID]=@ID)";

        const string SQL_SELECT_ID =
            "select * from PatientInfo where [ID]=@ID order by [ID] desc";

        /// <summary>
        /// Returns only the ID column of the highest ID starting with the given prefix. For
        /// example, for prefix "2301", the IDs "230105" and "230112" both match and "230112" is
        /// returned.
        /// </summary>
        const string SQL_SELECT_GETID =
            "select top 1 ID from PatientInfo where [ID] like @ID + '%' order by [ID] desc ";

        const string SQL_DELETE_ID =
            "Delete from PatientInfo where [ID]=@ID ";

        /// <summary>
        /// Equality on a date/time value only matches rows stored with exactly the same date and
        /// time part.
        /// </summary>
        const string SQL_SELECT_DATE =
            "select * from PatientInfo where LoginDate=@LoginDate order by [ID] desc";

        /// <summary>
        /// Has no WHERE clause, so running it removes every patient.
        /// </summary>
        const string SQL_DELETE =
            "Delete from PatientInfo";

        public int Delete()
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        /// <summary>
        /// OleDb binds parameters by position, not by name. This array therefore runs Name through
        /// LoginDate, then State, then ID, which matches the placeholder order in both SQL_INSERT
        /// and SQL_EDIT. Reordering either the array or the SQL puts values into the wrong columns.
        /// </summary>
        OleDbParameter[] GetParamArr(PatientInfoG patientInfo)
        {
            OleDbParameter preName =
                new OleDbParameter("@Name", OleDbType.VarChar, 20);
            preName.Value = patientInfo.Name;

            OleDbParameter preSex =
                new OleDbParameter("@Sex", OleDbType.Boolean);
            preSex.Value = patientInfo.Sex;

            OleDbParameter preAge =
                new OleDbParameter("@Age", OleDbType.Integer);
            preAge.Value = patientInfo.Age;
            OleDbParameter preAgeUnit =
                new OleDbParameter("@AgeUnit", OleDbType.VarChar, 2);
            preAgeUnit.Value = patientInfo.AgeUnit;
            OleDbParameter preWeight =
                new OleDbParameter("@Weight", OleDbType.Single);
            preWeight.Value = patientInfo.Weight;
            OleDbParameter prePersonID =
                new OleDbParameter("@PersonID", OleDbType.VarChar, 20);
            prePersonID.Value = patientInfo.PersonID;
            OleDbParameter preAddress =
                new OleDbParameter("@Address", OleDbType.VarChar, 40);
            preAddress.Value = patientInfo.Address;
            OleDbParameter preHealthyID =
                new OleDbParameter("@HealthyID", OleDbType.VarChar, 25);
            preHealthyID.Value = patientInfo.HealthyID;
            OleDbParameter preLoginDate =
                new OleDbParameter("@LoginDate", OleDbType.Date);
            preLoginDate.Value = patientInfo.LoginDate;

            OleDbParameter preNum =
                new OleDbParameter("@ID", OleDbType.VarChar, 20);
            preNum.Value = patientInfo.ID;
            OleDbParameter preState =
              new OleDbParameter("@State", OleDbType.Integer);
            preState.Value = patientInfo.State;
            OleDbParameter[] spArr = {preName ,preSex,
                preAge,preAgeUnit,preWeight,prePersonID,preAddress,
                preHealthyID,preLoginDate, preState ,preNum};
            return spArr;
        }

        static OleDbParameter[] GetIDParamArr(string id)
        {
            OleDbParameter preNum =
                new OleDbParameter("@ID", OleDbType.VarChar);
            preNum.Value = id ?? string.Empty;
            return new OleDbParameter[] { preNum };
        }


        /// <summary>
        /// Gives an empty table when no ID starts with preID.
        /// </summary>
        public DataTable GetPatientInfoByPreID(string preID)
        {
            return PS_DB.ExecuteDataTable(
                SQL_SELECT_GETID, GetIDParamArr(preID));
        }
        public DataTable GetPatientInfoByID(string id)
        {
            return PS_DB.ExecuteDataTable(
                SQL_SELECT_ID, GetIDParamArr(id));
        }
        /// <summary>
        /// Returns the patients whose LoginDate equals the given value, highest ID first.
        /// </summary>
        public DataTable GetPatientInfoByDate(DateTime date)
        {
            OleDbParameter preLoginDate =
                new OleDbParameter("@LoginDate", OleDbType.Date);
            preLoginDate.Value = date;
            return PS_DB.ExecuteDataTable(
                SQL_SELECT_DATE, new OleDbParameter[] { preLoginDate });
        }

        /// <summary>
        /// Deletes one patient by ID and returns the count PS_DB reports.
        /// </summary>
        public int Delete(string id)
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ID, GetIDParamArr(id));
        }
        /// <summary>
        /// Shares GetParamArr with Insert, so the parameter order decides whether the WHERE clause
        /// receives ID.
        /// </summary>
        public int Update(PatientInfoG patientInfo)
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, GetParamArr(patientInfo));

        }
        /// <summary>
        /// Takes the new row's ID from the object itself and does not generate it here.
        /// </summary>
        public int Insert(PatientInfoG patientInfo)
        {
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(patientInfo));
        }
    }
}
