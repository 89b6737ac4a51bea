/*
 * Records and queries payments in the ItemFees table of the single-machine database through PS_DB.
 * Insert writes one payment row keyed by a caller-built ID, and GetMaxID finds the highest
 * existing ID under a prefix so the caller can derive the next one. ReturnItemFees lowers the paid
 * amount on refunds. GetItemFeesPaySum and GetRetailItemFees report totals and per-item details
 * from caller-supplied filter text, and the two delete methods purge history.
 */
using System;
using System.Data;
using System.Data.OleDb;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS.DAL
{
    /// <summary>
    /// 项目收费（单机版）
    /// </summary>
    public class PS_ItemFeesDAL
    {
        private const string SQL_INSERT = @"INSERT INTO ItemFees(ID,PatientID,PatientName,Pay,PayDate,PayWay,Worker)
                                                                VALUES(@ID,@PatientID,@PatientName,@Pay,@PayDate,@PayWay,@Worker)";
        // 退费：减去处方所在收费单的金额
        private const string SQL_UPDATE_RETURN = "update ItemFees set Pay=Pay-@Pay where ID in (select FeesID from RetailFees where ItemID=@ItemID)";
        /// <summary>
        /// The {0} slot receives the caller's condition verbatim; the result is one row whose
        /// PaySum is null when no row matches.
        /// </summary>
        private const string SQL_SELECT_PAYSUM = "select sum(Pay) as PaySum from ItemFees where {0}";
        private const string SQL_DELETE_DATE = "delete  from ItemFees where PayDate<@PayDate";
        private const string SQL_DELETE = "delete  from ItemFees";
        /// <summary>
        /// With the trailing % added by GetMaxID, this becomes a prefix search. IDs compare as
        /// text, so the maximum is lexicographic, which equals numeric order only while the
        /// matching IDs share one length.
        /// </summary>
        private const string SQL_SELECT_MAXID = "select max(ID) as MaxID from ItemFees where ID like @SubPreID";

        public int Insert(ItemFees itemFees)
        {
            // Sizes follow the declared column widths (18 for ID, 8 for PayWay), and OleDb binds
            // these seven values by position in the order of the VALUES list.
            OleDbParameter ID = new OleDbParameter("@ID", OleDbType.VarChar, 18); ID.Value = itemFees.ID ?? string.Empty;
            OleDbParameter PatientID = new OleDbParameter("@PatientID", OleDbType.VarChar, 20); PatientID.Value = itemFees.PatientID ?? string.Empty;
            OleDbParameter PatientName = new OleDbParameter("@PatientName", OleDbType.VarChar, 50); PatientName.Value = itemFees.PatientName ?? string.Empty;
            OleDbParameter Pay = new OleDbParameter("@Pay", OleDbType.Single); Pay.Value = itemFees.Pay;
            OleDbParameter PayDate = new OleDbParameter("@PayDate", OleDbType.DBDate); PayDate.Value = itemFees.PayDate;
            OleDbParameter PayWay = new OleDbParameter("@PayWay", OleDbType.VarChar, 8); PayWay.Value = itemFees.PayWay ?? string.Empty;
            OleDbParameter Worker = new OleDbParameter("@Worker", OleDbType.VarChar, 20); Worker.Value = itemFees.Worker ?? string.Empty;
            OleDbParameter[] oleParams = { ID, PatientID, PatientName, Pay, PayDate, PayWay, Worker };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_INSERT, oleParams);
        }

        /// <summary>
        /// Subtracts pay from every ItemFees row linked through RetailFees to this item, so if the
        /// item appears on several fee records, each of them is reduced. The parameter order, Pay
        /// then ItemID, matches the placeholder order in SQL_UPDATE_RETURN.
        /// </summary>
        public int ReturnItemFees(string itemID, float pay)
        {
            OleDbParameter paramPay = new OleDbParameter("@Pay", OleDbType.Single); paramPay.Value = pay;
            OleDbParameter paramItemID = new OleDbParameter("@ItemID", OleDbType.VarChar); paramItemID.Value = itemID ?? string.Empty;
            OleDbParameter[] oleParams = { paramPay, paramItemID };
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_UPDATE_RETURN, oleParams);
        }

        /// <param name="sqlWhere">where语句（不包含where）</param>
        public DataTable GetItemFeesPaySum(string sqlWhere)
        {
            return PS_DB.ExecuteDataTable(string.Format(SQL_SELECT_PAYSUM, sqlWhere));
        }

        public int DeleteDateBefore(DateTime date)
        {
            // Only the date part is kept, so a call made at 15:30 removes rows dated before
            // midnight of that day and keeps the day itself.
            OleDbParameter PayDate = new OleDbParameter("@PayDate", OleDbType.DBDate); PayDate.Value = date.Date;
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE_DATE, PayDate);
        }

        public int Delete()
        {
            // With no parameters and no condition, every ItemFees row is removed.
            return PS_DB.ExecuteNonQuery(CommandType.Text, SQL_DELETE, null);
        }

        public DataTable GetMaxID(string subPreID)
        {
            // For example, the prefix A01 becomes A01%, which matches A010, A01B and any other ID
            // starting with A01.
            OleDbParameter SubPreID = new OleDbParameter("@SubPreID", OleDbType.VarChar); SubPreID.Value = subPreID + "%";
            return PS_DB.ExecuteDataTable(SQL_SELECT_MAXID, SubPreID);
        }

        public DataTable GetRetailItemFees(string where)
        {
            // Three SELECTs are joined by UNION: items whose ID is shorter than 14 characters are
            // matched to OutPatientsFees by Code, IDs starting with X to Retail, and IDs starting
            // with Z to RetailChs via ConsumptionID. Each branch lists the same columns in the
            // same order so the union lines up, and UNION drops rows that are identical in every
            // column. SumPay is price times count times discount percent; for example, 12 × 3 × 90
            // / 100 = 32.4. The {0} text goes into all three WHERE clauses, so it must start with
            // AND and name columns valid in each branch.
            string sql = @"select FeesID as ID, ItemID as Code,
                            Name,Unit,RetailFees.Price*[Count]*Discount/100 as SumPay,
                            (select Name from BaseInfo where MdsType='C' and NodeType='JS'  and Code=PayWayCode)  as PayWay,
                            (select Worker from ItemFees where ID=FeesID) as Worker,
                            (select PatientName from ItemFees where ID=FeesID) as PatientName,
                            (select PatientID from ItemFees where ID=FeesID) as PatientID,
                            RetailFees.Price,[Count],Discount,PayDate, MedicalInsuranceID from RetailFees,OutPatientsFees where len(ItemID)<14 and ItemID=Code {0}
                            UNION 
                            select FeesID as ID, Retail.BarCode as Code,
                            (select Name from MdcRoom Where BarCode=Retail.BarCode) as Name,
                            (select Name from BaseInfo Where (MdsType='X' and NodeType='DW' and Code=Retail.UnitCode)) as Unit,
                            (Retail.OutPrice*Retail.[Count]*Retail.Discount/100) as SumPay,
                            (select Name from BaseInfo where MdsType='C' and NodeType='JS'  and Code=PayWayCode)  as PayWay,
                            (select Worker from ItemFees where ID=FeesID) as Worker,
                            (select PatientName from ItemFees where ID=FeesID) as PatientName,
                            (select PatientID from ItemFees where ID=FeesID) as PatientID,
                            Retail.OutPrice as Price,Retail.[Count],Retail.Discount,PayDate,
                            (select MedicalInsuranceID  from MdcRoom Where BarCode=Retail.BarCode) as MedicalInsuranceID
                             from RetailFees,Retail where ItemID like 'X%' and ConsumptionID=ItemID  {0}
                            UNION 
                            select FeesID as ID, RetailChs.ChsMdcID as Code,
                            (select Name from MdcChsRoom Where ID=RetailChs.ChsMdcID) as Name,
                            (select Name from BaseInfo Where (MdsType='Z' and NodeType='DW' and Code=RetailChs.UnitCode)) as Unit,
                            (RetailChs.OutPrice*RetailChs.[Count]*RetailChs.Discount/100) as SumPay,
                            (select Name from BaseInfo where MdsType='C' and NodeType='JS'  and Code=PayWayCode)  as PayWay,
                            (select Worker from ItemFees where ID=FeesID) as Worker,
                            (select PatientName from ItemFees where ID=FeesID) as PatientName,
                            (select PatientID from ItemFees where ID=FeesID) as PatientID,
                            RetailChs.OutPrice as Price,RetailChs.[Count],RetailChs.Discount,PayDate,
                            (select MedicalInsuranceID  from MdcChsRoom Where ID=RetailChs.ChsMdcID) as MedicalInsuranceID
                             from RetailFees,RetailChs where ItemID like 'Z%' and ConsumptionID=ItemID  {0}";

            return PS_DB.ExecuteDataTable(string.Format(sql, where));
        }
    }
}
