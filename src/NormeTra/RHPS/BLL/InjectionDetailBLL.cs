/*
 * Builds ClinicInjection objects from the injection-detail rows of one prescription and computes
 * rounded price totals for each. When Config.IsConnectBRIMETEC is set, each item also gets sell
 * data fetched through MdcRoomBLL. Items are added to the list in the order the DAL returns the
 * rows. Delete and Insert pass straight through to InjectionDetailDAL.
 */
using System;
using System.Collections.Generic;

using NormeTra.RHPS.DAL;
using System.Data;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;
namespace NormeTra.RHPS.BLL
{
    public class InjectionDetailBLL
    {
        private InjectionDetailDAL injectionDetailDAL = new InjectionDetailDAL();

        public int Delete(string prescriptionID)
        {
            return injectionDetailDAL.Delete(prescriptionID);
        }

        public List<ClinicInjection> GetInjectionDetail(string prescriptionID)
        {

            List<ClinicInjection> clinicInjection = new List<Model.ClinicInjection>();

            System.Data.DataTable dt = injectionDetailDAL.GetInjectionDetail(prescriptionID);

            foreach (System.Data.DataRow r in dt.Rows)
            {
                ClinicInjection clinicInject = new Model.ClinicInjection();
                clinicInject.Count = r["UseCount"].ToString();
                clinicInject.DisplayIndex = Convert.ToInt32( r["DisplayIndex"]);
                clinicInject.DrugName = r["Name"].ToString();
                clinicInject.GroupID = r["GroupID"].ToString();
                // GroupName is GroupID inserted into the 第{0}组 template; for example, GroupID 2
                // gives 第2组.
                clinicInject.GroupName = string.Format("第{0}组",r["GroupID"].ToString());
                clinicInject.Standards = r["Standards"].ToString();
                clinicInject.PrescriptionID = r["PrescriptionID"].ToString();
                clinicInject.Unit = r["Unit"].ToString();
                // Column names cross over here: the UseWay column fills Usage, and the UseWayItem
                // column fills UseWay.
                clinicInject.Usage = r["UseWay"].ToString();
                clinicInject.UseWay = r["UseWayItem"].ToString();//用法简称
                clinicInject.SkinTest = r["SkinTest"].ToString();
                clinicInject.UnitCode = r["UnitCode"].ToString();
                // The value is converted from its string form, so a DBNull cell becomes an empty
                // string. That makes Convert.ToSingle throw FormatException, which aborts the
                // whole list.
                clinicInject.OutPrice = Convert.ToSingle(r["Price"].ToString());
                clinicInject.InPrice = Convert.ToSingle(r["InPrice"].ToString());
                clinicInject.MedicalInsuranceID = r["MedicalInsuranceID"].ToString();
                // When the id contains "M", the sale total is also multiplied by SkinTest parsed
                // as an int, and MdcCostSum is left unset. For example, Count "2", OutPrice 3.5
                // and SkinTest "1" give 7, while SkinTest "0" gives 0.
                if (prescriptionID.IndexOf("M") >= 0)
                {
                    clinicInject.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(clinicInject.Count) * clinicInject.OutPrice * int.Parse(clinicInject.SkinTest)), 3));
                }
                else
                {
                    // Otherwise both totals are Count times a price, rounded to 3 decimals. For
                    // example, Count "2", InPrice 2.8 and OutPrice 3.5 give MdcCostSum 5.6 and
                    // MdcSum 7.
                    clinicInject.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(clinicInject.Count) * clinicInject.InPrice), 3));
                    clinicInject.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(clinicInject.Count) * clinicInject.OutPrice), 3));

                }
                // ID has to be assigned before the sell lookup below, which queries by it.
                clinicInject.ID = r["ID"].ToString();
                // This costs one extra query per row, through a new MdcRoomBLL each time, and only
                // the first sell row is used. When no sell row is found, InStorageDate and
                // TypeCode keep their defaults.
                if (Config.IsConnectBRIMETEC)
                {
                    MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
                    DataTable dtSell = mdcRoomBLL.GetSell(clinicInject.ID);
                    if (dtSell.Rows.Count > 0)
                    {
                        clinicInject.InStorageDate = Convert.ToDateTime(dtSell.Rows[0]["InStorageDate"].ToString());
                        clinicInject.TypeCode = dtSell.Rows[0]["TypeCode"].ToString();
                    }

                }

                clinicInjection.Add(clinicInject);
            }

            return clinicInjection;
        }

        /// <summary>
        /// 新增注射详细信息
        /// </summary>
        /// <param name="clinicInjection"></param>
        /// <returns></returns>
        public int Insert(ClinicInjection clinicInjection)
        {
            return injectionDetailDAL.Insert(clinicInjection);
        }

    }
}
