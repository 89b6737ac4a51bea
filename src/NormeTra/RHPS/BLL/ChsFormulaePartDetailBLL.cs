/*
 * Passes part-detail rows for a prescription through ChsFormulaePartDetailDAL. It also formats
 * those rows into one display string that separates added parts (IsCut=0) from removed parts
 * (IsCut=1). Rows whose IsCut is neither 0 nor 1 appear in neither group.
 */
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 中药处方部位BLL
    /// </summary>
    public class ChsFormulaePartDetailBLL
    {
        #region
        ///<summary>
        ///初始化ChsFormulaePartDetailDAL
        ///</summary>
        #endregion
        private ChsFormulaePartDetailDAL chsFormulaePartDetailDAL = new ChsFormulaePartDetailDAL();
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion

        public int Insert(ChsFormulaePartDetail chsFormulaePartDetail)
        {
            return chsFormulaePartDetailDAL.Insert(chsFormulaePartDetail);
        }

        #region
        ///<summary>
        ///通过中药处方部位的ID删除
        ///</summary>
        #endregion

        public int Delete(int formulaePartID)
        {
            return chsFormulaePartDetailDAL.Delete(formulaePartID);
        }

        #region
        ///<summary>
        ///得到中药处方部位列表
        ///</summary>
        #endregion

        public DataTable GetChsFormulaePartList(int formulaePartID, bool isSortByCut = false)
        {
            // isSortByCut defaults to false. GetChsFormulaePartListString relies on that default
            // and does its own ordering by ID.
            return chsFormulaePartDetailDAL.GetChsFormulaePartList(formulaePartID, isSortByCut);
        }

        #region
        ///<summary>
        ///得到中药处方部位列表字符串,eg:+[肝,肺] -[肾]
        ///</summary>
        #endregion
        public string GetChsFormulaePartListString(int id)
        {
            DataTable dt = GetChsFormulaePartList(id);
            // DataTable.Select filters on IsCut=0 and orders by ID, so names appear in ID order.
            DataRow[] result = dt.Select("IsCut=0", "ID");
            string Increased = "";
            foreach (DataRow r in result)
            {
                // The first name opens "+[" and later names are joined with commas. The bracket is
                // left open and closed further down.
                if (!string.IsNullOrEmpty(Increased))
                    Increased = Increased + "," + r["Name"].ToString();
                else
                    Increased = "+[" + r["Name"].ToString();
            }
            DataRow[] resultCut = dt.Select("IsCut=1", "ID");
            string Cut = "";
            foreach (DataRow r in resultCut)
            {
                if (!string.IsNullOrEmpty(Cut))
                    Cut = Cut + "," + r["Name"].ToString();
                else
                    Cut = "-[" + r["Name"].ToString();
            }
            // Joins the two groups as "+[肝,肺] -[肾". The cut group's closing bracket is added on
            // the return line.
            string result1 = Increased + "] " + Cut;
            // When one group is empty, the "] " joiner is dropped. Only added gives "+[肝" and only
            // cut gives "-[肾".
            if(string.IsNullOrEmpty(Increased))
            {
                result1 = Cut;
            }
            else if(string.IsNullOrEmpty(Cut))
            {
                result1 = Increased;
            }
            // Closes the last open bracket, giving "+[肝,肺] -[肾]". With no rows in either group,
            // result1 is empty and "" is returned.
            return string.IsNullOrEmpty(result1)?"":result1 + "]";
        }
    }
}
