/*
 * Passes calls through to two BLL objects without changing arguments or results.
 * chsFormulaeDetailBLL covers prescription detail rows: clearing relation IDs, setting a relation
 * by name, and listing details with or without a drug link. mdcChsRoomBLL looks up drug factory
 * rows by name, by pinyin code or by key.
 */
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Model;
using System.Windows.Forms;
using System.Data;

namespace NormeTra.RHPS.Facade
{
    /// <summary>
    /// 医嘱与药品对照维护
    /// </summary>
    public class MdcFormulaeRelationFCD
    {
        /// <summary>
        /// 医嘱与药品对照维护业务逻辑
        /// </summary>
        private ChsFormulaeDetailBLL chsFormulaeDetailBLL = new ChsFormulaeDetailBLL();

        /// <summary>
        /// Serves all three factory lookups below: by name, by pinyin code and by key.
        /// </summary>
        private MdcChsRoomBLL mdcChsRoomBLL = new MdcChsRoomBLL();


        public int UpdateClearRelationID()
        {
            return chsFormulaeDetailBLL.UpdateClearRelationID();
        }


        public DataTable GetMdcChsRoomByName(string name)
        {
            return mdcChsRoomBLL.GetMdcChsRoomByName(name);


        }

        /// <summary>
        /// Arguments go on in the same order, relationID then name, and the BLL's int result is
        /// returned as is.
        /// </summary>
        public int Update(string relationID, string name)
        {
            return chsFormulaeDetailBLL.Update(relationID, name);
            
        }

        /// <summary>
        /// 获取没有药品关联的药方明细
        /// </summary>
        /// <returns>成功：返回药品信息,否则：返回NULL</returns>
        public DataTable GetFormulaeMdcNoRelation()
        {
            return chsFormulaeDetailBLL.GetFormulaeMdcNoRelation();
        }

        /// <summary>
        /// 获取药方明细
        /// </summary>
        /// <returns>成功：返回药品信息,否则：返回NULL</returns>
        public DataTable GetFormulaeMdcRelation()
        {
            return chsFormulaeDetailBLL.GetFormulaeMdcRelation();
        }

        /// <summary>
        /// 根据医片药品码取出药厂
        /// </summary>
        /// <param name="chsCode"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoomByChsCode(string chsCode)
        {
            return mdcChsRoomBLL.GetMdcChsRoomByChsCode(chsCode);

        }

        /// <summary>
        /// 根据主键取出药厂
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public DataTable GetMdcChsRoomByCode(string id)
        {
            // The id parameter is passed as the key to GetMdcChsRoomByCode.
            return mdcChsRoomBLL.GetMdcChsRoomByCode(id);

        }

    }
}
