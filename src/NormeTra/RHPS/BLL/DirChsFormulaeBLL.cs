/*
 * Forwards formula-directory lookups, inserts, updates and deletes unchanged to one
 * DirChsFormulaeDAL, returning its tables and int results as they are.
 */
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using System.Data;
namespace NormeTra.RHPS.BLL
{
    public class DirChsFormulaeBLL
    {
        /// <summary>
        /// The field dirChsFormulaeBLL holds a DirChsFormulaeDAL, created once per BLL instance.
        /// </summary>
        DirChsFormulaeDAL dirChsFormulaeBLL = new DirChsFormulaeDAL();
        /// <summary>
        /// Both name and parentID are handed to the DAL, which decides how they filter.
        /// </summary>
        public DataTable GetDirChsFormulaeByName(string name,int parentID)
        {
            return dirChsFormulaeBLL.GetDirChsFormulaeByName(name, parentID);
        }

        public DataTable GetDirChsFormulaeByType(string type)
        {
            return dirChsFormulaeBLL.GetDirChsFormulaeByType(type);
        }

        public DataTable GetDirChsFormulaeByID(string id)
        {
            return dirChsFormulaeBLL.GetDirChsFormulaeByID(id);
        }
        public int Delete(int id)
        {
            return dirChsFormulaeBLL.Delete(id);
        }
        public int Update(DirChsFormulae dirChsFormulae)
        {
            return dirChsFormulaeBLL.Update(dirChsFormulae);
        }
        public int Insert(DirChsFormulae dirChsFormulae)
        {
            return dirChsFormulaeBLL.Insert(dirChsFormulae);
        }
    }
}
