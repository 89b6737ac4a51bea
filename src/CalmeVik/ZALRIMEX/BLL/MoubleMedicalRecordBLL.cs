/*
 * Wraps one MoubleMedicalRecordsDAL for template medical records and adds two helpers. IsExist
 * reuses Select(string) and counts the rows. ToMoubleMedicalRecord turns a query table into model
 * objects. A table from a Select overload can therefore be passed straight to the converter, as
 * long as it carries the five columns the converter reads.
 */
using System;
using System.Data;
using CalmeVik.ZALRIMEX.Model;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    /// <summary>
    /// 模板病历的Bll
    /// </summary>
    public class MoubleMedicalRecordBLL
    {
        MoubleMedicalRecordsDAL moubleMedicalRecordsDAL = new MoubleMedicalRecordsDAL();

        /// <summary>
        /// 插入一个模板病历
        /// </summary>
        /// <param name="mblPre">模板病历</param>
        /// <returns></returns>
        public int Insert(MoubleMedicalRecord mblPre)
        {
            return moubleMedicalRecordsDAL.Insert(mblPre);
        }

        /// <summary>
        /// 判断模板名称是否已经存在
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns></returns>
        public bool IsExist(string name)
        {
            // Goes through this class's own Select(string) rather than the DAL directly; any
            // match, one row or many, returns true.
            DataTable dt = Select(name);
            if (dt.Rows.Count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// 更新一个模板病历
        /// </summary>
        /// <param name="mblPre">模板病历</param>
        /// <returns></returns>
        public int Update(MoubleMedicalRecord mblPre)
        {
            return moubleMedicalRecordsDAL.Update(mblPre);
        }

        /// <summary>
        /// 把工作表转为模板病历对象
        /// </summary>
        /// <param name="tbl">工作表（DataTable）</param>
        /// <returns></returns>
        public MoubleMedicalRecord[] ToMoubleMedicalRecord(DataTable tbl)
        {
            // The output holds one object per row in the same order; an empty table gives an empty
            // array.
            MoubleMedicalRecord[] mblPre = new MoubleMedicalRecord[tbl.Rows.Count];
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                mblPre[i] = new MoubleMedicalRecord();
                // Every row must have ID, Name, Type, PrinterName and ReportName columns, or the
                // row indexer throws ArgumentException. A DBNull ID makes Convert.ToInt32 throw,
                // while DBNull in a text column becomes an empty string.
                mblPre[i].ID = Convert.ToInt32(tbl.Rows[i]["ID"]);
                mblPre[i].Name = tbl.Rows[i]["Name"].ToString();
                mblPre[i].Type = tbl.Rows[i]["Type"].ToString();
                mblPre[i].PrinterName = tbl.Rows[i]["PrinterName"].ToString();
                mblPre[i].ReportName = tbl.Rows[i]["ReportName"].ToString();
            }
            return mblPre;
        }

        /// <summary>
        /// 获取全部模板病历
        /// </summary>
        /// <returns></returns>
        public DataTable Select()
        {
            return moubleMedicalRecordsDAL.Select();
        }

        /// <summary>
        /// 检索与Name相符的记录
        /// </summary>
        /// <param name="name">模板名称</param>
        /// <returns></returns>
        public DataTable Select(string name)
        {
            return moubleMedicalRecordsDAL.Select(name);
        }

        /// <summary>
        /// 检索与Id相符的记录
        /// </summary>
        /// <param name="id">模板编号</param>
        /// <returns></returns>
        public DataTable Select(int id)
        {
            return moubleMedicalRecordsDAL.Select(id);
        }

        /// <summary>
        /// 删除与 id相符的记录
        /// </summary>
        /// <param name="id">模板编号</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            return moubleMedicalRecordsDAL.Delete(id);
        }
    }
}
