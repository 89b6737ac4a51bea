/*
 * Stand-in for the insurance vendor's NormeTra.BRIMETEC.PayBase library: the card account after a
 * settlement, as ResponsePay.CardInfo.
 */
using System.Windows.Forms;

namespace NormeTra.BRIMETEC.PayBase.Billing
{
    public class PayCardInfo
    {
        public string CardID { get; set; }
        public string Sex { get; set; }
        public string Age { get; set; }
        /// <summary>
        /// 结算前账户余额
        /// </summary>
        public string CardAccountBefore { get; set; }
        /// <summary>
        /// 结算后账户余额
        /// </summary>
        public string CardAccount { get; set; }
        /// <summary>
        /// 现金支付项，以 | 分隔，主程序取第 1、3 段
        /// </summary>
        public string[] CardCashPayItems { get; set; }
        /// <summary>
        /// 医保支付项，每项 键:值
        /// </summary>
        public string[] CardPayItems { get; set; }
        /// <summary>
        /// 是否超限，超限时按 OverHeadDataGridView 改价
        /// </summary>
        public bool IsOverHead { get; set; }
        public DataGridView OverHeadDataGridView { get; set; }
        public float OverHeadSum { get; set; }
    }
}
