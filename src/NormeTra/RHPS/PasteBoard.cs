/*
 * A plain holder whose two public lists start out empty: one holds Medicine items and the other
 * ChineseMedicine items. It has no behaviour of its own.
 */
using System.Collections.Generic;
using NormeTra.RHPS.Model;

namespace NormeTra.RHPS
{
    /// <summary>
    /// 复制方剂时保存的药品列表
    /// </summary>
    public class PasteBoard
    {
        public List<Medicine> MedicineList = new List<Medicine>();
        public List<ChineseMedicine> ChineseMedicineList = new List<ChineseMedicine>();
    }
}
