/*
 * Maintains the FeesItemRelation rows that link a fee code to item codes under an integer type,
 * through CP_DB with SqlClient parameters. Insert adds one link. Delete clears every link for a
 * fee code and type. GetFeesItemRelation reads that same set back, so replacing a fee's links
 * means one Delete followed by one Insert per item.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;
namespace NormeTra.RHPS.DAL
{
    public class HC_FeesItemRelationDAL
    {
        public int Insert(string feesCode,string idCode,int type)
        {
            string strInsert = @"INSERT INTO [FeesItemRelation]
           ([FeesCode],[IDCode],[Type]) VALUES (@FeesCode  ,@IDCode,@Type)";
            // A null code is stored as an empty string rather than NULL, so the Delete and lookup
            // below, which map null the same way, still match it.
            SqlParameter feesCodeParam = new SqlParameter("@FeesCode", SqlDbType.VarChar); feesCodeParam.Value = feesCode ?? string.Empty;
            SqlParameter idCodeParam = new SqlParameter("@IDCode", SqlDbType.VarChar); idCodeParam.Value = idCode ?? string.Empty;
            SqlParameter typeParam = new SqlParameter("@Type", SqlDbType.Int); typeParam.Value = type;
            SqlParameter[] sqlParams = { feesCodeParam, idCodeParam, typeParam };
            return CP_DB.ExecuteNonQuery(CommandType.Text, strInsert, sqlParams);
        }

        public int Delete(string feesCode,int type)
        {
            // Removes every row with this fee code and type, not just one; rows of other types for
            // the same code stay.
            string strDel = @"delete from [FeesItemRelation] where FeesCode=@FeesCode and Type=@Type";
            SqlParameter feesCodeParam = new SqlParameter("@FeesCode", SqlDbType.VarChar); feesCodeParam.Value = feesCode ?? string.Empty;
            SqlParameter typeParam = new SqlParameter("@Type", SqlDbType.Int); typeParam.Value = type;
            SqlParameter[] sqlParams = { feesCodeParam, typeParam };
            return CP_DB.ExecuteNonQuery(CommandType.Text, strDel, sqlParams);
        }

        public DataTable GetFeesItemRelation(string feesCode,int type)
        {
            string strGet = @"select * from [FeesItemRelation] where FeesCode=@FeesCode and Type=@Type";
            SqlParameter feesCodeParam = new SqlParameter("@FeesCode", SqlDbType.VarChar); feesCodeParam.Value = feesCode ?? string.Empty;
            SqlParameter typeParam = new SqlParameter("@Type", SqlDbType.Int); typeParam.Value = type;
            SqlParameter[] sqlParams = { feesCodeParam, typeParam };
            return CP_DB.ExecuteDataTable(strGet, sqlParams);
        }
    }
}
