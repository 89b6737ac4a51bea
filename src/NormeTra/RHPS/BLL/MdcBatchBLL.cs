/*
 * Sells a quantity of one barcode out of stock batch by batch and records one retail line for each
 * batch it draws from. The batch rows and all writes go through the CP_ pair of DAL classes when
 * Config.ConnectVer is "多机版", and through the PS_ pair for any other value. Each batch used up is
 * deleted, and the batch that covers the rest is set to its remaining count. The same Retail
 * object is inserted once per batch, with Count and InStorageDate reset before each insert.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.BLL
{
    /// <summary>
    /// 提供中药批次的属性、数据构造和属性设置方法
    /// </summary>
    public class MdcBatchBLL
    {
        #region
        ///<summary>
        ///初始化PS_MdcBatchDAL、PS_RetailDAL
        ///</summary>
        #endregion
        private PS_MdcBatchDAL ps_MdcBatchDAL = new PS_MdcBatchDAL();
        private PS_RetailDAL ps_RetailDAL = new PS_RetailDAL();
        private CP_MdcBatchDAL cp_MdcBatchDAL = new CP_MdcBatchDAL();
        private CP_RetailDAL cp_RetailDAL = new CP_RetailDAL();
        #region
        ///<summary>
        ///由零售明细表的条码和数量统计该条码的入库批次，分配出库批次
        ///</summary>
        #endregion
        public void OutSell(string barCode, int count, Retail retail)
        {
            DataTable dt = null;
            if (Config.ConnectVer.Equals("多机版"))
            {
                dt = cp_MdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            }
            else
            {
                dt = ps_MdcBatchDAL.GetOutSellGetMdcBatch(barCode);
            }
            // totalRows is only read by the test below: with a single batch, that batch takes the
            // whole sale even when its stock is smaller. An empty table skips the loop, so nothing
            // is updated or inserted.
            int totalRows = dt.Rows.Count;
            foreach (DataRow rows in dt.Rows)
            {
                // The row's position tells whether this is the last batch.
                int i = dt.Rows.IndexOf(rows);
                DateTime dateTime = DateTime.Parse(rows["InStorageDate"].ToString());//入库时间
                int mdcCount = int.Parse(rows["Count"].ToString());//库存数量
                retail.InStorageDate = dateTime;
                //出库数小于库存数，或者只有一个批次时
                if (count < mdcCount | totalRows == 1)
                {
                    // The sale fits in this batch, or it is the only one: e.g. count 3 against 10
                    // in stock leaves 7 and records a retail line of 3.
                    retail.Count = count;
                    if (Config.ConnectVer.Equals("多机版"))
                    {
                        cp_MdcBatchDAL.Update(barCode, dateTime, mdcCount - count);//更新库存表
                        cp_RetailDAL.Insert(retail);//更新零售表
                    }
                    else
                    {
                        ps_MdcBatchDAL.Update(barCode, dateTime, mdcCount - count);//更新库存表
                        ps_RetailDAL.Insert(retail);//更新零售表
                    }
                    break;
                }
                //出库数等于库存数，则删除
                else if (count == mdcCount)
                {
                    if (Config.ConnectVer.Equals("多机版"))
                    {
                        // An exactly emptied batch is deleted unless it is the last row, which is
                        // kept with stock 0. The value assigned to totalRows is not read again,
                        // because the loop breaks.
                        totalRows = dt.Rows.Count == i + 1 ? cp_MdcBatchDAL.Update(barCode, dateTime, 0) : cp_MdcBatchDAL.Delete(barCode, dateTime);
                        retail.Count = mdcCount;
                        cp_RetailDAL.Insert(retail);//更新零售表
                    }
                    else
                    {
                        totalRows = dt.Rows.Count == i + 1 ? ps_MdcBatchDAL.Update(barCode, dateTime, 0) : ps_MdcBatchDAL.Delete(barCode, dateTime);
                        retail.Count = mdcCount;
                        ps_RetailDAL.Insert(retail);//更新零售表
                    }
                    break;
                }
                // Reached only when count exceeds this batch's stock. The last batch absorbs the
                // whole remainder, so count 7 against 5 in stock stores -2.
                if (dt.Rows.Count == i + 1)
                {
                    if (Config.ConnectVer.Equals("多机版"))
                    {
                        retail.Count = count;
                        cp_MdcBatchDAL.Update(barCode, dateTime, mdcCount - count);//更新库存表

                        cp_RetailDAL.Insert(retail);//更新零售表
                    }
                    else
                    {
                        retail.Count = count;
                        ps_MdcBatchDAL.Update(barCode, dateTime, mdcCount - count);//更新库存表
                        ps_RetailDAL.Insert(retail);//更新零售表
                    }
                    break;
                }
                // Otherwise this batch is used up. E.g. count 8 against batches of 5 then 10
                // deletes the first, records 5 and carries 3 to the next row, which is then left
                // with 7.
                count = count - mdcCount;
                if (Config.ConnectVer.Equals("多机版"))
                {
                    cp_MdcBatchDAL.Delete(barCode, dateTime);
                    retail.Count = mdcCount;
                    cp_RetailDAL.Insert(retail);
                }
                else
                {
                    ps_MdcBatchDAL.Delete(barCode, dateTime);
                    retail.Count = mdcCount;
                    ps_RetailDAL.Insert(retail);
                }
            }
        }

    }
}
