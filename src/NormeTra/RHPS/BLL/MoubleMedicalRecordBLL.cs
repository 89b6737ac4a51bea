/*
 * Stores and reads medical-record templates through MoubleMedicalRecordsDAL. IsExist checks for a
 * name by counting the rows that Select(name) returns. ToMoubleMedicalRecord turns a DataTable
 * into an array of MoubleMedicalRecord. The table must have ID, Name, Type, PrinterName and
 * ReportName columns, or the mapping throws ArgumentException.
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
    public class MoubleMedicalRecordBLL
    {

        #region
        ///<summary>
        ///初始化MoubleMedicalRecordsDAL
        ///</summary>
        #endregion
        private MoubleMedicalRecordsDAL moubleMedicalRecordsDAL = new MoubleMedicalRecordsDAL();
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(MoubleMedicalRecord mblPre)
        {
            return moubleMedicalRecordsDAL.Insert(mblPre);
        }

        #region
        ///<summary>
        ///根据母模版名得到母模版是否存在
        ///</summary>
        #endregion
        public bool IsExist(string name)
        {
            // Any matching row counts, so a name that appears twice still returns true.
            DataTable tbl = Select(name);
            if (tbl.Rows.Count > 0)
                return true;
            else
                return false;
        }
        #region
        ///<summary>
        ///更新一条数据
        ///</summary>
        #endregion

        public int Update(MoubleMedicalRecord mblPre)
        {
            return moubleMedicalRecordsDAL.Update(mblPre);
        }

        #region
        ///<summary>
        ///把DataTable转换成MoubleMedicalRecord[]
        ///</summary>
        #endregion
        public MoubleMedicalRecord[] ToMoubleMedicalRecord(DataTable tbl)
        {
            // The array is sized to the row count, so an empty table gives an empty array rather
            // than null.
            MoubleMedicalRecord[] registeTable = new MoubleMedicalRecord[tbl.Rows.Count];
            for (int i = 0; i < tbl.Rows.Count; i++)
            {
                registeTable[i] = new MoubleMedicalRecord();
                // Convert.ToInt32 throws InvalidCastException if ID is DBNull.
                registeTable[i].ID = Convert.ToInt32(tbl.Rows[i]["ID"]);
                // Here ToString turns DBNull into an empty string, so the string fields never
                // throw on nulls.
                registeTable[i].Name = tbl.Rows[i]["Name"].ToString();
                registeTable[i].Type = tbl.Rows[i]["Type"].ToString();
                registeTable[i].PrinterName = tbl.Rows[i]["PrinterName"].ToString();
                registeTable[i].ReportName = tbl.Rows[i]["ReportName"].ToString();
            }
            return registeTable;
        }

        #region
        ///<summary>
        ///通过唯一标识选择
        ///</summary>
        #endregion
        public DataTable Select()
        {
            return moubleMedicalRecordsDAL.Select();

        }

        #region
        ///<summary>
        ///通过唯一标识选择
        ///</summary>
        #endregion
        public DataTable Select(string name)
        {
            // IsExist depends on this overload, so changing how names are matched here also
            // changes duplicate checks.
            return moubleMedicalRecordsDAL.Select(name);

        }
        #region
        ///<summary>
        ///通过唯一标识选择
        ///</summary>
        #endregion
        public DataTable Select(int id)
        {
            return moubleMedicalRecordsDAL.Select(id);

        }
        #region
        ///<summary>
        ///通过唯一标识删除一条数据
        ///</summary>
        #endregion
        public int Delete(int id)
        {
            // The int id overload. There are no name-based or parameterless deletes.
            return moubleMedicalRecordsDAL.Delete(id);

        }
    }
}
