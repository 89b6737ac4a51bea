/*
 * Forwards template prescription work to one MoublePrescriptionDAL and adds a name check and a
 * table-to-object converter. Selects by name are made together with an isMdc flag. IsExist passes
 * that flag through to Select(name, isMdc), so whether a name counts as taken depends on both
 * values. The converter expects the full set of columns, including the two color indexes and
 * IsMdc.
 */
using System;
using System.Data;
using CalmeVik.ZALRIMEX.Model;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 模板处方的Bll
    /// </summary>
    public class MoublePrescriptionBLL
    {
        MoublePrescriptionDAL mpDal = new MoublePrescriptionDAL();
        /// <summary>
        /// 在表T_MoublePrescriptions中插入一个记录
        /// </summary>
        /// <param name="mblPre">一条记录（模板处方）</param>
        /// <returns></returns>
        public int Insert(MoublePrescription mblPre)
        {
           return mpDal.Insert(mblPre);
        }

        /// <summary>
        /// 在表T_MoublePrescriptions中更新一个记录
        /// </summary>
        /// <param name="mblPre">一条记录（模板处方）</param>
        /// <returns></returns>
        public int Update(MoublePrescription mblPre)
        {
            return mpDal.Update(mblPre);
        }

        /// <summary>
        /// 检索与IsMdc相符的记录
        /// </summary>
        /// <param name="isMdc">是否西药模板</param>
        /// <returns></returns>
        public DataTable Select(bool isMdc)
        {
            return mpDal.Select(isMdc);
        }


        /// <summary>
        /// 检索与Name相符的记录
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns></returns>
        public DataTable Select(string name,bool isMdc)
        {
            return mpDal.Select(name, isMdc);
        }

        /// <summary>
        /// 检索与Id相符的记录
        /// </summary>
        /// <param name="id">模板编号</param>
        /// <returns></returns>
        public DataTable Select(int id)
        {
            return mpDal.Select(id);
        }

        /// <summary>
        /// 删除与 id相符的记录
        /// </summary>
        /// <param name="id">模板编号</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return mpDal.Delete(id);
        }

        /// <summary>
        /// 判断模板名称是否已经存在
        /// </summary>
        /// <param name="name">方名称</param>
        /// <returns></returns>
        public bool IsExist(string name,bool isMdc)
        {
            // Any returned row means the name exists for this flag; zero rows means it does not.
            DataTable dt = Select(name,isMdc);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 把工作表转为模板处方对象
        /// </summary>
        /// <param name="tbl">工作表（DataTable）</param>
        /// <returns></returns>
        public MoublePrescription[] ToMoublePrescription(DataTable tbl)
        {
            // One object per row in row order; an empty table gives an empty array.
            MoublePrescription[] mblPre = new MoublePrescription[tbl.Rows.Count];
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                mblPre[i] = new MoublePrescription();
                mblPre[i].ID = Convert.ToInt32(tbl.Rows[i]["ID"]);
                mblPre[i].Name = tbl.Rows[i]["Name"].ToString();
                // Colors are read from the BackColorIndex and FontColorIndex columns, not
                // BackColor and FontColor, and stored as ints, so a cell value of 3 becomes 3.
                // DBNull here or in ID makes Convert.ToInt32 throw.
                mblPre[i].BackColor = Convert.ToInt32(tbl.Rows[i]["BackColorIndex"]);
                mblPre[i].FontColor = Convert.ToInt32(tbl.Rows[i]["FontColorIndex"]);
                // Convert.ToBoolean accepts a bool, a non-zero or zero integer (true or false), or
                // a string such as "True". A string like "1" throws FormatException, and DBNull
                // throws InvalidCastException.
                mblPre[i].IsMdc = Convert.ToBoolean(tbl.Rows[i]["IsMdc"]);
                mblPre[i].PrinterName = tbl.Rows[i]["PrinterName"].ToString();
                mblPre[i].ReportName = tbl.Rows[i]["ReportName"].ToString();

            }
            return mblPre;
        }
    }
}
