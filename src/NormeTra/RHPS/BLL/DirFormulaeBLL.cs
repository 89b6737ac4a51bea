/*
 * Forwards directory operations to a DirFormulaeDAL. Its Insert and Update take the DirChsFormulae
 * model, so both directory classes pass the same entity type.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class DirFormulaeBLL
    {
        /// <summary>
        /// Each instance owns its own DirFormulaeDAL, held in the field dirFormulaeBLL.
        /// </summary>
        DirFormulaeDAL dirFormulaeBLL = new DirFormulaeDAL();
        public DataTable GetDirFormulaeByName(string name, int parentID)
        {
            return dirFormulaeBLL.GetDirFormulaeByName(name, parentID);
        }

        public DataTable GetDirFormulaeByType(string type)
        {
            return dirFormulaeBLL.GetDirFormulaeByType(type);
        }

        public DataTable GetDirFormulaeByID(string id)
        {
            return dirFormulaeBLL.GetDirFormulaeByID(id);
        }
        public int Delete(int id)
        {
            return dirFormulaeBLL.Delete(id);
        }
        /// <summary>
        /// The argument is a DirChsFormulae object, passed as is to DirFormulaeDAL.Update.
        /// </summary>
        public int Update(DirChsFormulae dirChsFormulae)
        {
            return dirFormulaeBLL.Update(dirChsFormulae);
        }
        public int Insert(DirChsFormulae dirChsFormulae)
        {
            return dirFormulaeBLL.Insert(dirChsFormulae);
        }
    }
}
