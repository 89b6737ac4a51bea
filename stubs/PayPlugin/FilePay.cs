/*
 * Stand-in insurance payment plug-in: the insurance vendors' plug-ins and their card readers are
 * not to be had. The card reader reads the card from the text file <SysSetupPath>\YBCard.txt (not in
 * PayDLL\, where a file would make the program look for its plug-ins there), one MedicareCardInfo
 * member a line as Name=Value (CardID=…, Name=…, Sex=男, Age=…, PersonID=…, Nation=…, Address=…,
 * Related=本人 …); members the file leaves out read as blank, as from a card; no file means no card.
 * Settlement is a billing service and always answers unpaid. Card tab and menu are plain.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NormeTra.BRIMETEC.PayBase;

namespace NormeTra.BRIMETEC.FilePay
{
    public class FilePay : IPay
    {
        private readonly TabControl cardTab = new TabControl();
        private readonly Label lblCard = new Label();

        public FilePay()
        {
            Button btnReadCard = new Button();
            btnReadCard.Text = "读卡";
            btnReadCard.Dock = DockStyle.Top;
            btnReadCard.Click += delegate { ReadCard(); };
            lblCard.Dock = DockStyle.Fill;
            TabPage page = new TabPage(PayName);
            page.Controls.Add(lblCard);
            page.Controls.Add(btnReadCard);
            cardTab.TabPages.Add(page);
        }

        public override event ReadCardInfoHandle ReadCardInfoEvent;

        public override string PayName
        {
            get { return "医保卡"; }
        }

        public override bool IsTestYB
        {
            get { return false; }
        }

        public override bool IsAllowReturn
        {
            get { return false; }
        }

        public override TabControl CardTabControl
        {
            get { return cardTab; }
        }

        /// <summary>
        /// 读卡文件路径
        /// </summary>
        public string CardFilePath
        {
            get { return Path.Combine(SysSetupPath ?? "", "YBCard.txt"); }
        }

        public override void Init(string version)
        {
            IsYBPay = true;
        }

        // The file reader needs no database, pay way code or pay way list.
        public override void SetConnectionString(string connectionString)
        {
        }

        public override void SetPayWayCode(string payWayCode)
        {
        }

        public override void SetSystemPayWay(Dictionary<string, string> payWays)
        {
        }

        public override ToolStripMenuItem CardMenus()
        {
            ToolStripMenuItem menu = new ToolStripMenuItem(PayName);
            menu.DropDownItems.Add("读卡", null, delegate { ReadCard(); });
            return menu;
        }

        /// <summary>
        /// 读卡，结果经 ReadCardInfoEvent 送出
        /// </summary>
        public void ReadCard()
        {
            MedicareCardInfo card = new MedicareCardInfo();
            if (File.Exists(CardFilePath))
            {
                foreach (PropertyInfo member in typeof(MedicareCardInfo).GetProperties())
                {
                    member.SetValue(card, "");
                }
                foreach (string line in File.ReadAllLines(CardFilePath))
                {
                    int i = line.IndexOf('=');
                    PropertyInfo member = i > 0 ? typeof(MedicareCardInfo).GetProperty(line.Substring(0, i).Trim()) : null;
                    if (member != null)
                    {
                        member.SetValue(card, line.Substring(i + 1).Trim());
                    }
                }
            }
            card.PayName = PayName;
            lblCard.Text = string.Format("{0}\r\n{1} {2} {3}", card.CardID, card.Name, card.Sex, card.Age);
            if (ReadCardInfoEvent != null)
            {
                ReadCardInfoEvent(card);
            }
        }

        public override void CardTabInfoClear()
        {
            lblCard.Text = "";
        }

        // The insurance forms are the vendor's; none is shown.
        public override DialogResult FormShow(int formIndex, string keys)
        {
            return DialogResult.None;
        }

        public override ResponsePay Paying(string xml)
        {
            lblCard.Text = "医保结算未付费。";
            return new ResponsePay { State = -1 };
        }

        public override void Dispose()
        {
            IsYBPay = false;
            cardTab.Dispose();
        }
    }
}
