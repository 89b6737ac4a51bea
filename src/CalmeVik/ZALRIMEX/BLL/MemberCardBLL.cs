/*
 * Chooses the member card DAL on each call from Config.ConnectVer. CP_MemberCardDAL is used on an
 * exact "多机版本" match and PS_MemberCardDAL otherwise. Both DAL objects live as long as this object,
 * and their results come back unchanged.
 */
using System;
using CalmeVik.ZALRIMEX.Model;
using System.Data;
using CalmeVik.ZALRIMEX.DAL;

namespace CalmeVik.ZALRIMEX.BLL
{
    public class MemberCardBLL
    {
        CP_MemberCardDAL cpMember = new CP_MemberCardDAL();
        PS_MemberCardDAL psMember = new PS_MemberCardDAL();
        /// <summary>
        /// 通过会员卡号获取会员信息
        /// </summary>
        /// <param name="item">会员卡号</param>
        /// <returns></returns>
        public System.Data.DataTable GetMemberCard( string item)
        {
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cpMember.GetMember(item);
            }
            else
                return psMember.GetMember(item);
        }

        /// <summary>
        /// 插入会员消费记录
        /// </summary>
        /// <param name="cardID">会员卡号</param>
        /// <param name="fraction">消费前积分</param>
        /// <param name="consumpID">消费id</param>
        /// <param name="consumption">消费金额</param>
        /// <returns></returns>
        public int InsertMemberConsumption(string cardID, string identfyCard, float fraction, string consumpID, float consumption)
        {
            // Arguments go to either DAL in the same order. identfyCard has no entry in the doc
            // comment above, but it is forwarded between cardID and fraction.
            if (Config.ConnectVer.Equals("多机版本"))
            {
                return cpMember.Insert(cardID, identfyCard, fraction, consumpID, consumption);
            }
            else
                return psMember.Insert(cardID, identfyCard, fraction, consumpID, consumption);
        }

    }
}
