/*
 * Reads and writes the FormulaeMdcDetail rows that list the medicines of one formula, through
 * AccessSQLHelper over OleDb. Insert takes its values from GetParamArr, which turns one
 * FormulaeMdcDetail into eleven typed parameters. Delete and GetFormulaeMdcDetail instead place
 * the integer formula ID straight into the SQL text. All three key on FormulaeID, so a formula's
 * detail rows are written, removed and read back as one group.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;
using System.Data.OleDb;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 药品处方
    /// </summary>
    public class FormulaeMdcDetailDAL
    {
        /// <summary>
        /// Columns and placeholders are listed in the same order in which GetParamArr fills its
        /// array. OleDb with a text command binds parameters by position, so the two lists must
        /// stay aligned whenever a column is added or moved.
        /// </summary>
        const string SQL_INSERT = @"INSERT INTO FormulaeMdcDetail([ID],FormulaeID,Name,[Count],Unit,UseWay,SkinTest,Standards,GroupID,DisplayIndex,RelationID) VALUES(@ID,@FormulaeID,@Name,@Count,@UnitCode,@UseWay,@SkinTest,@Standards,@GroupID,@DisplayIndex,@RelationID)";
        /// <summary>
        /// The {0} is filled by string.Format in Delete, so every detail row of that formula is
        /// removed at once.
        /// </summary>
        const string SQL_DELETE = @"delete from  FormulaeMdcDetail WHERE [FormulaeID]={0} ";

        /// <summary>
        /// 获取添加药品参数
        /// </summary>
        /// <param name="formulae"></param>
        /// <returns></returns>
        private OleDbParameter[] GetParamArr(FormulaeMdcDetail formulae)
        {
            OleDbParameter id = new OleDbParameter("@ID", OleDbType.Integer);
            id.Value = formulae.ID;
            OleDbParameter formulaeID = new OleDbParameter("@FormulaeID", OleDbType.Integer);
            formulaeID.Value = formulae.FormulaeID;
            OleDbParameter name = new OleDbParameter("@Name", OleDbType.VarChar, 40);
            name.Value = formulae.Name;

            OleDbParameter count = new OleDbParameter("@Count", OleDbType.Integer);
            count.Value = formulae.Count;

            OleDbParameter unit = new OleDbParameter("@Unit", OleDbType.VarChar, 8);
            unit.Value = formulae.Unit;

            OleDbParameter usgage = new OleDbParameter("@UseWay", OleDbType.VarChar, 50);
            usgage.Value = formulae.UseWay;

            OleDbParameter skinTest = new OleDbParameter("@SkinTest", OleDbType.VarChar, 14);
            skinTest.Value = formulae.SkinTest;
            OleDbParameter relationID = new OleDbParameter("@RelationID", OleDbType.VarChar, 25);
            relationID.Value = formulae.RelationID;

            OleDbParameter standards = new OleDbParameter("@Standards", OleDbType.VarChar, 30);
            standards.Value = formulae.Standards;

            OleDbParameter groupID = new OleDbParameter("@GroupID", OleDbType.Integer);
            groupID.Value = formulae.GroupID;

            OleDbParameter displayIndex = new OleDbParameter("@DisplayIndex", OleDbType.Integer);
            displayIndex.Value = formulae.DisplayIndex;


            // The order follows the VALUES list of SQL_INSERT one for one, because binding is
            // positional; RelationID goes last even though it is built earlier.
            OleDbParameter[] param = new OleDbParameter[11] { id, formulaeID, name, count, unit, usgage, skinTest, standards, groupID, displayIndex, relationID };
            return param;
        }

        /// <summary>
        /// 插入药品处方
        /// </summary>
        /// <param name="formulae"></param>
        /// <returns></returns>
        public int Insert(FormulaeMdcDetail formulae)
        {
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(formulae));
        }

        /// <summary>
        /// 删除药品处方
        /// </summary>
        /// <param name="formulaeID"></param>
        /// <returns></returns>
        public int Delete(int formulaeID)
        {
            // formulaeID is an int, so the formatted text holds only digits, plus a sign when the
            // value is negative.
            return AccessSQLHelper.ExecuteNonQuery(string.Format(SQL_DELETE, formulaeID));
        }
        /// <summary>
        /// 获取药品处方通过处方ID
        /// </summary>
        public DataTable GetFormulaeMdcDetail(int formulaeID)
        {
            return AccessSQLHelper.ExecuteDataTable(string.Format("select * from FormulaeMdcDetail where FormulaeID={0}", formulaeID));
        }

    }
}
