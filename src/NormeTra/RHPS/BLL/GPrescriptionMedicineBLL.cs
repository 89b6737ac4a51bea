/*
 * Routes prescription-medicine deletes, inserts and lookups to one of two data objects. Each
 * method checks Config.ConnectVer on every call: the exact value "多机版" selects the CP_ object, and
 * anything else selects the PS_ object. The arguments are passed through unchanged, and the data
 * object's result is returned as is.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供零售及处方药品的属性、数据构造和属性设置方法
    /// </summary>
    public class GPrescriptionMedicineBLL
    {
        /// <summary>
        /// Used by every method when ConnectVer is not exactly "多机版".
        /// </summary>
        private PS_PrescriptionMedicineDAL ps_PrescriptionMedicineDAL = new PS_PrescriptionMedicineDAL();
        /// <summary>
        /// Used by every method when ConnectVer equals "多机版".
        /// </summary>
        private CP_PrescriptionMedicineDAL cp_PrescriptionMedicineDAL = new CP_PrescriptionMedicineDAL();
        /// <summary>
        /// The parameterless overload gives the data object no filter. An id string selects the
        /// Delete(string) overload instead.
        /// </summary>
        public int Delete()
        {
            // Case-sensitive exact match. A null ConnectVer throws NullReferenceException here.
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionMedicineDAL.Delete();
            }
    
            return ps_PrescriptionMedicineDAL.Delete();
        }

        #region
        ///<summary>
        ///根据药单编号得到明细信息列表
        ///</summary>
        #endregion
        public DataTable GetPrescriptionMedicineByID(string prescriptionId)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
            }

            return ps_PrescriptionMedicineDAL.GetPrescriptionMedicineByID(prescriptionId);
        }

        #region
        ///<summary>
        ///通过药单编号删除
        ///</summary>
        #endregion
        public int Delete(string prescriptionId)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionMedicineDAL.Delete(prescriptionId);
            }

            return ps_PrescriptionMedicineDAL.Delete(prescriptionId);

        }
        #region
        ///<summary>
        ///插入一条数据
        ///</summary>
        #endregion
        public int Insert(Medicine prescriptionMedicine)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cp_PrescriptionMedicineDAL.Insert(prescriptionMedicine);
            }

            return ps_PrescriptionMedicineDAL.Insert(prescriptionMedicine);
        }
    }
}
