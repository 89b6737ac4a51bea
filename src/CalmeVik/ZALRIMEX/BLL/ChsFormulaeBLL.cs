using  CalmeVik.ZALRIMEX.DAL;
using  CalmeVik.ZALRIMEX.Model;
using  System.Data;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 协定处方业务类
    /// </summary>
    public class ChsFormulaeBLL
    {
        ChsFormulaeDAL chsFormulaeDAL = new ChsFormulaeDAL();

        public DataTable FindChsFormulae(string strID, string function)
        {
            return chsFormulaeDAL.FindChsFormulae(strID, function);
        }
        /// <summary>
        /// 根据父ID和名称查找协定处方
        /// </summary>
        /// <param name="parentID">父级ID</param>
        /// <param name="name">名称</param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByName(int parentID,string name)
        {
            return chsFormulaeDAL.GetChsFormulaeByName(parentID,name);
        }
        /// <summary>
        /// 根据协定处方ID修改其父级ID
        /// </summary>
        /// <param name="id">协定处方ID</param>
        /// <param name="parentID">父级ID</param>
        /// <returns></returns>
        public int Update(int id, int parentID)
        {
            return chsFormulaeDAL.Update(id, parentID);
        }

        /// <summary>
        /// 获取全部协定处方
        /// </summary>
        /// <returns></returns>
        public DataTable GetChsFormulae()
        {
            return chsFormulaeDAL.GetChsFormulae();
        }

        /// <summary>
        /// 根据ID查找
        /// </summary>
        /// <param name="ID">协定处方ID</param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByID(int ID)
        {
            return chsFormulaeDAL.GetChsFormulaeByID(ID);
        }
        /// <summary>
        /// 根据父ID查找协定处方
        /// </summary>
        /// <param name="parentID">父级ID</param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByParentID(int parentID)
        {
            return chsFormulaeDAL.GetChsFormulaeByParentID(parentID);
        }

        /// <summary>
        /// 根据中药财务代吗查找方
        /// </summary>
        /// <param name="chsCode">财务代码</param>
        /// <returns></returns>
        public DataTable GetChsFormulaeByChsCode(string chsCode)
        {
            return chsFormulaeDAL.GetChsFormulaeByChsCode(chsCode);
        }

        /// <summary>
        /// 根据协定处方Id删除协定处方
        /// </summary>
        /// <param name="Id">方Id</param>
        public int Delete(string Id)
        {
            return chsFormulaeDAL.Delete(Id);
        }

        /// <summary>
        /// 根据协定处方FID删除协定处方
        /// </summary>
        /// <param name="parentId">父ID</param>
       public int Delete(int parentId)
       {
           return chsFormulaeDAL.Delete(parentId);
       }


        /// <summary>
        /// 修改协定处方信息
        /// </summary>
        /// <param name="dirChsFormulae">目录信息</param>
        /// <returns></returns>
        public  int Update(ChsFormulae dirChsFormulae)
        {
            return chsFormulaeDAL.Update(dirChsFormulae);
        }

        /// <summary>
        /// 录入协定处方信息
        /// </summary>
        /// <param name="dirChsFormulae">目录信息</param>
        /// <returns></returns>
        public  int Insert(ChsFormulae dirChsFormulae)
        {
            return chsFormulaeDAL.Insert(dirChsFormulae);
        }
    }
}
