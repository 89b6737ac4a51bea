/*
 * Looks up members in the MemberCard table and records each member's points and spending against a
 * consumption in MemberConsumption, both through CP_DB with SqlClient parameters.
 */
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
using System.Data;

namespace NormeTra.RHPS.DAL
{
    public class CP_MemberCardDAL
    {
        #region SQL 语句
        /// <summary>
        /// Date columns that hold the minimum SQL Server datetime literal come back as empty
        /// strings; other dates become year-month-day text with no zero padding. Sex 0 reads 女 and
        /// any other value reads 男. CardState 1 reads 挂失, 2 reads 注销, and anything else reads 正常.
        /// </summary>
        const string SQL_FIND_MEMBER = @"SELECT Birthday=case Birthday when '1753-01-01 00:00:00.000' then '' else cast( year(Birthday) as varchar (4) )+'-'+ cast( month(Birthday) as varchar (2))+ '-'+ cast( day(Birthday) as varchar (2))  end ,
                                                     LoginDate=case LoginDate when '1753-01-01 00:00:00.000' then '' else cast( year(LoginDate) as varchar (4) )+'-'+ cast( month(LoginDate) as varchar (2))+ '-'+ cast( day(LoginDate) as varchar (2))  end ,
                                                     StateChangeDate=case StateChangeDate when '1753-01-01 00:00:00.000' then '' else cast( year(StateChangeDate) as varchar (4) )+'-'+ cast( month(StateChangeDate) as varchar (2))+ '-'+ cast( day(StateChangeDate) as varchar (2))  end ,
                                                     Sex=case Sex when 0 then '女' else '男'  end,
                                                      CardState=case CardState when 1 then '挂失' when '2' then '注销' else '正常'  end,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker
                                            FROM MemberCard WHERE Name like '%'+@Item+'%' or  Mobilephone=@Item or Telephone=@Item or ID=@Item or IdentityCard=@Item";
        const string SQL_INSERT_MC = "INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES(@CardID,@IdentityCard,@Fraction,@ConsumptionID,@Consumption)";
        #endregion
        #region 插入会员消费记录
        /// <summary>
        /// Null strings are stored as empty strings. The fraction and consumption values go in as
        /// single-precision Real values.
        /// </summary>
        public int Insert(string cardID, string identfyCard, float fraction, string consumpID, float consumption)
        {
            SqlParameter spam1 = new SqlParameter("@CardID", SqlDbType.VarChar);
            spam1.Value = cardID ?? string.Empty;
            SqlParameter spam2 = new SqlParameter("@IdentityCard", SqlDbType.VarChar);
            spam2.Value = identfyCard ?? string.Empty;
            SqlParameter spam3 = new SqlParameter("@Fraction", SqlDbType.Real);
            spam3.Value = fraction;
            SqlParameter spam4 = new SqlParameter("@ConsumptionID", SqlDbType.VarChar);
            spam4.Value = consumpID ?? string.Empty;
            SqlParameter spam5 = new SqlParameter("@Consumption", SqlDbType.Real);
            spam5.Value = consumption;

            SqlParameter[] cmdParms = 
            {
                    spam1, spam2, spam3, spam4, spam5
            };

            return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT_MC, cmdParms);
        }
        #endregion
        #region 查询符合条件的会员
        public DataTable GetMember(string item)
        {
            SqlParameter spam1 = new SqlParameter("@Item", SqlDbType.VarChar);
            // A null item becomes empty, and Name like '%'+''+'%' then matches every non-null
            // name, so the whole member list comes back. Otherwise a row matches when its name
            // contains item, or when its phone, mobile, ID or identity card equals item exactly.
            spam1.Value = item ?? string.Empty;

            return CP_DB.ExecuteDataTable(SQL_FIND_MEMBER, new SqlParameter[] { spam1 });
        }
        #endregion


    }
}
