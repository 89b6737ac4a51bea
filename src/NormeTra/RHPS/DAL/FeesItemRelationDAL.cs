/*
 * Stores and reads rows of the FeesItemRelation table, each linking a fee code to an ID code under
 * an integer type. Each method builds its OleDb parameters in the same order as the placeholders
 * in its SQL text and passes them to PS_DB. The methods share no state and need no call order, and
 * Delete and GetFeesItemRelation select the same rows for a given fee code and type.
 */
using System;
using System.Data;
using System.Data.OleDb;

using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    public class FeesItemRelationDAL
    {
        /// <summary>
        /// A null feesCode or idCode is sent as an empty string, so null input inserts a row with
        /// empty codes rather than an unset parameter.
        /// </summary>
        public int Insert(string feesCode,string idCode,int type)
        {
            string strInsert = @"INSERT INTO [FeesItemRelation]
           ([FeesCode],[IDCode],[Type]) VALUES (@FeesCode  ,@IDCode,@Type)";
            OleDbParameter feesCodeParam = new OleDbParameter("@FeesCode", OleDbType.VarChar); feesCodeParam.Value = feesCode ?? string.Empty;
            OleDbParameter idCodeParam = new OleDbParameter("@IDCode", OleDbType.VarChar); idCodeParam.Value = idCode ?? string.Empty;
            OleDbParameter typeParam = new OleDbParameter("@Type", OleDbType.Integer); typeParam.Value = type;
            OleDbParameter[] oleParams = { feesCodeParam, idCodeParam, typeParam };
            return PS_DB.ExecuteNonQuery(CommandType.Text, strInsert, oleParams);
        }

        public int Delete(string feesCode,int type)
        {
            string strDel = @"delete from [FeesItemRelation] where FeesCode=@FeesCode and Type=@Type";
            // A null feesCode is matched as an empty string, so Delete(null, t) removes the rows
            // of type t whose FeesCode is empty.
            OleDbParameter feesCodeParam = new OleDbParameter("@FeesCode", OleDbType.VarChar); feesCodeParam.Value = feesCode ?? string.Empty;
            OleDbParameter typeParam = new OleDbParameter("@Type", OleDbType.Integer); typeParam.Value = type;
            OleDbParameter[] oleParams = { feesCodeParam, typeParam };
            return PS_DB.ExecuteNonQuery(CommandType.Text, strDel, oleParams);
        }

        /// <summary>
        /// Returns every column of the rows that match both the fee code and the type; a null code
        /// is matched as an empty FeesCode.
        /// </summary>
        public DataTable GetFeesItemRelation(string feesCode,int type)
        {
            string strGet = @"select * from [FeesItemRelation] where FeesCode=@FeesCode and Type=@Type";
            OleDbParameter feesCodeParam = new OleDbParameter("@FeesCode", OleDbType.VarChar); feesCodeParam.Value = feesCode ?? string.Empty;
            OleDbParameter typeParam = new OleDbParameter("@Type", OleDbType.Integer); typeParam.Value = type;
            OleDbParameter[] oleParams = { feesCodeParam, typeParam };
            return PS_DB.ExecuteDataTable(strGet, oleParams);
        }
    }
}
