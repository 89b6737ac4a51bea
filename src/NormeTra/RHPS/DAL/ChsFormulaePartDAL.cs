/*
 * Adds, changes, removes and lists rows of the Access ChsFormulaePart table through
 * AccessSQLHelper, each row being one function text tied to a ChsFormulaeID. Integer keys are
 * formatted straight into the SQL text. Insert sends the text as an OleDb parameter, while Update
 * quotes it into the statement itself.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    public class ChsFormulaePartDAL
    {

        #region "通用增删查改"


        public int Update(int id,int chsFormulaeID ,string  function)
        {

            // Fills {0} with id, {1} with chsFormulaeID and {2} with the quoted text. date() is
            // the current date in Access.
            string sql = "UPDATE  ChsFormulaePart SET [Function]='{2}',UpdateDate=date() WHERE ID={0} and ChsFormulaeID={1}";
            // Doubling apostrophes keeps them literal inside the quoted value, so "it's" is
            // written as 'it''s'. Null becomes an empty string.
            string safeFunction = (function ?? string.Empty).Replace("'", "''");
            return AccessSQLHelper.ExecuteNonQuery(string.Format(sql, id, chsFormulaeID, safeFunction));
        }

        public int Insert(int chsFormulaeID, string function)
        {
            // Only the ID is formatted in, and the text goes through @Function.
            const string SQL_INSERT = "INSERT INTO ChsFormulaePart(ChsFormulaeID,Function,UpdateDate) VALUES({0},@Function,date())";
            OleDbParameter preFunction =
                new OleDbParameter("@Function", OleDbType.VarChar);
            preFunction.Value = function ?? string.Empty;
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, string.Format(SQL_INSERT, chsFormulaeID), new OleDbParameter[] { preFunction }, true);
        }
        public int Delete(int id)
        {
            // Removes one part by ID, whatever formula it belongs to.
            string sql = "delete from ChsFormulaePart where ID={0}";
            return AccessSQLHelper.ExecuteNonQuery(string.Format(sql, id));
        }
        #endregion

        public DataTable GetChsFormulaePartList(int chsFormulaeID)
        {
            // Lists the parts of one formula in ascending ID order.
            string sql = "select * from ChsFormulaePart where chsFormulaeID={0} order by ID";
            return AccessSQLHelper.ExecuteDataTable(string.Format(sql, chsFormulaeID));
        }
        public DataTable GetChsFormulaePart(int id)
        {
            string sql = "select * from ChsFormulaePart where ID={0}";
            return AccessSQLHelper.ExecuteDataTable(string.Format(sql, id));
        }

    }//class
}
