/*
 * Business-layer pass-through for direct formula records. Each public method forwards its
 * arguments unchanged to one DirChsFormulaeDAL instance created with the object, and returns that
 * call's result as is.
 */
namespace CalmeVik.RHPS.BLL
{
	using System.Data;
	using CalmeVik.RHPS.DAL;
	/// <summary>
	/// DirChsFormulaeBLL 的摘要说明。
	/// </summary>
    public class DirChsFormulaeBLL
    {
		/// <summary>
		/// Holds the data-access instance that all six methods call; one is created per business
		/// object and kept for its lifetime.
		/// </summary>
		private CalmeVik.RHPS.DAL.DirChsFormulaeDAL dirChsFormulaeBLL = new CalmeVik.RHPS.DAL.DirChsFormulaeDAL();

        public System.Data.DataTable GetDirChsFormulaeByName(string name,int parentID)
		{
			return dirChsFormulaeBLL.GetDirChsFormulaeByName(name,parentID);
		}
	public System.Data.DataTable GetDirChsFormulaeByType(string type)
		{
			return dirChsFormulaeBLL.GetDirChsFormulaeByType(type);
		}
		public System.Data.DataTable GetDirChsFormulaeByID(string id)
		{
			return dirChsFormulaeBLL.GetDirChsFormulaeByID(id);
		}
		public int Delete(int id)
		{
			return dirChsFormulaeBLL.Delete(id);
		}
		public int Update(CalmeVik.RHPS.Model.DirChsFormulae dirChsFormulae)
		{
			return dirChsFormulaeBLL.Update(dirChsFormulae);
		}
		public int Insert(CalmeVik.RHPS.Model.DirChsFormulae dirChsFormulae)
		{
			return dirChsFormulaeBLL.Insert(dirChsFormulae);
		}
	}
}
