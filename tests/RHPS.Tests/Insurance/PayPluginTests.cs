using System;
using System.IO;
using System.Linq;
using System.Reflection;
using NormeTra.BRIMETEC.Model;
using NormeTra.BRIMETEC.PayBase;
using NormeTra.RHPS.Common;
using Xunit;

namespace RHPS.Tests.Insurance
{
    public class PayPluginTests
    {
        [Fact]
        public void FeesTicketSentToInsuranceSettlementIsRefused()
        {
            Assembly plugIn = Assembly.Load(File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PayDLL", "FilePay.dll")));
            IPay pay = (IPay)Activator.CreateInstance(plugIn.GetTypes().First(t => t.IsClass && t.BaseType.Name == "IPay"));
            YB_Tool.PayDllList.Add(pay.PayName, pay);
            try
            {
                Assert.False(YB_Tool.IsAllowThirdPay(pay.PayName));
                pay.Init("");
                Assert.True(YB_Tool.IsAllowThirdPay(pay.PayName));
                Assert.False(YB_Tool.IsAllowThirdPay("现金"));
                Assert.True(YB_Tool.PayDllList[pay.PayName].Paying(new FeesTicket().ToXml()).State < 0);
            }
            finally
            {
                pay.Dispose();
                YB_Tool.PayDllList.Clear();
            }
        }
    }
}
