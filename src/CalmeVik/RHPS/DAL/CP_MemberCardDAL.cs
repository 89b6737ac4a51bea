/*
 * Reads and writes member-card data through the CP_DB helper. GetMember searches the MemberCard
 * table with one free-text term and returns display-ready rows, and Insert adds one consumption
 * record to MemberConsumption. Both methods pass their input as SqlParameters against fixed SQL
 * text.
 */
using CalmeVik.RHPS.DBUtility;
using System.Data.SqlClient;
using System.Data;

namespace CalmeVik.RHPS.DAL
{
    public class CP_MemberCardDAL
    {
        private const string SQL_FIND_MEMBER = @"SELECT Birthday=case Birthday when '1753-01-01 00:00:00.000' then '' else cast( year(Birthday) as varchar (4) )+'-'+ cast( month(Birthday) as varchar (2))+ '-'+ cast( day(Birthday) as varchar (2))  end ,
                                                     LoginDate=case LoginDate when '1753-01-01 00:00:00.000' then '' else cast( year(LoginDate) as varchar (4) )+'-'+ cast( month(LoginDate) as varchar (2))+ '-'+ cast( day(LoginDate) as varchar (2))  end ,
                                                     StateChangeDate=case StateChangeDate when '1753-01-01 00:00:00.000' then '' else cast( year(StateChangeDate) as varchar (4) )+'-'+ cast( month(StateChangeDate) as varchar (2))+ '-'+ cast( day(StateChangeDate) as varchar (2))  end ,
                                                     Sex=case Sex when 0 then '女' else '男'  end,
                                                      CardState=case CardState when 1 then '挂失' when '2' then '注销' else '正常'  end,
                                                     ID,Name,IdentityCard,Telephone,Mobilephone,Address,IsEffective,Cash,Fraction,Discount,Remarks,Worker
                                            FROM MemberCard WHERE Name like '%' + @Item + '%' or  Mobilephone=@Item or Telephone=@Item or ID=@Item";
        private const string SQL_INSERT_MC = "INSERT INTO MemberConsumption(CardID,IdentityCard,Fraction,ConsumptionID,Consumption) VALUES(@CardID,@IdentityCard,@Fraction,@ConsumptionID,@Consumption)";
      
         /// <summary>
         /// Null strings are sent as empty strings, because ADO.NET treats a parameter whose value
         /// is null as not supplied. The method returns whatever CP_DB.ExecuteNonQuery returns.
         /// </summary>
         public int Insert(string cardID, string identfyCard, float fraction,string consumpID,float consumption)
         {
             SqlParameter[] parms = new SqlParameter[]
             {
                 new SqlParameter("@CardID", (object)cardID ?? string.Empty),
                 new SqlParameter("@IdentityCard", (object)identfyCard ?? string.Empty),
                 new SqlParameter("@Fraction", fraction),
                 new SqlParameter("@ConsumptionID", (object)consumpID ?? string.Empty),
                 new SqlParameter("@Consumption", consumption)
             };
             return CP_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT_MC, parms);
         }
        /// <summary>
        /// A null item becomes an empty string, so the LIKE pattern becomes '%%' and every row with
        /// a non-null Name matches.
        /// </summary>
        public DataTable GetMember(string item)
        {
            SqlParameter[] parms = new SqlParameter[]
            {
                new SqlParameter("@Item", (object)item ?? string.Empty)
            };
            return CP_DB.ExecuteDataTable(SQL_FIND_MEMBER, parms);
        }
    }
}
