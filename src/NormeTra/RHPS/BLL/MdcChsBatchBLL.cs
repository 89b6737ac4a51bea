/*
 * Sells a quantity of one item id out of its stock batches and records one RetailChs line for each
 * batch it draws from. OutSell hands the whole job to OutSell_CP when Config.ConnectVer is "多机版".
 * Otherwise it runs the PS_ DAL classes itself, with float counts, while OutSell_CP uses the CP_
 * classes with int counts. Both walk the batch rows in the order the DAL returns them, delete each
 * batch they use up and set the covering batch to its remainder. Both reuse the one RetailChs
 * object for every insert.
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
    public class MdcChsBatchBLL
    {

        #region
        ///<summary>
        ///初始化PS_MdcChsBatchDAL、PS_RetailChsDAL
        ///</summary>
        #endregion
        private PS_MdcChsBatchDAL ps_MdcChsBatchDAL = new PS_MdcChsBatchDAL();
        private CP_MdcChsBatchDAL cp_MdcChsBatchDAL = new CP_MdcChsBatchDAL();
        private CP_RetailChsDAL cp_RetailChsDAL = new CP_RetailChsDAL();
        private PS_RetailChsDAL ps_RetailChsDAL = new PS_RetailChsDAL();
        #region
        ///<summary>
        ///由零售明细表的条码和数量统计该条码的入库批次，分配出库批次
        ///</summary>
        #endregion
        public void OutSell(string id, int count, RetailChs retailChs)
        {   if(Config.ConnectVer.Equals("多机版"))
            {
                // Returning here keeps the PS_ path below from running in multi-machine mode.
                OutSell_CP(id, count, retailChs);
                return;
            }
            // Stock counts on this path are parsed as float, so the quantity still to sell is kept
            // as float as well.
            float outSellCount = Convert.ToSingle(count);//出库数量
            DataTable dt = ps_MdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            int totalRows = dt.Rows.Count;
            foreach (DataRow rows in dt.Rows)
            {
                int i = dt.Rows.IndexOf(rows);
                DateTime dateTime = DateTime.Parse(rows["InStorageDate"].ToString());//入库时间
                retailChs.InStorageDate = dateTime;
                float mdcCount = float.Parse(rows["Count"].ToString());//库存数量
                //出库数小于库存数，或者只有一个批次时
                if (outSellCount < mdcCount | totalRows == 1)
                {
                    // The sale fits in this batch, or it is the only one: e.g. 2.5 sold from 4 in
                    // stock leaves 1.5 and records 2.5.
                    retailChs.Count = outSellCount;
                    ps_MdcChsBatchDAL.Update(id, dateTime, mdcCount - outSellCount);//更新库存表
                    ps_RetailChsDAL.Insert(retailChs);//更新零售表
                    break;
                }
                //出库数等于库存数，则删除
                else if (outSellCount == mdcCount)
                {
                    // An exactly emptied batch is deleted, except the last row, which stays with
                    // stock 0; the loop breaks right after.
                    totalRows = dt.Rows.Count == i + 1 ? ps_MdcChsBatchDAL.Update(id, dateTime, 0) : ps_MdcChsBatchDAL.Delete(id, dateTime);
                    
                    // outSellCount equals mdcCount here, so either is the quantity recorded.
                    retailChs.Count = outSellCount;
                    ps_RetailChsDAL.Insert(retailChs);//更新零售表
                    break;
                }
                // The sale is larger than the last batch, so its stock becomes mdcCount -
                // outSellCount, which is below zero.
                if (dt.Rows.Count == i + 1)
                {
                    retailChs.Count = outSellCount;
                    ps_MdcChsBatchDAL.Update(id, dateTime, mdcCount - outSellCount);//更新库存表
                    ps_RetailChsDAL.Insert(retailChs);//更新零售表
                    break;
                }
                // This batch is used up: e.g. 6 against batches of 4 then 5 deletes the first,
                // records 4 and carries 2 to the next row.
                outSellCount = outSellCount - mdcCount;
                ps_MdcChsBatchDAL.Delete(id, dateTime);
                retailChs.Count = mdcCount;
                ps_RetailChsDAL.Insert(retailChs);
            }
        }
        /// <summary>
        /// Multi-machine form of OutSell with the same steps on the CP_ DAL classes. Counts stay
        /// int here, so int.Parse throws FormatException if a stock count in the table is not a
        /// whole number.
        /// </summary>
        public void OutSell_CP(string id, int count, RetailChs retailChs)
        {

            DataTable dt = cp_MdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            int totalRows = dt.Rows.Count;
            foreach (DataRow rows in dt.Rows)
            {
                int i = dt.Rows.IndexOf(rows);
                DateTime dateTime = DateTime.Parse(rows["InStorageDate"].ToString());//入库时间
                retailChs.InStorageDate = dateTime;
                int mdcCount = int.Parse(rows["Count"].ToString());//库存数量
                //出库数小于库存数，或者只有一个批次时
                if (count < mdcCount | totalRows == 1)
                {
                    retailChs.Count = count;
                    cp_MdcChsBatchDAL.Update(id, dateTime, mdcCount - count);//更新库存表
                    cp_RetailChsDAL.Insert(retailChs);//更新零售表
                    break;
                }
                //出库数等于库存数，则删除
                else if (count == mdcCount)
                {
                    // Same rule as the PS_ path: the last row is kept at stock 0 instead of being
                    // deleted.
                    totalRows = dt.Rows.Count == i + 1 ? cp_MdcChsBatchDAL.Update(id, dateTime, 0) : cp_MdcChsBatchDAL.Delete(id, dateTime);

                    retailChs.Count = mdcCount;
                    cp_RetailChsDAL.Insert(retailChs);//更新零售表
                    break;
                }
                if (dt.Rows.Count == i + 1)
                {
                    retailChs.Count = count;
                    cp_MdcChsBatchDAL.Update(id, dateTime, mdcCount - count);//更新库存表
                    cp_RetailChsDAL.Insert(retailChs);//更新零售表
                    break;
                }
                // count carries the unsold rest on to the next batch row.
                count = count - mdcCount;
                cp_MdcChsBatchDAL.Delete(id, dateTime);
                retailChs.Count = mdcCount;
                cp_RetailChsDAL.Insert(retailChs);
            }
        }
    }
}
