/*
 * Looks up members in the MemberCard table and records member consumption through PS_DB. GetMember
 * searches five columns with one entered value, and the query turns dates, sex and card state into
 * display text. Insert logs one consumption with its points and amount.
 */
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using System.Data;

namespace NormeTra.RHPS.DAL
{
    public class PS_MemberCardDAL
    {
        #region SQL 语句
        /// <summary>
        /// A date equal to the day compared inside each iif is shown as empty text; any other date
        /// is formatted as year-month-day without zero padding. Sex 0 and CardState 1 or 2 map to
        /// fixed labels, and any other state maps to the normal label. Only Name is a partial
        /// match; the other four columns must equal the value exactly.
        /// </summary>
        const string SQL_FIND_MEMBER = @"SELECT iif( format(MemberCard.Birthday,'YYYY-MM-DD')='1753-01-01','' ,format(MemberCard.Birthday,'yyyy-m-d')) as Birthday,
                                                     iif( format(MemberCard.LoginDate,'YYYY-MM-DD')='1753-01-01','' ,format(MemberCard.LoginDate,'yyyy-m-d')) as LoginDate,
                                                     iif( format(MemberCard.StateChangeDate,'YYYY-MM-DD')='1753-01-01','' ,format(MemberCard.StateChangeDate,'yyyy-m-d')) as StateChangeDate,
                                                     iif( MemberCard.Sex=0,'女','男') as Sex,
                                                     iif( MemberCard.CardState=1,'挂失',iif( MemberCard.CardState=2,'注销','正常')) as CardState,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker
                                            FROM MemberCard WHERE Name like @Item1 or  Mobilephone=@Item2 or Telephone=@Item3 or ID=@Item4 or IdentityCard=@Item5";
        const string SQL_INSERT_MC = "INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES(@CardID,@IdentityCard,@Fraction,@ConsumptionID,@Consumption)";
        #endregion
        #region 插入会员消费记录
        public int Insert(string cardID, string identfyCard, float fraction, string consumpID, float consumption)
        {
            OleDbParameter spam1 = new OleDbParameter("@CardID", OleDbType.VarChar);
            spam1.Value = cardID ?? string.Empty;
            OleDbParameter spam2 = new OleDbParameter("@IdentityCard", OleDbType.VarChar);
            spam2.Value = identfyCard ?? string.Empty;
            OleDbParameter spam3 = new OleDbParameter("@Fraction", OleDbType.Single);
            spam3.Value = fraction;
            OleDbParameter spam4 = new OleDbParameter("@ConsumptionID", OleDbType.VarChar);
            spam4.Value = consumpID ?? string.Empty;
            OleDbParameter spam5 = new OleDbParameter("@Consumption", OleDbType.Single);
            spam5.Value = consumption;

            OleDbParameter[] cmdParms = 
            {
                    spam1, spam2, spam3, spam4, spam5
            };

            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT_MC, cmdParms);
        }
        #endregion
        #region 查询符合条件的会员
        public DataTable GetMember(string item)
        {
            string value = item ?? string.Empty;
            OleDbParameter[] cmdParms = new OleDbParameter[5];
            // Only the Name parameter is wrapped in %. A null or empty item becomes %%, which
            // matches every member whose Name is not null.
            cmdParms[0] = new OleDbParameter("@Item1", OleDbType.VarChar) { Value = "%" + value + "%" };
            // Items 2 to 5 get the bare value in order, because OleDb binds by position and the
            // placeholders appear as Item1 to Item5.
            for (int i = 1; i < cmdParms.Length; i++)
            {
                cmdParms[i] = new OleDbParameter("@Item" + (i + 1), OleDbType.VarChar) { Value = value };
            }

            return PS_DB.ExecuteDataTable(SQL_FIND_MEMBER, cmdParms);
        }
        #endregion


    }
}
