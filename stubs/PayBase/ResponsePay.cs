/*
 * Stand-in for the insurance vendor's NormeTra.BRIMETEC.PayBase library: the answer to a
 * settlement (IPay.Paying).
 */
using NormeTra.BRIMETEC.PayBase.Billing;

namespace NormeTra.BRIMETEC.PayBase
{
    public class ResponsePay
    {
        /// <summary>
        /// 0 已结算；大于 0 须重新读卡；小于 0 未结算
        /// </summary>
        public int State { get; set; }

        /// <summary>
        /// 结算单据号，记入零售收费
        /// </summary>
        public string KeyData { get; set; }

        /// <summary>
        /// 结算后的卡信息，State 为 0 时有效
        /// </summary>
        public PayCardInfo CardInfo { get; set; }
    }
}
