/*
 * Stores and reads prescription templates through MoublePrescriptionDAL. Lookups are filtered by
 * an isMdc flag, which is passed to SelectType and to the name-based Select. IsExist reuses
 * Select(name, isMdc), so the same name under a different isMdc value does not count as existing.
 * ToMoublePrescription maps rows to objects by column name, and the column names do not always
 * match the property names.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供母单的属性、数据构造和属性设置方法
    /// </summary>
    public class MoublePrescriptionBLL
    {

        #region
        ///<summary>
        ///初始化MoublePrescriptionDAL
        ///</summary>
        #endregion
        private MoublePrescriptionDAL mpDal = new MoublePrescriptionDAL();
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(MoublePrescription mblPre)
        {
            return mpDal.Insert(mblPre);
        }

        #region
        ///<summary>
        ///更新一条数据
        ///</summary>
        #endregion

        public int Update(MoublePrescription mblPre)
        {
            return mpDal.Update(mblPre);
        }

        #region
        ///<summary>
        ///通过唯一标识选择
        ///</summary>
        #endregion
        public DataTable SelectType(int isMdc)
        {
            // isMdc is forwarded unchanged. The values it accepts are left to the data object.
            return mpDal.SelectType(isMdc);
            
        }

        #region
        ///<summary>
        ///通过唯一标识选择
        ///</summary>
        #endregion
        public DataTable Select(string name,int isMdc)
        {
            // IsExist relies on this overload with the same two arguments.
            return mpDal.Select(name,isMdc);
            
        }
        #region
        ///<summary>
        ///通过唯一标识选择
        ///</summary>
        #endregion
        public DataTable Select(int id)
        {
            return mpDal.Select(id);

        }
        #region
        ///<summary>
        ///通过唯一标识删除一条数据
        ///</summary>
        #endregion
        public int Delete(int id)
        {
            return mpDal.Delete(id);
            
        }

        #region
        ///<summary>
        ///根据母单名得到母单是否存在
        ///</summary>
        #endregion
        public bool IsExist(string name,int isMdc)
        {
            // Returns true for one or more matching rows.
            DataTable tbl = Select(name,isMdc);
            if (tbl.Rows.Count > 0)
                return true;
            else
                return false;
        }

        #region
        ///<summary>
        ///把DataTable转换成MoublePrescription[]
        ///</summary>
        #endregion
        public MoublePrescription[] ToMoublePrescription(DataTable tbl)
        {
            // An empty table gives an empty array.
            MoublePrescription[] registeTable = new MoublePrescription[tbl.Rows.Count];
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                registeTable[i] = new MoublePrescription();
                // Integer columns throw InvalidCastException when DBNull, while string columns
                // become "".
                registeTable[i].ID = Convert.ToInt32(tbl.Rows[i]["ID"]);
                registeTable[i].Name = tbl.Rows[i]["Name"].ToString();
                // The color properties read the BackColorIndex and FontColorIndex columns, not
                // columns named BackColor or FontColor.
                registeTable[i].BackColor = Convert.ToInt32(tbl.Rows[i]["BackColorIndex"]);
                registeTable[i].FontColor = Convert.ToInt32(tbl.Rows[i]["FontColorIndex"]);
                // IsMdc goes through Int16 first, so a value outside -32768..32767 throws
                // OverflowException before it is widened to int.
                registeTable[i].IsMdc = (int)Convert.ToInt16(tbl.Rows[i]["IsMdc"]);
                registeTable[i].PrinterName = tbl.Rows[i]["PrinterName"].ToString();
                registeTable[i].ReportName = tbl.Rows[i]["ReportName"].ToString();
            }
            return registeTable;
        }


    }
}
