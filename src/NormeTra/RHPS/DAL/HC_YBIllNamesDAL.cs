/*
 * Searches DR_BZML for a substring of either the ZJM column or the BZMC column, returning BZMC as
 * Name and BZBM as Code with the shortest names first.
 */
using System.Data;
using System.Data.SqlClient;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// ClassName HC_YBIllNamesDAL.
    /// </summary>
    public class HC_YBIllNamesDAL
    {
        /// <summary>
        /// 取得病种根据助记码
        /// </summary>
        public DataTable GetIllNamesByZJM(string zjm)
        {
            // With zjm "ab" the pattern '%' + @ZJM + '%' becomes '%ab%' and matches ab anywhere; a
            // null input becomes '' and '%%' matches every non-null ZJM, while ordering by
            // len(BZMC) puts short names ahead of longer ones that contain them.
            string sql = "select BZMC as Name, BZBM as Code from DR_BZML where ZJM like '%' + @ZJM + '%' order by len(BZMC)";
            SqlParameter param1 = new SqlParameter("@ZJM", SqlDbType.NVarChar);
            param1.Value = zjm ?? string.Empty;
            return CP_DB.ExecuteDataTable(sql, new SqlParameter[] { param1 });
        }

        /// <summary>
        /// 取得病种根据病种名称
        /// </summary>
        public DataTable GetIllNamesByName(string name)
        {
            // Same substring pattern and ordering as the ZJM search, applied to BZMC itself, so an
            // exact name appears before longer names containing it.
            string sql = "select BZMC as Name, BZBM as Code from DR_BZML where BZMC like '%' + @Name + '%' order by len(BZMC)";
            SqlParameter param1 = new SqlParameter("@Name", SqlDbType.NVarChar);
            param1.Value = name ?? string.Empty;
            return CP_DB.ExecuteDataTable(sql, new SqlParameter[] { param1 });
        }
    }
}
