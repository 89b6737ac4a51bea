/*
 * Reads and writes rows of the BaseInfo table, where MdsType, NodeType and Code together pick a
 * row that also carries a Name and a ChsCode. Every method builds typed SqlParameters and passes
 * one of the SQL constants to CP_DB, using ExecuteDataTable for reads and ExecuteNonQuery for
 * writes. The class keeps no state between calls. Init seeds fixed rows that the JS and FL queries
 * later filter out again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    public class CP_BaseInfoDAL
    {
        /// <summary>
        /// Code is compared as text here, so codes of unequal length sort lexically, e.g. '10'
        /// comes before '9'.
        /// </summary>
        const string SQL_SELECT_ALL = "SELECT  * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType order by Code";

        /// <summary>
        /// Casting Code to int picks the numerically largest code, e.g. '000010' over '000009'. A
        /// non-numeric Code among the matched rows makes SQL Server raise a conversion error.
        /// </summary>
        const string SQL_SELECT_LAST_ITEM = "SELECT TOP 1 Code FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType ORDER BY cast(Code as int) DESC";

        const string SQL_INSERT = "INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES(@MdsType,@NodeType,@Code,@Name,@ChsCode)";

        /// <summary>
        /// Only Name and ChsCode change; the three key columns locate the row, so a key cannot be
        /// edited through this statement.
        /// </summary>
        const string SQL_EDIT = "UPDATE  BaseInfo SET Name=@Name,ChsCode=@ChsCode WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        const string SQL_DELETE = "DELETE  BaseInfo  WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        const string SQL_SELECT_NAME = "SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND Name=@name";

        /// <summary>
        /// The input is wrapped in % on both sides, so 'F' matches a ChsCode of 'WFL'. Any % or _
        /// typed by the user also acts as a wildcard.
        /// </summary>
        const string SQL_SELECT_CHSCODE = "SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND ChsCode like '%' + @chsCode + '%' order by Name";

        /// <summary>
        /// These three queries fix NodeType and each drop specific rows: JS drops the two names
        /// Init seeds, FL drops code '000000', and JG drops one name. DISTINCT over * only removes
        /// rows that are identical in every column.
        /// </summary>
        const string SQL_SELECT_JS = "SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JS' and Name!='现金' and Name!='会员卡'";
        const string SQL_SELECT_FL = "SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='FL' and Code!='000000'";
        const string SQL_DELETE_ALL = "DELETE  BaseInfo";
        const string SQL_SELECT_JG = "SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JG' and Name<>'零售价'";

        /// <summary>
        /// Runs as one unparameterised batch of four INSERTs, using MdsType 'C' for the JS rows and
        /// 'X' and 'Z' for the FL rows.
        /// </summary>
        const string SQL_INIT = @"INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000001','现金','XJ')
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000002','会员卡','HYK')                                       
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','FL','000000','未分类','WFL')
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('Z','FL','000000','未分类','WFL')";

        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            // An empty string returns a column-less table without querying, since '%' + '' + '%'
            // would match every row. Null passes this guard and is sent as an empty string below,
            // so null matches every row with a non-null ChsCode.
            if (chsCode == "") return new DataTable();
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value=mdsType};
            // A nodeType longer than the declared size of 2 is cut to two characters when the
            // parameter is sent.
            SqlParameter spNodeType = new SqlParameter("@nodeType", SqlDbType.VarChar, 2) { Value = nodeType };
            SqlParameter spChsCode = new SqlParameter("@chsCode", SqlDbType.VarChar, 30) { Value = (object)chsCode ?? string.Empty };


            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType, spChsCode };

            return CP_DB.ExecuteDataTable(SQL_SELECT_CHSCODE, parms);

        }

        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter spNodeType = new SqlParameter("@nodeType", SqlDbType.VarChar, 2) { Value = nodeType };

            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType };
            // Returns every row of one MdsType and NodeType, ordered by Code as text.
            DataTable dt = CP_DB.ExecuteDataTable(SQL_SELECT_ALL, parms);
            return dt;
        }

        public DataTable GetBaseInfoJS(char mdsType)
        {
            // Only mdsType is bound; NodeType 'JS' is fixed inside SQL_SELECT_JS.
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter[] parms = new SqlParameter[] { spMdsType };

            return CP_DB.ExecuteDataTable(SQL_SELECT_JS, parms);

        }
        public DataTable GetBaseInfoJG(char mdsType)
        {
            // Only mdsType is bound; NodeType 'JG' and the excluded name are fixed in the SQL.
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter[] parms = new SqlParameter[] { spMdsType };

            return CP_DB.ExecuteDataTable(SQL_SELECT_JG, parms);
        }
        public DataTable GetBaseInfoFL(char mdsType)
        {
            // Only mdsType is bound; NodeType 'FL' and the excluded code are fixed in the SQL.
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter[] parms = new SqlParameter[] { spMdsType };

            return CP_DB.ExecuteDataTable(SQL_SELECT_FL, parms);
        }

        /// <summary>
        ///新增
        /// </summary>
        public int Insert(BaseInfo baseInfo)
        {
            // Code is supplied by the caller and is not checked for duplicates here. The declared
            // sizes limit Code to 8 characters, Name to 60 and ChsCode to 30. The result is
            // whatever count CP_DB.ExecuteNonQuery reports.
            SqlParameter spMdsType = new SqlParameter("@MdsType", SqlDbType.Char) { Value = baseInfo.MdsType };
            SqlParameter spNodeType = new SqlParameter("@NodeType", SqlDbType.VarChar, 2) { Value = baseInfo.NodeType };
            SqlParameter spCode = new SqlParameter("@Code", SqlDbType.VarChar, 8) { Value = baseInfo.Code };
            SqlParameter spName = new SqlParameter("@Name", SqlDbType.VarChar, 60) { Value = baseInfo.Name };
            SqlParameter spChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 30) { Value = baseInfo.ChsCode };
            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType, spCode, spName, spChsCode };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, parms);
        }

        public int Init()
        {
            // Passes null as the parameter array because the batch has no placeholders.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INIT, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        public int Update(BaseInfo baseInfo)
        {
            // All five values are bound, but only Name and ChsCode are written; the rest form the
            // WHERE clause.
            SqlParameter spMdsType = new SqlParameter("@MdsType", SqlDbType.Char) { Value = baseInfo.MdsType };
            SqlParameter spNodeType = new SqlParameter("@NodeType", SqlDbType.VarChar, 2) { Value = baseInfo.NodeType };
            SqlParameter spCode = new SqlParameter("@Code", SqlDbType.VarChar, 8) { Value = baseInfo.Code };
            SqlParameter spName = new SqlParameter("@Name", SqlDbType.VarChar, 60) { Value = baseInfo.Name };
            SqlParameter spChsCode = new SqlParameter("@ChsCode", SqlDbType.VarChar, 30) { Value = baseInfo.ChsCode };
            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType, spCode, spName, spChsCode };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, parms);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(BaseInfo baseInfo)
        {
            // Only the three key fields of baseInfo are read; if no row has that key, nothing is
            // removed.
            SqlParameter spMdsType = new SqlParameter("@MdsType", SqlDbType.Char) { Value = baseInfo.MdsType };
            SqlParameter spNodeType = new SqlParameter("@NodeType", SqlDbType.VarChar, 2) { Value = baseInfo.NodeType };
            SqlParameter spCode = new SqlParameter("@Code", SqlDbType.VarChar, 8) { Value = baseInfo.Code };
            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType, spCode };
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, parms);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete()
        {
            // Has no WHERE clause, so it removes rows of every MdsType and NodeType, including the
            // rows Init seeds.
            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        /// <summary>
        /// 查询最大编号（非系统）
        /// </summary>
        public DataTable GetLastCode(char mdsType, string nodeType)
        {
            // The result has at most one row with a single Code column, and it is empty when the
            // type has no rows yet.
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter spNodeType = new SqlParameter("@nodeType", SqlDbType.VarChar, 2) { Value = nodeType };
            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType };
            return CP_DB.ExecuteDataTable(SQL_SELECT_LAST_ITEM, parms);
        }
        /// <summary>
        /// 判断名称是否存在
        /// </summary>
        /// <param name="name">名称</param>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            // Name must match exactly within the same MdsType and NodeType. One or more matching
            // rows give true.
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter spNodeType = new SqlParameter("@nodeType", SqlDbType.VarChar, 2) { Value = nodeType };
            SqlParameter spName = new SqlParameter("@name", SqlDbType.VarChar, 60) { Value = name };
            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType, spName };
            DataTable dt = CP_DB.ExecuteDataTable(SQL_SELECT_NAME, parms);
            return dt.Rows.Count > 0;
        }

        public DataTable GetBaseInfo(char mdsType, string nodeType, string name)
        {
            // Runs the same query as IsExistName but returns the rows. Several rows can come back
            // if a name repeats within a type.
            SqlParameter spMdsType = new SqlParameter("@mdsType", SqlDbType.Char) { Value = mdsType };
            SqlParameter spNodeType = new SqlParameter("@nodeType", SqlDbType.VarChar, 2) { Value = nodeType };
            SqlParameter spName = new SqlParameter("@name", SqlDbType.VarChar, 60) { Value = name };
            SqlParameter[] parms = new SqlParameter[] { spMdsType, spNodeType, spName };
            DataTable dt = CP_DB.ExecuteDataTable(SQL_SELECT_NAME, parms);
            return dt;
        }


    }
}
