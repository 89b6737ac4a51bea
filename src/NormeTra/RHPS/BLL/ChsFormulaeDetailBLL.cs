/*
 * Passes formula-detail operations straight through to one ChsFormulaeDetailDAL. It adds only two
 * fixed WHERE filters, which split medicine rows by whether RelationID is set.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class ChsFormulaeDetailBLL
    {
        /// <summary>
        /// Each BLL instance creates its own DAL, so separate instances share no state here.
        /// </summary>
        ChsFormulaeDetailDAL chsFormulaeDetailDAL = new ChsFormulaeDetailDAL();

        public int UpdateClearRelationID()
        {
            return chsFormulaeDetailDAL.UpdateClearRelationID();
        }
        public int Update(string relationID,string name)
        {
            return chsFormulaeDetailDAL.Update(relationID, name);
        }
         
        /// <summary>
        /// 取为关联药品
        /// </summary>
        /// <returns></returns>
        public DataTable GetFormulaeMdcNoRelation()
        {
            // Both NULL and empty-string RelationID count as unlinked. This filter is the exact
            // complement of the one in GetFormulaeMdcRelation, so between them the two queries
            // cover every row GetFormulaeMdc can return.
            string where = "  where RelationID is null or RelationID=''";
            return chsFormulaeDetailDAL.GetFormulaeMdc(where);
        }

        public DataTable GetFormulaeMdcRelation()
        {
            string where = "  where RelationID is not null  and RelationID<>''";
            return chsFormulaeDetailDAL.GetFormulaeMdc(where);
        }
        public int Insert(ChsFormulaeDetail dirChsFormulae)
        {
            return chsFormulaeDetailDAL.Insert(dirChsFormulae);
        }
        public DataTable GetChsFormulaeDetailByFormulaeID(int FormulaeID)
        {
            return chsFormulaeDetailDAL.GetChsFormulaeDetailByFormulaeID( FormulaeID);
        }
        public int Delete(int parentId)
        {
            return chsFormulaeDetailDAL.Delete(parentId);
        }
    }
}
