/*
 * Stores and adjusts retail fee rows in the RetailFees table through the PS_DB helper over OleDb.
 * Each row ties an ItemID to a FeesID with a price, count, discount, pay date and pay-way code.
 * Insert writes a whole row, Update sets the price for one ItemID and FeesID pair, and
 * ReturnRetailFees subtracts a refund from every row with a given ItemID. Two lookups read rows by
 * FeesID or by ItemID, and rows can be cleared all at once or by date. Parameterized statements
 * depend on array order, while the lookups and the date delete build their SQL text with
 * string.Format.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 零售费用信息操作类
    /// </summary>
    public class PS_RetailFeesDAL
    {
        // 插入零售费用SQL语句
        private const string SQL_INSERT = @"INSERT INTO RetailFees(Price ,[Count] ,Discount ,PayDate,PayWayCode,KeyData,ItemID,FeesID )
                                                                VALUES(@Price ,@Count ,@Discount ,@PayDate,@PayWayCode,@KeyData,@ItemID,@FeesID)";

        // 删除所有
        private const string SQL_DELETE = "delete  from RetailFees";

        // 删除以前
        private const string SQL_DELETE_DATE = "delete  from RetailFees where PayDate<cdate('{0}')";

        // 根据费用ID获取以X开头的明细
        private const string SQL_SELECT_COMP = " select * from RetailFees where FeesID='{0}' and  ItemID like 'X%'";

        // 根据明细ID获取费用
        private const string SQL_SELECT_FEES = " select * from RetailFees where   ItemID ='{0}'";
        
        // 退掉药品
        private const string SQL_EDIT_RETURN = "update RetailFees set Price=Price-@Pay where  ItemID=@ItemID ";

        //更新
        private const string SQL_UPDATE = "update RetailFees set Price=@Price where  ItemID=@ItemID  and FeesID=@FeesID";

        /// <summary>
        /// 修改金额
        /// </summary>
        /// <param name="feesID">费用ID</param>
        /// <param name="itemID">明细ID</param>
        /// <param name="price">金额</param>
        public int Update(string feesID, string itemID,float price)
        {
            // The three parameters follow SQL_UPDATE's placeholder order of Price, ItemID, FeesID,
            // which is the order OleDb binds them in.
            OleDbParameter paramPrice = new OleDbParameter("@Price", OleDbType.Single);
            paramPrice.Value = price;

            OleDbParameter paramItemID = new OleDbParameter("@ItemID", OleDbType.VarChar);
            // Null IDs become empty strings, so they match only rows whose IDs are empty.
            paramItemID.Value = itemID ?? string.Empty;

            OleDbParameter paramFeesID = new OleDbParameter("@FeesID", OleDbType.VarChar);
            paramFeesID.Value = feesID ?? string.Empty;

            OleDbParameter[] paramArr = new OleDbParameter[3] { paramPrice, paramItemID, paramFeesID };
            // Price is overwritten, not added to, on the rows that match both ItemID and FeesID.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE, paramArr);
        }

        /// <summary>
        /// 退费，减去金额
        /// </summary>
        /// <param name="conpID">明细ID</param>
        /// <param name="pay">退费金额</param>
        public int ReturnRetailFees(string conpID,float pay)
        {
            // Pay is subtracted from the stored Price, so a row at 10 with a pay of 2.5 ends at
            // 7.5; a negative pay raises the price.
            OleDbParameter paramPay = new OleDbParameter("@Pay", OleDbType.Single);
            paramPay.Value = pay;

            OleDbParameter paramItemID = new OleDbParameter("@ItemID", OleDbType.VarChar);
            paramItemID.Value = conpID ?? string.Empty;

            OleDbParameter[] paramArr = new OleDbParameter[2] { paramPay, paramItemID };
            // The WHERE clause filters on ItemID alone, so every row with that ItemID is reduced
            // whatever its FeesID.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_EDIT_RETURN, paramArr);
        }



        /// <summary>
        /// 根据费用ID获取明细
        /// </summary>
        /// <param name="itemID">费用ID</param>
        public DataTable GetRetailFeesMdc(string itemID)
        {
            // The argument is matched against FeesID, and only rows whose ItemID starts with X are
            // returned.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_COMP, EscapeText(itemID)));
        }
        /// <summary>
        /// 根据明细ID获取费用
        /// </summary>
        /// <param name="conpID">明细ID</param>
        public DataTable GetRetailFeesByMdc(string conpID)
        {
            // Returns every row for the given ItemID, whatever fee each belongs to.
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_FEES, EscapeText(conpID)));
        }

        //转义SQL文本中的单引号
        private static string EscapeText(string value)
        {
            // Doubling each single quote keeps the value inside the quoted literal, so a'b becomes
            // a''b. A null stays null, string.Format writes it as empty, and the query then
            // compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 删除
        /// </summary>
        public int DeleteDateBefore(DateTime date)
        {
            // date.Date drops the time, so rows dated on the given day are kept and only earlier
            // days are deleted; the date is formatted as text and turned back into a date by cdate
            // inside the query.
            return PS_DB.ExecuteNonQuery(CommandType.Text, string.Format(SQL_DELETE_DATE, date.Date), null);
        }
        /// <summary>
        /// 删除
        /// </summary>
        public int Delete()
        {
            // Removes every row in RetailFees, with no filter.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }
        //增加参数列表
        private OleDbParameter[] GetParamArr(RetailFees retailFees)
        {
            // ItemID and FeesID are both bound as varchar of size 18.
            OleDbParameter paramItemID = new OleDbParameter("@ItemID", OleDbType.VarChar, 18);
            paramItemID.Value = retailFees.ItemID;

            OleDbParameter paramFeesID = new OleDbParameter("@FeesID", OleDbType.VarChar, 18);
            paramFeesID.Value = retailFees.FeesID;

            // DBDate carries a date without a time of day, which matches how DeleteDateBefore
            // compares against the start of a day.
            OleDbParameter paramPayDate = new OleDbParameter("@PayDate", OleDbType.DBDate);
            paramPayDate.Value = retailFees.PayDate;

            OleDbParameter paramPrice = new OleDbParameter("@Price", OleDbType.Single);
            paramPrice.Value = retailFees.Price;

            OleDbParameter paramCount = new OleDbParameter("@Count", OleDbType.Integer);
            paramCount.Value = retailFees.Count;

            OleDbParameter paramDiscount = new OleDbParameter("@Discount", OleDbType.Integer);
            paramDiscount.Value = retailFees.Discount;

            OleDbParameter paramPayWayCode = new OleDbParameter("@PayWayCode", OleDbType.VarChar,8);
            paramPayWayCode.Value = retailFees.PayWayCode;

            OleDbParameter paramkeyData = new OleDbParameter("@KeyData", OleDbType.VarChar, 50);
            paramkeyData.Value = retailFees.KeyData;

            // The order Price, Count, Discount, PayDate, PayWayCode, KeyData, ItemID, FeesID
            // matches SQL_INSERT's column list; because OleDb binds by position, reordering either
            // side puts values into the wrong columns.
            OleDbParameter[] paramArr = new OleDbParameter[8] { paramPrice, paramCount, paramDiscount, paramPayDate, 
                                                                   paramPayWayCode,paramkeyData, paramItemID,paramFeesID};
            return paramArr;
        }


        /// <summary>
        /// 插入零售费用
        /// </summary>
        /// <param name="retailFees">零售费用对象</param>
        /// <returns>成功返回影响的行数</returns>
        public int Insert(RetailFees retailFees)
        {
            // Nothing here checks whether the ItemID and FeesID pair already exists before the row
            // is inserted.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, GetParamArr(retailFees));
        }
    }
}
