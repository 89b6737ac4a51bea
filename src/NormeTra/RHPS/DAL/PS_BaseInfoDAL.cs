/*
 * Reads and writes rows of the BaseInfo table, where each row is identified by MdsType, NodeType
 * and Code and carries a Name and a ChsCode. Every public method builds OleDbParameter objects
 * from its arguments and passes one of the SQL constants to PS_DB.ExecuteDataTable or
 * PS_DB.ExecuteNonQuery, so the class keeps no state between calls. Queries return DataTables, and
 * writes return what PS_DB.ExecuteNonQuery returns. Delete() empties the table and Init() seeds a
 * fixed set of rows. The JS and FL queries filter out the names and code that Init seeds.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 基础数据处理类
    /// </summary>
    public class PS_BaseInfoDAL
    {
        /// <summary>
        /// 基础数据查询
        /// </summary>
        private const string SQL_SELECT_ALL = @"SELECT  * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType order by Code";

        /// <summary>
        /// 基础数据最大编号查询
        /// </summary>
        private const string SQL_SELECT_LAST_ITEM = @"SELECT TOP 1 Code FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType ORDER BY  Cint(Code ) DESC";

        /// <summary>
        /// 基础数据新增
        /// </summary>
        private const string SQL_INSERT = @"INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES(@MdsType,@NodeType,@Code,@Name,@ChsCode)";

        /// <summary>
        /// 基础数据修改
        /// </summary>
        private const string SQL_EDIT = @"UPDATE  BaseInfo SET Name=@Name,ChsCode=@ChsCode WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        /// <summary>
        /// 基础数据删除
        /// </summary>
        private const string SQL_DELETE = @"delete  from  BaseInfo  WHERE (MdsType=@MdsType AND NodeType= @NodeType AND Code= @Code)";

        /// <summary>
        /// 判断名称是否重复
        /// </summary>
        private const string SQL_SELECT_NAME = @"SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND Name=@name";

        /// <summary>
        /// 基础数据查询
        /// </summary>
        private const string SQL_SELECT_CHSCODE = @"SELECT * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType=@nodeType AND ChsCode like @chsCode order by Name";
        /// <summary>
        /// 查询价格
        /// </summary>
        private const string SQL_SELECT_JG = @"SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JG' and Name<>'零售价'";
        /// <summary>
        /// 查询基数
        /// </summary>
        private const string SQL_SELECT_JS = @"SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='JS' and Name<>'现金' and Name<>'会员卡'";
        /// <summary>
        /// 查询分类
        /// </summary>
        private const string SQL_SELECT_FL = @"SELECT distinct * FROM BaseInfo WHERE MdsType=@mdsType AND NodeType='FL' and Code<>'000000'";
        /// <summary>
        /// 初始化数据，清除数据
        /// </summary>
        private const string SQL_DELETE_ALL = @"delete  from  BaseInfo";
        /// <summary>
        /// 初始化数据，插入数据
        /// </summary>
        private const string SQL_INIT = @"INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000001','现金','XJ')
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('C','JS','000002','会员卡','HYK')                                       
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('X','FL','000000','未分类','WFL')
                                        INSERT INTO BaseInfo(MdsType,NodeType,Code,Name,ChsCode) VALUES('Z','FL','000000','未分类','WFL')";

        /// <summary>
        /// 根据助记码查询基础信息数据表
        /// </summary>
        /// <param name="mdsType">模块类型</param>
        /// <param name="nodeType">节点类型</param>
        /// <param name="chsCode">助记码</param>
        /// <returns>DataTable</returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType, string chsCode)
        {
            // An empty chsCode returns a new DataTable with no columns or rows, without querying.
            // A null chsCode is not caught here and becomes "%%" below, which matches any non-null
            // ChsCode.
            if (chsCode == "") return new DataTable();
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter pNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            pNodeType.Value = nodeType;
            OleDbParameter pChsCode = new OleDbParameter("@chsCode", OleDbType.VarChar, 32);
            // The code is wrapped in % wildcards so the LIKE in SQL_SELECT_CHSCODE finds it
            // anywhere in ChsCode: "XJ" becomes "%XJ%", which matches "XJ" and also a code such as
            // "AXJB". Results come back ordered by Name.
            pChsCode.Value = "%" + chsCode + "%";
            // The array order must follow the order in which the placeholders appear in the SQL
            // (mdsType, nodeType, chsCode), because OleDb binds parameters by position rather than
            // by name.
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType, pChsCode };
            return PS_DB.ExecuteDataTable(SQL_SELECT_CHSCODE, param);
        }

        /// <summary>
        /// 基础数据表查询
        /// </summary>
        /// <param name="mdsType">模块</param>
        /// <param name="nodeType">节点</param>
        /// <returns>DataTable</returns>
        public DataTable GetBaseInfos(char mdsType, string nodeType)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter pNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            pNodeType.Value = nodeType;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType };
            // Rows are ordered by Code as text, not as numbers; GetLastCode uses Cint to get
            // numeric order instead.
            DataTable dt = PS_DB.ExecuteDataTable(SQL_SELECT_ALL, param);
            return dt;
        }
        /// <summary>
        /// 查询价格数据表
        /// </summary>
        /// <param name="mdsType">模块</param>
        /// <returns>DataTable</returns>
        public DataTable GetBaseInfoJG(char mdsType)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType };
            // SQL_SELECT_JG fixes NodeType 'JG' in the SQL itself and drops rows named 零售价, so
            // only mdsType is bound.
            return PS_DB.ExecuteDataTable(SQL_SELECT_JG, param);
        }

        /// <summary>
        /// 查询基数数据表
        /// </summary>
        /// <param name="mdsType">模块</param>
        /// <returns>DataTable</returns>
        public DataTable GetBaseInfoJS(char mdsType)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType };
            // NodeType 'JS' is fixed in the SQL, and the names 现金 and 会员卡 are filtered out for any
            // mdsType; these are the two JS rows Init seeds for MdsType 'C'.
            return PS_DB.ExecuteDataTable(SQL_SELECT_JS, param);
        }

        /// <summary>
        /// 查询分类数据表
        /// </summary>
        /// <param name="mdsType">模块</param>
        /// <returns>DataTable</returns>
        public DataTable GetBaseInfoFL(char mdsType)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType };
            // NodeType 'FL' is fixed in the SQL and Code '000000' is excluded, which is the code
            // Init seeds for the 'X' and 'Z' FL rows, so those seeded rows never appear in this
            // result.
            return PS_DB.ExecuteDataTable(SQL_SELECT_FL, param);
        }

        /// <summary>
        /// 基础数据信息表的数据新增
        /// </summary>
        /// <param name="baseInfo">BaseInfo</param>
        /// <returns>int</returns>
        public int Insert(BaseInfo baseInfo)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@MdsType", OleDbType.Char);
            // Insert makes no duplicate check of its own; IsExistName is the method in this class
            // that tests whether a name is already used.
            pMdsType.Value = baseInfo.MdsType;
            OleDbParameter pNodeType = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            pNodeType.Value = baseInfo.NodeType;
            OleDbParameter pCode = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            pCode.Value = baseInfo.Code;
            OleDbParameter pName = new OleDbParameter("@Name", OleDbType.VarChar, 60);
            pName.Value = baseInfo.Name;
            OleDbParameter pChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 30);
            pChsCode.Value = baseInfo.ChsCode;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType, pCode, pName, pChsCode };
            // The parameters are listed in the same order as the VALUES placeholders, as OleDb's
            // positional binding requires.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, param);
        }

        /// <summary>
        /// 初始化基础数据的表数据新增
        /// </summary>
        /// <returns>int</returns>
        public int Init()
        {
            // The seed SQL has no placeholders, so a null parameter array is passed. It inserts
            // 现金/XJ and 会员卡/HYK as JS codes 000001 and 000002 for 'C', and 未分类/WFL as FL code
            // 000000 for both 'X' and 'Z'. Delete() empties the whole table, so calling it before
            // Init leaves only these rows.
            OleDbParameter[] param = null;
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INIT, param);
        }
        /// <summary>
        /// 基础数据信息表的数据修改
        /// </summary>
        /// <param name="baseInfo">BaseInfo</param>
        /// <returns>int</returns>
        public int Update(BaseInfo baseInfo)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@MdsType", OleDbType.Char);
            // Only Name and ChsCode change; MdsType, NodeType and Code only locate the row and
            // cannot be altered through this method.
            pMdsType.Value = baseInfo.MdsType;
            OleDbParameter pNodeType = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            pNodeType.Value = baseInfo.NodeType;
            OleDbParameter pCode = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            pCode.Value = baseInfo.Code;
            OleDbParameter pName = new OleDbParameter("@Name", OleDbType.VarChar, 60);
            pName.Value = baseInfo.Name;
            OleDbParameter pChsCode = new OleDbParameter("@ChsCode", OleDbType.VarChar, 30);
            pChsCode.Value = baseInfo.ChsCode;
            // The array is ordered Name, ChsCode, MdsType, NodeType, Code to match SQL_EDIT, where
            // the SET values come before the WHERE key. Because OleDb binds by position, building
            // the array in Insert's order would bind MdsType to Name, and the WHERE would compare
            // against the wrong values.
            OleDbParameter[] param = new OleDbParameter[] { pName, pChsCode, pMdsType, pNodeType, pCode };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT, param);
        }

        /// <summary>
        /// 基础数据信息表数据删除
        /// </summary>
        /// <param name="baseInfo">BaseInfo</param>
        /// <returns>int</returns>
        public int Delete(BaseInfo baseInfo)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@MdsType", OleDbType.Char);
            // The row is matched on the full MdsType, NodeType and Code key; the Name and ChsCode
            // of the passed BaseInfo are not used.
            pMdsType.Value = baseInfo.MdsType;
            OleDbParameter pNodeType = new OleDbParameter("@NodeType", OleDbType.VarChar, 2);
            pNodeType.Value = baseInfo.NodeType;
            OleDbParameter pCode = new OleDbParameter("@Code", OleDbType.VarChar, 8);
            pCode.Value = baseInfo.Code;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType, pCode };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, param);
        }

        /// <summary>
        /// 初始化基础数据信息表数据删除
        /// </summary>
        /// <returns>int</returns>
        public int Delete()
        {
            // SQL_DELETE_ALL has no WHERE clause, so every row of every MdsType and NodeType is
            // removed, including the rows Init seeds.
            OleDbParameter[] param = null;
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_ALL, param);
        }

        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="mdsType">模板类型</param>
        /// <param name="nodeType">节点类型</param>
        /// <returns>表</returns>
        public DataTable GetLastCode(char mdsType, string nodeType)
        {
            //设置参数
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            // Cint orders Code numerically, so with codes "9" and "10" the query takes "10", where
            // a descending text sort would take "9". The returned table has no rows when nothing
            // matches the type pair.
            pMdsType.Value = mdsType;
            OleDbParameter pNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            pNodeType.Value = nodeType;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType };
            return PS_DB.ExecuteDataTable(SQL_SELECT_LAST_ITEM, param);
        }

        /// <summary>
        /// 判断名称是否已存在
        /// </summary>
        /// <param name="mdsType">MdsType</param>
        /// <param name="nodeType">NodeType</param>
        /// <param name="name">Name</param>
        /// <returns>bool</returns>
        public bool IsExistName(char mdsType, string nodeType, string name)
        {
            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter pNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            pNodeType.Value = nodeType;
            OleDbParameter pName = new OleDbParameter("@name", OleDbType.VarChar, 60);
            pName.Value = name;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType, pName };
            DataTable dt = PS_DB.ExecuteDataTable(SQL_SELECT_NAME, param);
            // Any matching row counts, so a Name already present under the same MdsType and
            // NodeType gives true, whatever its Code.
            return dt.Rows.Count > 0;
        }

        /// <summary>
        /// 根据Name返回
        /// </summary>
        /// <param name="mdsType">MdsType</param>
        /// <param name="nodeType">NodeType</param>
        /// <param name="name">Name</param>
        /// <returns>BaseInfo</returns>
        public DataTable GetBaseInfo(char mdsType, string nodeType, string name)
        {

            OleDbParameter pMdsType = new OleDbParameter("@mdsType", OleDbType.Char);
            pMdsType.Value = mdsType;
            OleDbParameter pNodeType = new OleDbParameter("@nodeType", OleDbType.VarChar, 2);
            pNodeType.Value = nodeType;
            OleDbParameter pName = new OleDbParameter("@name", OleDbType.VarChar, 60);
            pName.Value = name;
            OleDbParameter[] param = new OleDbParameter[] { pMdsType, pNodeType, pName };
            // This runs the same query as IsExistName but returns the matching rows instead of
            // counting them. Nothing in this class stops two rows from sharing a Name, so the
            // table may hold several rows, or none.
            DataTable dt = PS_DB.ExecuteDataTable(SQL_SELECT_NAME, param);
            return dt;
        }
    }
}
