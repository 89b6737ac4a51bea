/*
 * Passes agreed-prescription detail operations through to one ChsFormulaeDetailDAL instance. Its
 * only own logic is the filter text for the two medicine-list queries. Every method returns the
 * DAL's result unchanged. The two Get methods share one DAL query and differ only in the WHERE
 * clause handed to it, so RelationID decides which list a row falls into.
 */
using  CalmeVik.ZALRIMEX.DAL;
using  CalmeVik.ZALRIMEX.Model;
using  System.Data;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 协定处方详细业务类
    /// </summary>
    public class ChsFormulaeDetailBLL
    {
        /// <summary>
        /// Created with each instance of this class and used by every method; the class stores
        /// nothing else.
        /// </summary>
        ChsFormulaeDetailDAL chsFormulaeDetailDAL = new ChsFormulaeDetailDAL();

        /// <summary>
        /// 全部药品都没分类
        /// </summary>
        /// <returns></returns>
        public int UpdateClearRelationID()
        {
            return chsFormulaeDetailDAL.UpdateClearRelationID();
        }


        /// <summary>
        /// 根据RelationID更新数据
        /// </summary>
        /// <param name="relationID">分类ID</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public int Update(string relationID, string name)
        {
            return chsFormulaeDetailDAL.Update(relationID, name);
        }

        /// <summary>
        /// 获取所有未维护的西药
        /// </summary>
        /// <returns></returns>
        public DataTable GetFormulaeMdcNoRelation()
        {
            // A row counts as unclassified when RelationID is either NULL or an empty string. Both
            // tests are needed because the maintained list below also treats '' as unset.
            string sqlWhere = "  where RelationID is null or RelationID=''";
            return chsFormulaeDetailDAL.GetFormulaeMdc(sqlWhere);
        }

        /// <summary>
        /// 获取所有维护的西药
        /// </summary>
        /// <returns></returns>
        public DataTable GetFormulaeMdcRelation()
        {
            // Exact complement of the clause above under SQL null rules: a NULL or '' RelationID
            // matches only there, and any other value matches only here, so each row lands in
            // exactly one list.
            string sqlWhere = "  where RelationID is not null  and RelationID<>''";
            return chsFormulaeDetailDAL.GetFormulaeMdc(sqlWhere);
        }


        /// <summary>
        /// 录入协定处方详细目录信息
        /// </summary>
        /// <param name="dirChsFormulae">目录信息</param>
        /// <returns></returns>
        public  int Insert(ChsFormulaeDetail dirChsFormulae)
        {
            return chsFormulaeDetailDAL.Insert(dirChsFormulae);
        }

        /// <summary>
        /// 通过FUD获取子通方详细
        /// </summary>
        /// <param name="FormulaeID">方ID</param>
        /// <returns></returns>
        public DataTable GetChsFormulaeDetailByFormulaeID(int FormulaeID)
        {
            return chsFormulaeDetailDAL.GetChsFormulaeDetailByFormulaeID(FormulaeID);
        }

        /// <summary>
        /// 根据协定处方FID删除协定处方
        /// </summary>
        /// <param name="parentId">父ID</param>
       public int Delete(int parentId)
       {
           return chsFormulaeDetailDAL.Delete(parentId);
       }
    }
}
