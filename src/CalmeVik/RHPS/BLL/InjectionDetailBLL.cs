/*
 * Handles the injection details of a prescription. Delete removes details by prescription ID and
 * Insert stores one ClinicInjection that bundles a prescription with its details, both passing
 * straight to the DAL. GetInjectionDetail turns each row that the DAL returns into a
 * ClinicInjection.
 */
using System;
using System.Collections.Generic;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;
using System.Data;

namespace CalmeVik.RHPS.BLL
{
    public class InjectionDetailBLL
    {
        /// <summary>
        /// One DAL instance is created with the BLL and used by all three methods.
        /// </summary>
        InjectionDetailDAL injectionDetailDAL = new InjectionDetailDAL();
        /// <summary>
        /// 删除处方的针剂明细
        /// </summary>
        /// <param name="prescriptionID">处方单号</param>
        /// <returns></returns>
        public int Delete(string prescriptionID)
        {
            return injectionDetailDAL.Delete(prescriptionID);
        }
        /// <summary>
        /// 通过PrescriptionID获取信息
        /// </summary>
        /// <param name="prescriptionID"></param>
        /// <returns></returns>
        public List<ClinicInjection> GetInjectionDetail(string prescriptionID)
        {
            // If the DAL table has no rows, the method returns an empty list rather than null.
            List<ClinicInjection> injectionDetailList = new List<ClinicInjection>();
            DataTable dt = injectionDetailDAL.GetInjectionDetail(prescriptionID);
            foreach (DataRow row in dt.Rows)
            {
                ClinicInjection clinicInjection = new ClinicInjection();
                // Column and property names differ: UseCount maps to Count, Name to DrugName,
                // PrescriptionID to ID and UseWay to Usage, and every value except DisplayIndex is
                // kept as a string.
                clinicInjection.Count = row["UseCount"].ToString();   //用药数量
                // A DBNull DisplayIndex makes Convert.ToInt32 throw InvalidCastException, so this
                // column must hold a value.
                clinicInjection.DisplayIndex = Convert.ToInt32(row["DisplayIndex"]);
                clinicInjection.DrugName = row["Name"].ToString();      //药品名称
                clinicInjection.GroupID = row["GroupID"].ToString();      //组号
                // Builds the display label by inserting the GroupID text into a fixed template,
                // and GroupID itself is also kept on its own.
                clinicInjection.GroupName = string.Format("第{0}组", row["GroupID"].ToString());
                clinicInjection.Standards = row["Standards"].ToString();      //规格
                clinicInjection.ID = row["PrescriptionID"].ToString();       //处方单号
                clinicInjection.Unit = row["Unit"].ToString();         //单位
                clinicInjection.Usage = row["UseWay"].ToString();        //用药方式
                injectionDetailList.Add(clinicInjection);
            }
            return injectionDetailList;
        }
        /// <summary>
        /// 批量新增针剂：打包门诊处方信息及明细
        /// </summary>
        /// <param name="clinicInjection">打包办理处方的实体类</param>
        /// <returns></returns>
        public int Insert(ClinicInjection clinicInjection)
        {
            return injectionDetailDAL.Insert(clinicInjection);
        }

    }
}
