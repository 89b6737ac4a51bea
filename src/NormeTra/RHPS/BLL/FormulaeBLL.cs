/*
 * Thin layer over FormulaeDAL for formula records. It covers insert, update by model, update by id
 * and parentID, delete, fetch by id or all, and text search, each passed through unchanged.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class FormulaeBLL
    {
        FormulaeDAL formulaeDAL = new FormulaeDAL();
        public int Insert(Formulae formulae)
        {
            return formulaeDAL.Insert(formulae);
        }
        public int Update(Formulae formulae)
        {
            return formulaeDAL.Update(formulae);
        }

        /// <summary>
        /// This overload sends only id and parentID, while Update(Formulae) sends the whole model.
        /// </summary>
        public int Update(int id, int parentID)
        {
            return formulaeDAL.Update(id, parentID);
        }
        public int Delete(string Id)
        {
            return formulaeDAL.Delete(Id);
        }

        public DataTable GetFormulae(int id)
        {
            return formulaeDAL.GetFormulae(id);

        }
        public DataTable GetFormulae()
        {
            return formulaeDAL.GetFormulae();

        }

        public DataTable FindFormulae(string content)
        {
            return formulaeDAL.FindFormulae(content);
        }
    }
}
