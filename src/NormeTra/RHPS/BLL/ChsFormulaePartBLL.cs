using NormeTra.RHPS.Model;
using NormeTra.RHPS.DAL;
using System.Data;

namespace NormeTra.RHPS.BLL 
{
    public class ChsFormulaePartBLL
    {

        private ChsFormulaePartDAL chsFormulaePartDAL = new ChsFormulaePartDAL();

   
        /// <summary>
        /// 根据ID、方剂ID、习惯语，更新方剂
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="chsFormulaeID">方剂Id</param>
        /// <param name="function">习惯语</param>
        /// <returns></returns>
        public int Update(int id, int chsFormulaeID, string function)
        {
            return chsFormulaePartDAL.Update(id, chsFormulaeID, function);
        }

        /// <summary>
        /// 新增方剂
        /// </summary>
        /// <param name="chsFormulaeID">外键</param>
        /// <param name="function">方剂习惯语</param>
        /// <returns></returns>
        public int Insert(int chsFormulaeID, string function)
        {
            return chsFormulaePartDAL.Insert(chsFormulaeID, function);
        }

        /// <summary>
        /// 删除中药方剂
        /// </summary>
        /// <param name="id">方剂ID</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            ChsFormulaePartDetailBLL chsFormulaePartDetailBLL = new ChsFormulaePartDetailBLL();
            chsFormulaePartDetailBLL.Delete(id);
            return chsFormulaePartDAL.Delete(id);
        }

        /// <summary>
        /// 根据中药方剂ID返回方剂列表
        /// </summary>
        /// <param name="chsFormulaeID">方剂ID</param>
        /// <returns></returns>
        public DataTable GetChsFormulaePartList(int chsFormulaeID)
        {
            return chsFormulaePartDAL.GetChsFormulaePartList(chsFormulaeID);
        }

        /// <summary>
        /// 根据ID返回方剂
        /// </summary>
        /// <param name="id">方剂ID</param>
        /// <returns></returns>
        public DataTable GetChsFormulaePart(int id)
        {
            return chsFormulaePartDAL.GetChsFormulaePart(id);
        }
    

    }
}
