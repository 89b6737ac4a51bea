/*
 * Takes a sold quantity of one medicine out of its stock batches, in the order the data layer
 * returns them, writing one retail record per batch touched. OutSell uses the CP_ data classes
 * when Config.ConnectVer equals the multi-machine label; otherwise it runs the same loop against
 * the PS_ classes. One RetailChs object is reused for every insert, with its batch date and Count
 * overwritten before each one. An empty batch table writes nothing.
 */
using System;
using CalmeVik.ZALRIMEX.Model;
using System.Data;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    public class MdcChsBatchBLL
    {
        /// <summary>
        /// The CP_ pair serves OutSell_CP, and the PS_ pair serves the else branch of OutSell.
        /// </summary>
        CP_MdcChsBatchDAL cp_MdcChsBatchDAL = new CP_MdcChsBatchDAL();
        CP_RetailChsDAL cp_RetailChsDAL = new CP_RetailChsDAL();
        PS_MdcChsBatchDAL ps_MdcChsBatchDAL = new PS_MdcChsBatchDAL();
        PS_RetailChsDAL ps_RetailChsDAL = new PS_RetailChsDAL();

        /// <summary>
        /// 按产地退出库存
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="count">出库数量</param>
        /// <param name="retailChs">零售出库药品信息</param>
        public void OutSell(string id, int count, RetailChs retailChs)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                OutSell_CP(id, count, retailChs);
            }
            else
            {
                System.Data.DataTable dt = ps_MdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
                int ii = dt.Rows.Count;
                foreach (System.Data.DataRow rowBatch in dt.Rows)
                {
                    // The row's position, compared with the total in ii, tells whether this is the
                    // last batch.
                    int iii = dt.Rows.IndexOf(rowBatch);
                    System.DateTime inStorageTime = System.DateTime.Parse(rowBatch["InStorageDate"].ToString());
                    retailChs.InStorageDate = inStorageTime;
                    int inStorageCount = int.Parse(rowBatch["Count"].ToString());
                    //如果出库数小于该批药品的库存数，或者是最后一批药品
                    if (count < inStorageCount || ii == iii + 1)
                    {
                        retailChs.Count = count;
                        ps_MdcChsBatchDAL.Update(id, inStorageTime, inStorageCount - count);
                        ps_RetailChsDAL.Insert(retailChs);
                        break;
                    }
                    //如果出库数刚好等于该批药品剩余数
                    if (count == inStorageCount)
                    {
                        // An emptied last batch is kept with count 0, while an emptied earlier
                        // batch is deleted.
                        if (dt.Rows.Count == iii + 1)
                            ps_MdcChsBatchDAL.Update(id, inStorageTime, 0);
                        else
                            ps_MdcChsBatchDAL.Delete(id, inStorageTime);
                        retailChs.Count = inStorageCount;
                        ps_RetailChsDAL.Insert(retailChs);
                        break;
                    }
                    //出库数大于该批药品库存数，继续循环直至找到刚好小于或者等于的药品
                    if (dt.Rows.Count != iii + 1)
                    {
                        count -= inStorageCount;
                        ps_MdcChsBatchDAL.Delete(id, inStorageTime);
                        retailChs.Count = inStorageCount;
                        ps_RetailChsDAL.Insert(retailChs);
                    }
                }
            }
         }

        /// <summary>
        /// 按产地退出库存
        /// </summary>
        /// <param name="id">药品ID</param>
        /// <param name="count">出库数量</param>
        /// <param name="retailChs">零售出库药品信息</param>
        public void OutSell_CP(string id, int count, RetailChs retailChs)
        {
            // Same batch walk as OutSell's else branch, against the CP_ data classes.
            System.Data.DataTable dt = cp_MdcChsBatchDAL.GetOutSellGetMdcChsBatch(id);
            int ii = dt.Rows.Count;
            foreach (System.Data.DataRow rowBatch in dt.Rows)
            {
                int iii = dt.Rows.IndexOf(rowBatch);
                System.DateTime inStorageTime = System.DateTime.Parse(rowBatch["InStorageDate"].ToString());
                retailChs.InStorageDate = inStorageTime;
                int inStorageCount = int.Parse(rowBatch["Count"].ToString());
                //如果出库数小于该批药品的库存数，或者是最后一批药品
                if (count < inStorageCount || ii == iii + 1)
                {
                    retailChs.Count = count;
                    cp_MdcChsBatchDAL.Update(id, inStorageTime, inStorageCount - count);
                    cp_RetailChsDAL.Insert(retailChs);
                    break;
                }
                //如果出库数刚好等于该批药品剩余数
                if (count == inStorageCount)
                {
                    if (dt.Rows.Count == iii + 1)
                        cp_MdcChsBatchDAL.Update(id, inStorageTime, 0);
                    else
                        cp_MdcChsBatchDAL.Delete(id, inStorageTime);
                    retailChs.Count = inStorageCount;
                    cp_RetailChsDAL.Insert(retailChs);
                    break;
                }
                //出库数大于该批药品库存数，继续循环直至找到刚好小于或者等于的药品
                if (dt.Rows.Count != iii + 1)
                {
                    count -= inStorageCount;
                    cp_MdcChsBatchDAL.Delete(id, inStorageTime);
                    retailChs.Count = inStorageCount;
                    cp_RetailChsDAL.Insert(retailChs);
                }
            }
        }
    }
}
