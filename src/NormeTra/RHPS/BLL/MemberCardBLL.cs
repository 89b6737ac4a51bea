/*
 * Reads member cards and records member consumption. Each call picks the CP_ data object when
 * Config.ConnectVer equals "多机版" and the PS_ one otherwise.
 */
using System;
using System.Data;
using NormeTra.RHPS.DAL;
using NormeTra.RHPS.Common;


namespace NormeTra.RHPS.BLL
{
    public class MemberCardBLL
    {
        private CP_MemberCardDAL cpMember = new CP_MemberCardDAL();
        private PS_MemberCardDAL psMember = new PS_MemberCardDAL();
   

        public DataTable GetMemberCard(string item)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
                return cpMember.GetMember(item);
            }

            return psMember.GetMember(item);
        }

        /// <summary>
        /// All five values are forwarded in the same order to whichever data object is selected.
        /// </summary>
        public int InsertMemberConsumption(string cardID, string identfyCard, float fraction, string consumpID, float consumption)
        {
            if (Config.ConnectVer.Equals("多机版"))
            {
               return cpMember.Insert(cardID,identfyCard, fraction, consumpID, consumption);
            }
          return psMember.Insert(cardID, identfyCard,fraction, consumpID, consumption);

        }
    }
}
