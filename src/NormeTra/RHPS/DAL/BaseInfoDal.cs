/*
 * Reads and writes rows of the BaseInfo table in an Access database, where each row is keyed by
 * MdsType, NodeType and Code and carries a Name and a ChsCode. Every method builds an array of
 * OleDbParameter objects and hands it, with one of the SQL texts, to AccessSQLHelper. The helper
 * returns a DataTable for queries, or an affected-row count for inserts, updates and deletes.
 * Nothing is kept between calls. Because the OleDb provider binds parameters by position rather
 * than by name, each array is laid out in the order its placeholders appear in the SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// Holds no instance fields, so each method works only from its arguments and the SQL constants
    /// below.
    /// </summary>
    public class BaseInfoDal
    {
        #region ".Sql.Const."

        //所有
        private const string SQL_SELECT_ALL = @"SELECT  * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType order by Name";

        //最后一项
        private const string SQL_SELECT_LAST_ITEM = @"SELECT TOP 1 Code FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType ORDER BY  Cint(Code ) DESC";

        //增
        private const string SQL_INSERT = @"INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES(@MdsType,@NodeType,@Code,@Name,@ChsCode)";

        //改
        private const string SQL_EDIT = @"UPDATE  BaseInfo SET Name=@Name,ChsCode=@ChsCode WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        //删
        private const string SQL_DELETE = @"delete  from  BaseInfo  WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        //按名称(不支持模糊查询)
        private const string SQL_SELECT_NAME = @"SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND Name=@name";

        //按简码模糊查询
        private const string SQL_SELECT_CHSCODE = @"SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND ChsCode like '%' + @chsCode + '%' order by Name";

        //查机构
        private const string SQL_SELECT_JG = @"SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JG' and Name<>'零售价'";

        //查结算类型
        private const string SQL_SELECT_JS = @"SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JS' and Name<>'现金' and Name<>'会员卡'";

        //查货品分类
        private const string SQL_SELECT_FL = @"SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='FL' and Code<>'000000'";
        
        //删除所有
        private const string SQL_DELETE_ALL = @"delete  from  BaseInfo";

        //初始化
        private const string SQL_INIT = @"INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000001','现金','XJ')
                                        ";
        #endregion


        //按简码模糊查询记录
        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            // An empty code returns a new DataTable with no columns or rows and never touches the
            // database. A null code passes this check and is turned into an empty string below, so
            // the LIKE pattern becomes '%%' and matches every row of that type whose ChsCode is
            // not null.
            if (chsCode == "")
                return new DataTable();
            else
            {
                //参数列表
                OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
                param1.Value = mdsType;

                OleDbParameter param2 = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
                param2.Value = nodeType;

                OleDbParameter param3 = new OleDbParameter("@chsCode", OleDbType.VarChar, 30);
                param3.Value = chsCode ?? string.Empty;

                OleDbParameter[] paramArr = { param1, param2, param3 };

                return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_CHSCODE, paramArr);
            }
        }

        //按名称模糊查询记录
        public DataTable GetBaseInfos(string name, char mdsType, string nodeType)
        {
            // Same guard as the code search: "" gives a column-less empty table, while null gets
            // past it and searches with '%%'.
            if (name == "")
                return new DataTable();
            else
            {
                //参数列表
                OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
                param1.Value = mdsType;

                OleDbParameter param2 = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
                param2.Value = nodeType;

                OleDbParameter param3 = new OleDbParameter("@name", OleDbType.VarChar, 60);
                param3.Value = name ?? string.Empty;

                OleDbParameter[] paramArr = { param1, param2, param3 };

                // Unlike SQL_SELECT_NAME, which IsExistName and GetBaseInfo use for an exact
                // match, this text wraps the name in % on both sides, so a name of "A" matches
                // both "AB" and "BA".
                string str =
                    @"SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND Name like '%' + @name + '%' order by Name";

                return AccessSQLHelper.ExecuteDataTable(str, paramArr);
            }
        }

        //获取所有记录
        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter param2 = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            param2.Value = nodeType;

            OleDbParameter[] paramArr = { param1, param2 };

            DataTable dt = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_ALL, paramArr);

            return dt;
        }

        //获取机构记录除了零售价
        public DataTable GetBaseInfoJG(char mdsType)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter[] paramArr = { param1 };

            // The node type is fixed inside SQL_SELECT_JG, so only MdsType is bound. DISTINCT over
            // * drops only rows that agree in every column.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_JG, paramArr);
        }

        //获取结算类型记录除了【现金】和【会员卡】
        public DataTable GetBaseInfoJS(char mdsType)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter[] paramArr = { param1 };

            // The type 'JS' and the two excluded names are written into the SQL, so MdsType is
            // again the only bound value.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_JS, paramArr);
        }

        //获取货品分类记录除了零张费用
        public DataTable GetBaseInfoFL(char mdsType)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter[] paramArr = { param1 };

            // The exclusion compares Code as text, so only the exact string '000000' is left out;
            // a code stored as '0' would still be returned.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_FL, paramArr);
        }

        //增
        public int Insert(BaseInfo baseInfo)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@MdsType", OleDbType.Char);
            param1.Value = baseInfo.MdsType;

            OleDbParameter param2 = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            param2.Value = baseInfo.NodeType;

            OleDbParameter param3 = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            param3.Value = baseInfo.Code;

            OleDbParameter param4 = new OleDbParameter("@Name", OleDbType.VarChar, 60);
            param4.Value = baseInfo.Name;
            
            OleDbParameter param5 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 30);
            param5.Value = baseInfo.ChsCode;

            // The order follows the column list of SQL_INSERT (MdsType, NodeType, Code, Name,
            // ChsCode); since binding is positional, reordering the array would store values in
            // the wrong columns.
            OleDbParameter[] paramArr = { param1, param2, param3, param4, param5, };

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INSERT, paramArr);
        }

        //初始化
        public int Init()
        {
            // Runs SQL_INIT with no parameters, adding one fixed row of type 'JS' for MdsType 'C'
            // with code 000001. Nothing here checks whether that row already exists before
            // inserting it.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_INIT, null);
        }

        //改
        public int Update(BaseInfo baseInfo)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@MdsType", OleDbType.Char);
            param1.Value = baseInfo.MdsType;

            OleDbParameter param2 = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            param2.Value = baseInfo.NodeType;

            OleDbParameter param3 = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            param3.Value = baseInfo.Code;

            OleDbParameter param4 = new OleDbParameter("@Name", OleDbType.VarChar, 60);
            param4.Value = baseInfo.Name;

            OleDbParameter param5 = new OleDbParameter("@ChsCode", OleDbType.VarChar, 30);
            param5.Value = baseInfo.ChsCode;

            // Name and ChsCode come first because SQL_EDIT puts them in the SET clause ahead of
            // the three key fields in WHERE. Building the array in declaration order would write
            // MdsType into Name and match the WHERE clause on the wrong values.
            OleDbParameter[] paramArr = { param4, param5, param1, param2, param3, };

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_EDIT, paramArr);
        }

        //删
        public int Delete(BaseInfo baseInfo)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@MdsType", OleDbType.Char);
            param1.Value = baseInfo.MdsType;

            OleDbParameter param2 = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            param2.Value = baseInfo.NodeType;

            OleDbParameter param3 = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            param3.Value = baseInfo.Code;

            OleDbParameter[] paramArr = { param1, param2, param3 };

            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE, paramArr);
        }

        //删除所有
        public int Delete()
        {
            // Removes every BaseInfo row regardless of MdsType or NodeType, and returns the count
            // that AccessSQLHelper.ExecuteNonQuery reports.
            return AccessSQLHelper.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, null);
        }

        //获取最后一项(代码)
        public DataTable GetLastCode(char mdsType, string nodeType)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter param2 = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            param2.Value = nodeType;

            OleDbParameter[] paramArr = { param1, param2 };

            // Code is converted with Cint before sorting, so codes compare as numbers: 9 against
            // 10 puts 10 first, where plain text order would put '9' first. The result has a
            // single Code column and no rows when the type has no entries, so callers must check
            // Rows.Count before reading it.
            return AccessSQLHelper.ExecuteDataTable(SQL_SELECT_LAST_ITEM, paramArr);
        }

        //判断名称是否已经存在数据库
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter param2 = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            param2.Value = nodeType;

            OleDbParameter param3 = new OleDbParameter("@name", OleDbType.VarChar, 60);
            param3.Value = name;

            OleDbParameter[] paramArr = { param1, param2, param3 };

            DataTable dt = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NAME, paramArr);

            // Uses the exact-match SQL_SELECT_NAME, so a name that differs in any character counts
            // as absent. One matching row or several duplicates both yield true.
            return (dt).Rows.Count > 0 ? true : false;
        }

        //获取记录
        public DataTable GetBaseInfo(char mdsType, string nodeType, string name)
        {
            //参数列表
            OleDbParameter param1 = new OleDbParameter("@mdsType", OleDbType.Char);
            param1.Value = mdsType;

            OleDbParameter param2 = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            param2.Value = nodeType;

            OleDbParameter param3 = new OleDbParameter("@name", OleDbType.VarChar, 60);
            param3.Value = name;

            OleDbParameter[] paramArr = { param1, param2, param3 };

            // Same exact-name query as IsExistName, but it returns the rows themselves, so a
            // caller can read the Code or ChsCode of the match.
            DataTable dt = AccessSQLHelper.ExecuteDataTable(SQL_SELECT_NAME, paramArr);

            return dt;
        }

       

    }
}
