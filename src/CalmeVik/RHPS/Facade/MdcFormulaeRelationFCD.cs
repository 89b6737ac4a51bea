/*
 * Serves the setup of relations between formulas and medicines by forwarding every call unchanged
 * to one of two BLL objects and returning its result as is. Reads and writes of formula details go
 * to ChsFormulaeDetailBLL, and lookups of the Chinese medicine stock go to MdcChsRoomBLL. The
 * class holds no state beyond these two instances and adds no checks or call order of its own.
 */
using System;
using System.Data;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.Common;
namespace CalmeVik.RHPS.Facade
{
    /// <summary>
    /// 方剂与药品关系设置的业务处理。
    /// </summary>
    public class MdcFormulaeRelationFCD
    {
        /// <summary>
        /// Created once per facade object; shared by the clear, update and the two relation-listing
        /// methods.
        /// </summary>
        ChsFormulaeDetailBLL chsFormulaeDetailBLL = new ChsFormulaeDetailBLL();
        /// <summary>
        /// 清除设置关系的记录。
        /// </summary>
        /// <returns></returns>
        public int UpdateClearRelationID()
        {
            return chsFormulaeDetailBLL.UpdateClearRelationID();
        }
        /// <summary>
        /// 按照名字查询中药库存，查询信息用于方剂与药品的关系设置
        /// </summary>
        /// <param name="name">需要查询的名字。</param>
        /// <returns>查询结果。</returns>
        public DataTable GetMdcChsRoomByName(String name)
        {
            return mdcChsRoomBLL.GetMdcChsRoomByName(name);
        }
        /// <summary>
        /// 更新 «ChsFormulaeDetail».«RelationID»。
        /// </summary>
        /// <param name="relationID">要设置的关系ID。</param>
        /// <param name="name">方剂明细的名称。</param>
        /// <returns>执行更新后受影响的行数（不确定服务器返回）。</returns>
        public int Update(String relationID, string name)
        {
            // The relation ID is passed first and the detail name second, the same order the BLL
            // method takes.
            return chsFormulaeDetailBLL.Update(relationID,name);
        }

        /// <summary>
        /// 获取没有设置过中药关系的方剂记录。
        /// </summary>
        /// <returns>没有设置过中药关系的方剂记录。</returns>
        public DataTable GetFormulaeMdcNoRelation()
        {
            return chsFormulaeDetailBLL.GetFormulaeMdcNoRelation();
        }
        /// <summary>
        /// 获取中药设置关系数据。
        /// </summary>
        /// <returns>中药设置关系数据。</returns>
        public DataTable GetFormulaeMdcRelation()
        {
            return chsFormulaeDetailBLL.GetFormulaeMdcRelation();
        }
        /// <summary>
        /// 按条件查询中药的库存数据，以便设置方剂明细的关系。
        /// </summary>
        /// <param name="chsCode">查询条件。</param>
        /// <returns>中药数据</returns>
        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            return mdcChsRoomBLL.GetMdcChsRoomByChsCode(chsCode);
        }
        /// <summary>
        /// 按照中药库存ID查询中药信息。
        /// </summary>
        /// <param name="id">需要查询的中药ID。</param>
        /// <returns>中药信息。</returns>
        public DataTable GetMdcChsRoomByCode(string id)
        {
            // Looks up by stock ID, unlike GetMdcChsRoomByChsCode, which filters by the code
            // condition.
            return mdcChsRoomBLL.GetMdcChsRoomByCode(id);
        }
        /// <summary>
        /// Declared after the methods, but as a field initializer it is set before any method runs,
        /// so the three stock lookups never find it null.
        /// </summary>
        MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();
    }
}
