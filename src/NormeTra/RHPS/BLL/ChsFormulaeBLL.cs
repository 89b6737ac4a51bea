/*
 * Passes queries and changes for ChsFormulae records straight through to one ChsFormulaeDAL and
 * adds no checks or conversions of its own. Lookups hand back the DAL's DataTable as it comes, and
 * writes return the DAL's integer result unchanged. Any meaning of that count, and any error
 * handling, therefore comes from the DAL.
 */
using NormeTra.RHPS.Model;
using NormeTra.RHPS.DAL;
using System.Data;

namespace NormeTra.RHPS.BLL {
    public class ChsFormulaeBLL {

        /// <summary>
        /// Created with the instance and reused by every method, so one ChsFormulaeBLL shares one
        /// DAL object across all its calls.
        /// </summary>
        private ChsFormulaeDAL chsFormulaeDAL = new ChsFormulaeDAL();

        /// <summary>
        /// 根据拼代码、名称查询
        /// </summary>
        /// <param name="function">习惯语</param>
        /// <returns></returns>
        public DataTable FindChsFormulae( string strID,string function)
        {
            return chsFormulaeDAL.FindChsFormulae( strID,function );
        }

        /// <summary>
        /// 根据名称查询
        /// </summary>
        /// <param name="parentID">分类ID</param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByName(int parentID, string name)
        {
            return chsFormulaeDAL.GetChsFormulaeByName(parentID, name);
        }

        /// <summary>
        /// 根据ID所属的分类
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public int Update( int id , int parentID)
        {
            // Takes a record id and a new parentID and forwards both. The two-int signature is
            // what separates it from the Update(ChsFormulae) overload further down.
            return chsFormulaeDAL.Update(id,parentID);
        }

        /// <summary>
        /// 返回系统所有的未分类
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsFormulae()
        {
            return chsFormulaeDAL.GetChsFormulae();
        }

        /// <summary>
        /// 根据ID返回CHS
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByID(int ID)
        {
            return chsFormulaeDAL.GetChsFormulaeByID(ID);
        }

        /// <summary>
        /// 根据父ID返回CHS
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByParentID( int parentID )
        {
            return chsFormulaeDAL.GetChsFormulaeByParentID( parentID );
        }

        public DataTable GetChsFormulaeByChsCode(string chsCode)
        {
            return chsFormulaeDAL.GetChsFormulaeByChsCode(chsCode);
        }

        /// <summary>
        /// 按ID删除中药方剂
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(string  Id)
        {
            // The overload is picked at compile time by argument type: a string Id lands here,
            // while an int goes to Delete(int parentId). So Delete("5") and Delete(5) reach
            // different DAL methods.
            return chsFormulaeDAL.Delete( Id );
        }

        public int Delete(int parentId)
        {
            return chsFormulaeDAL.Delete(parentId);
        }

        /// <summary>
        /// 修改中药方剂
        /// </summary>
        /// <param name="dirChsFormulae"></param>
        /// <returns></returns>
        public int Update(ChsFormulae dirChsFormulae)
        {
            return chsFormulaeDAL.Update(dirChsFormulae);
        }

        /// <summary>
        /// 新增中药方剂
        /// </summary>
        /// <param name="dirChsFormulae"></param>
        /// <returns></returns>
        public int Insert(ChsFormulae dirChsFormulae)
        {
            return chsFormulaeDAL.Insert(dirChsFormulae);
        }
    }
}
