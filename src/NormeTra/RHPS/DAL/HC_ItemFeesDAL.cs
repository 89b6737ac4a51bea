/*
 * Builds one retail fee listing by joining RetailFees with three sources and stacking the results
 * with UNION. The sources are service items in OutPatientsFees, western drugs in Retail and
 * Chinese drugs in RetailChs. Every branch yields the same columns. SumPay is price times count
 * times discount over 100, so a price of 20, a count of 3 and a discount of 90 give 54. Worker and
 * patient name come from ItemFees by FeesID, and the payment-way name comes from BaseInfo.
 */
using System;
using System.Data;
using NormeTra.RHPS.DBUtility;

namespace NormeTra.RHPS.DAL
{
    public class HC_ItemFeesDAL
    {

        /// <summary>
        /// The where text is inserted verbatim at all three {0} places after an existing WHERE. It
        /// must start with AND and name only columns valid in every branch.
        /// </summary>
        public DataTable GetRetailItemFees(string where)
        {
            // Branches are chosen by ItemID: IDs shorter than 14 characters join fee items by
            // Code, IDs starting with 'X' join Retail, and IDs starting with 'Z' join RetailChs.
            // UNION also merges rows that are fully identical, even within one branch.
            string sql = @"select FeesID as ID, ItemID as Code,
                            Name,Unit,RetailFees.Price*Count*Discount/100 as SumPay,
                            (select Name from BaseInfo where MdsType='C' and NodeType='JS'  and Code=PayWayCode)  as PayWay,
                            (select Worker from ItemFees where ID=FeesID) as Worker,
                            (select PatientName from ItemFees where ID=FeesID) as PatientName,
                            RetailFees.Price,Count,Discount,PayDate, MedicalInsuranceID from RetailFees,OutPatientsFees where len(ItemID)<14 and ItemID=Code {0}
                            UNION 
                            select FeesID as ID, Retail.BarCode as Code,
                            (select Name from MdcRoom Where BarCode=Retail.BarCode) as Name,
                            (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                            (Retail.OutPrice*Retail.Count*Retail.Discount/100) as SumPay,
                            (select Name from BaseInfo where MdsType='C' and NodeType='JS'  and Code=PayWayCode)  as PayWay,
                            (select Worker from ItemFees where ID=FeesID) as Worker,
                            (select PatientName from ItemFees where ID=FeesID) as PatientName,
                            Retail.OutPrice as Price,Retail.Count,Retail.Discount,PayDate,
                            (select MedicalInsuranceID  from MdcRoom Where BarCode=Retail.BarCode) as MedicalInsuranceID
                             from RetailFees,Retail where ItemID like 'X%' and ConsumptionID=ItemID  {0}
                            UNION 
                            select FeesID as ID, RetailChs.ChsMdcID as Code,
                            (select Name from MdcChsRoom Where ID=RetailChs.ChsMdcID) as Name,
                            (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                            (RetailChs.OutPrice*RetailChs.Count*RetailChs.Discount/100) as SumPay,
                            (select Name from BaseInfo where MdsType='C' and NodeType='JS'  and Code=PayWayCode)  as PayWay,
                            (select Worker from ItemFees where ID=FeesID) as Worker,
                            (select PatientName from ItemFees where ID=FeesID) as PatientName,
                            RetailChs.OutPrice as Price,RetailChs.Count,RetailChs.Discount,PayDate,
                            (select MedicalInsuranceID  from MdcChsRoom Where ID=RetailChs.ChsMdcID) as MedicalInsuranceID
                             from RetailFees,RetailChs where ItemID like 'Z%' and ConsumptionID=ItemID  {0}";

            // The formatted text is passed as the whole command, with no parameters.
            return CP_DB.ExecuteDataTable(string.Format(sql, where));
        }
    }
}
