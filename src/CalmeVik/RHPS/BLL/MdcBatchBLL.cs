/*
 * Records a sale of a barcode by drawing the sold count from stock batches in the order the data
 * layer returns them. Each batch it draws from is removed or reduced, and a retail record is
 * inserted for it. Config.ConnectVer selects which pair of data-access objects the call uses, the
 * multi-machine one or the other.
 */
using System;
using System.Data;
using CalmeVik.RHPS.DAL;
using CalmeVik.RHPS.Model;


namespace CalmeVik.RHPS.BLL
{
    /// <summary>
    /// 药品出入库批次表;实现药品出入库批次中涉及到的相应业务逻辑;
    /// </summary>
    public class MdcBatchBLL
    {
        PS_MdcBatchDAL ps_MdcBatchDAL = new PS_MdcBatchDAL();
        PS_RetailDAL ps_RetailDAL = new PS_RetailDAL();
        CP_MdcBatchDAL cp_MdcBatchDAL = new CP_MdcBatchDAL();
        CP_RetailDAL cp_RetailDAL = new CP_RetailDAL();

        public void OutSell(string barCode, int count, Retail retail)
        {
            DataTable tblSell = null;
            if (Config.ConnectVer.Equals("多机版本"))
            {
                tblSell = cp_MdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            }
            else
                tblSell = ps_MdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            // An empty table means no batch is touched and no retail record is written.
            int cnt = tblSell.Rows.Count;
            foreach (DataRow row in tblSell.Rows)
            {
                int index = tblSell.Rows.IndexOf(row);
                DateTime dat = DateTime.Parse(row["InStorageDate"].ToString());
                int cou = int.Parse(row["Count"].ToString());
                // The same retail object is reused for every batch, with its date and count set
                // before each insert.
                retail.InStorageDate = dat;
                // Either the current batch covers the rest, or it is the last batch and takes all
                // that remains; its count becomes cou - count and the loop stops. For example,
                // with batches of 5 and 3, selling 7 deletes the first batch with a record of 5,
                // then leaves 1 in the second with a record of 2.
                if (count < cou || cnt == index + 1)
                {
                    retail.Count = count;
                    if (Config.ConnectVer.Equals("多机版本"))
                    {
                        cp_MdcBatchDAL.Update(barCode, dat, cou - count);
                        cp_RetailDAL.Insert(retail);
                    }
                    else
                    {

                        ps_MdcBatchDAL.Update(barCode, dat, cou - count);
                        ps_RetailDAL.Insert(retail);
                    }
                    break;
                }
                else
                    if (count == cou)
                    {
                        if (Config.ConnectVer.Equals("多机版本"))
                        {
                            // The last batch is kept at 0 rather than deleted, while any earlier
                            // batch that is used up exactly is removed.
                            if (tblSell.Rows.Count == index + 1)
                                cp_MdcBatchDAL.Update(barCode, dat, 0);
                            else
                                cp_MdcBatchDAL.Delete(barCode, dat);

                            retail.Count = cou;
                            cp_RetailDAL.Insert(retail);
                        }
                        else
                        {
                            if (tblSell.Rows.Count == index + 1)
                                ps_MdcBatchDAL.Update(barCode, dat, 0);
                            else
                                ps_MdcBatchDAL.Delete(barCode, dat);

                            retail.Count = cou;
                            ps_RetailDAL.Insert(retail);
                        }
                        break;
                    }
                    else
                        if (tblSell.Rows.Count != index + 1)
                        {
                            // This branch is reached only for a batch that is smaller than the
                            // remainder and is not the last; the batch is emptied and the rest
                            // carries on to the next row.
                            count = count - cou;
                            if (Config.ConnectVer.Equals("多机版本"))
                            {
                                cp_MdcBatchDAL.Delete(barCode, dat);
                                retail.Count = cou;
                                cp_RetailDAL.Insert(retail);
                            }
                            else
                            {
                                ps_MdcBatchDAL.Delete(barCode, dat);
                                retail.Count = cou;
                                ps_RetailDAL.Insert(retail);
                            }
                        }
            }
        }
    }
}
