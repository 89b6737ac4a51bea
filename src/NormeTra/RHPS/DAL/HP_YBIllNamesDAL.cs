/*
 * Searches the DR_BZML disease catalogue for rows whose ZJM code or BZMC name contains a fragment,
 * returning Name, Code, BZFL and JMBZFL. Both lookups send the same query to whichever database
 * YB_List_DB.IsYB_DB selects, so the table must exist in both.
 */
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class HP_YBIllNamesDAL
    {

        /// <summary>
        /// 按拼音首字母获取病种信息
        /// </summary>
        /// <param name="zjm"></param>
        /// <returns></returns>
        public DataTable GetIllNamesByZJM( string zjm)
        {
            // Ordering by the length of BZMC puts shorter names first, so a 2-character name
            // containing the fragment is listed before a 6-character one.
            string sqlTemp = "select BZMC as Name, BZBM as Code,BZFL,JMBZFL from DR_BZML where ZJM like ? order by len(BZMC)";
            // The fragment is wrapped in % for a contains match; a null zjm gives "%%", which
            // matches every non-null ZJM.
            OleDbParameter[] paramList = { new OleDbParameter("@ZJM", "%" + zjm + "%") };
            if(YB_List_DB.IsYB_DB)
            {
                return YB_List_DB.ExecuteDataTable(sqlTemp, paramList);
            }
            else
            {
                return PS_DB.ExecuteDataTable(sqlTemp, paramList);
            }
        }
        /// <summary>
        /// 按名称获取病种信息
        /// </summary>
        /// <param name="name">病种名称</param>
        /// <returns></returns>
        public DataTable GetIllNamesByName( string name)
        {
            string sqlTemp = "select BZMC as Name, BZBM as Code,BZFL,JMBZFL  from DR_BZML where BZMC like ? order by len(BZMC)";
            OleDbParameter[] paramList = { new OleDbParameter("@BZMC", "%" + name + "%") };
            if (YB_List_DB.IsYB_DB)
            {
                return YB_List_DB.ExecuteDataTable(sqlTemp, paramList);
            }
            else
            {
                return PS_DB.ExecuteDataTable(sqlTemp, paramList);
            }
        }
    }    
     
}
