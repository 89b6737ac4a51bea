/*
 * Stand-in for the insurance vendor's NormeTra.BRIMETEC.PayBase library. IPay is the base class
 * of the insurance payment plug-ins the program loads from PayDLL\ (PayDllLoad finds classes whose
 * base type is named IPay). It holds only what the program calls; each plug-in does the work.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace NormeTra.BRIMETEC.PayBase
{
    public abstract class IPay
    {
        /// <summary>
        /// 读卡完成，cardInfo.CardID 为空表示无卡
        /// </summary>
        public delegate void ReadCardInfoHandle(MedicareCardInfo cardInfo);

        /// <summary>
        /// 医保是否开通，由初始化成功的支付库设置
        /// </summary>
        public static bool IsYBPay { get; protected set; }

        public static string CurrentLoginName { get; set; }

        public static string CurrentLoginID { get; set; }

        /// <summary>
        /// 系统安装目录，由主程序加载支付库时设置
        /// </summary>
        public string SysSetupPath { get; set; }

        /// <summary>
        /// 支付方式名称，主程序以它为键保存支付库
        /// </summary>
        public abstract string PayName { get; }

        /// <summary>
        /// 内网测试医保：不结算
        /// </summary>
        public abstract bool IsTestYB { get; }

        /// <summary>
        /// 是否允许医保退费
        /// </summary>
        public abstract bool IsAllowReturn { get; }

        /// <summary>
        /// 医保卡框图，主程序把其页面并入自己的页签
        /// </summary>
        public abstract TabControl CardTabControl { get; }

        public abstract event ReadCardInfoHandle ReadCardInfoEvent;

        public abstract void SetPayWayCode(string payWayCode);

        public abstract void SetConnectionString(string connectionString);

        /// <summary>
        /// 初始化，version 为 版本类型_版本号_Doctor
        /// </summary>
        public abstract void Init(string version);

        /// <summary>
        /// 系统支付方式：编码 → 名称
        /// </summary>
        public abstract void SetSystemPayWay(Dictionary<string, string> payWays);

        /// <summary>
        /// 医保菜单，无则返回 null
        /// </summary>
        public abstract ToolStripMenuItem CardMenus();

        /// <summary>
        /// 清空医保卡框图信息
        /// </summary>
        public abstract void CardTabInfoClear();

        /// <summary>
        /// 医保窗口，formIndex：1 抢救信息 2 护理操作测量记录 3 急诊留观手术信息 4 输血信息；keys：患者ID|病历号…
        /// </summary>
        public abstract DialogResult FormShow(int formIndex, string keys);

        /// <summary>
        /// 医保结算，xml 为收费小票（FeesTicket.ToXml）
        /// </summary>
        public abstract ResponsePay Paying(string xml);

        public abstract void Dispose();
    }
}
