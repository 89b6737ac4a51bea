/*
 * A WinForms combo box that turns typed text into a list of name suggestions and passes focus to
 * neighbouring controls from the keyboard. Each text change clears the items, gathers names from
 * Tbl_LCZD and BaseInfoBLL according to IllNameSource and IPay.IsYBPay, removes duplicates and
 * adds them as Bind items ordered by name length. Height serves as shared state: 20 keeps the list
 * closed, 100 opens it, and click, leave and Enter reset it to 20. Arrow and Enter keys move focus
 * to the configured neighbours only while the list is closed, and SelectTagCode copies the chosen
 * item's Code into Tag.
 */
namespace NormeTra.RHPS.Ctrl
{
    using NormeTra.BRIMETEC.PayBase;
    using NormeTra.RHPS.BLL;
    using NormeTra.RHPS.Facade;
    using NormeTra.RHPS.Model;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public class ComboxChsCode : ComboBox
    {
        private BaseInfoBLL baseInfoBll = new BaseInfoBLL();
        private YB_IllNamesBLL yb_IllNamesBLL = new YB_IllNamesBLL();
        private IContainer components = null;
        private Control downFoucCtrl = null;
        private Control enterFoucCtrl = null;
        private IllNameSourceType illType = IllNameSourceType.MdcAll;
        private Control leftFoucCtrl = null;
        /// <summary>
        /// Together with nodeType, this is passed to GetBaseInfos only when IllNameSource is Mdc;
        /// the other lookup path passes its own fixed 'X', 'Z' and "ZD" arguments, which match
        /// these defaults only in part.
        /// </summary>
        private char mdcType = 'X';
        private string nodeType = "ZD";
        private Control rightFoucCtrl = null;
        private Control upFoucCtrl = null;

        public ComboxChsCode()
        {
            this.InitializeComponent();
            // In Simple style the list is drawn inside the control, so a height of 20 shows only
            // the edit box and a larger height reveals the suggestions.
            base.DropDownStyle = ComboBoxStyle.Simple;
            base.Height = 20;
            base.DropDownWidth = 400;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        protected override void OnClick(EventArgs e)
        {
            // A click collapses any open suggestion list back to the edit box.
            base.Height = 20;
            base.OnClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // With an item already selected, Enter moves focus only if the list is closed;
                // otherwise it just closes the list, so a second Enter is needed to leave. Either
                // way the method returns without calling base.OnKeyDown.
                case Keys.Return:
                    if (base.SelectedItem != null)
                    {
                        if ((this.enterFoucCtrl != null) && (base.Height == 20))
                        {
                            this.enterFoucCtrl.Focus();
                        }
                        base.Height = 20;
                        return;
                    }
                    else
                    {
                        // With nothing selected, Enter takes the first suggestion if there is one
                        // and moves focus whatever the height. Selecting index 0 sets Text to that
                        // item's Name, so OnTextChanged returns early instead of searching again.
                        if (base.Items.Count > 0)
                        {
                            base.SelectedIndex = 0;
                        }
                        if (this.enterFoucCtrl != null)
                        {
                            this.enterFoucCtrl.Focus();
                        }
                    }
                    break;

                case Keys.Up:
                    // While the list is open, the arrow keys are left to the base control for
                    // moving through the suggestions; focus changes only when Height is 20.
                    if ((this.upFoucCtrl != null) && (base.Height == 20))
                    {
                        this.upFoucCtrl.Focus();
                    }
                    break;

                case Keys.Down:
                    if ((this.downFoucCtrl != null) && (base.Height == 20))
                    {
                        this.downFoucCtrl.Focus();
                    }
                    break;

                case Keys.Left:
                    if ((this.leftFoucCtrl != null) && (base.Height == 20))
                    {
                        this.leftFoucCtrl.Focus();
                    }
                    break;

                case Keys.Right:
                    if ((this.rightFoucCtrl != null) && (base.Height == 20))
                    {
                        this.rightFoucCtrl.Focus();
                    }
                    break;

                default:
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Apostrophe keystrokes are discarded and never reach the text; every other character
            // goes to base handling.
            if (e.KeyChar == '\'')
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.Height = 20;
            base.OnLeave(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            string text = base.Text;
            int length = text.Length;
            // Empty text skips every lookup and only closes the list.
            if (length > 0)
            {
                // If the text is just the display name of the selected item, as after picking a
                // suggestion, the items are kept. This return also skips SelectionStart and
                // base.OnTextChanged, so TextChanged is not raised in that case.
                if (base.SelectedItem != null)
                {
                    Bind selectedItem = base.SelectedItem as Bind;
                    if ((selectedItem != null ? selectedItem.Name : base.SelectedItem.ToString()) == text)
                    {
                        return;
                    }
                }
                base.Items.Clear();
                // Only the first character is tested. When it falls in the CJK ideograph range of
                // the pattern, the text is passed unchanged as the first argument of GetBaseInfos;
                // otherwise it is upper-cased and passed last, through the other overload.
                bool h = Regex.IsMatch(text.Substring(0, 1), @"[\u4e00-\u9fbb]");
                var searchList = new List<Bind>();
                List<string> list2 = new List<string>();
                // Example: with IllNameSource YBPTAll and IsYBPay true, both Tbl_LCZD lists are
                // added and the BaseInfo block below is skipped. With IsYBPay false, both Tbl_LCZD
                // lists are skipped and the BaseInfo block runs.
                if (((this.IllNameSource == IllNameSourceType.YBPTMdc) || (this.IllNameSource == IllNameSourceType.YBPTAll)) && IPay.IsYBPay)
                {
                    list2.AddRange(Tbl_LCZD.GetLCZDList(text.ToUpper(), 1));
                }

                if (((this.IllNameSource == IllNameSourceType.YBPTMdcChs) || (this.IllNameSource == IllNameSourceType.YBPTAll)) && IPay.IsYBPay)
                {
                    list2.AddRange(Tbl_LCZD.GetLCZDList(text.ToUpper(), 5));
                }

                // When IsYBPay is false this block runs for every source type, which is the only
                // way the Mdc case can reach it.
                if (((this.IllNameSource == IllNameSourceType.MdcICD) || (this.IllNameSource == IllNameSourceType.MdcAll)) || !IPay.IsYBPay)
                {
                    DataTable baseInfos = null;
                    if (this.IllNameSource == IllNameSourceType.Mdc)
                    {
                        if (h)
                        {
                            baseInfos = this.baseInfoBll.GetBaseInfos(text, this.mdcType, this.nodeType);
                        }
                        else
                        {
                            baseInfos = this.baseInfoBll.GetBaseInfos(this.mdcType, this.nodeType, text.ToUpper());
                        }
                        list2.AddRange((from r in baseInfos.AsEnumerable() select r.Field<string>("Name")).ToList<string>());
                    }
                    else
                    {
                        // Every source except Mdc draws on two BaseInfo queries, 'X' then 'Z',
                        // both under "ZD", and appends their names in that order.
                        if (h)
                        {
                            baseInfos = this.baseInfoBll.GetBaseInfos(text, 'X', "ZD");
                        }
                        else
                        {
                            baseInfos = this.baseInfoBll.GetBaseInfos('X', "ZD", text.ToUpper());
                        }
                        list2.AddRange((from r in baseInfos.AsEnumerable() select r.Field<string>("Name")).ToList<string>());
                        if (h)
                        {
                            baseInfos = this.baseInfoBll.GetBaseInfos(text, 'Z', "ZD");
                        }
                        else
                        {
                            baseInfos = this.baseInfoBll.GetBaseInfos('Z', "ZD", text.ToUpper());
                        }
                        list2.AddRange((from r in baseInfos.AsEnumerable() select r.Field<string>("Name")).ToList<string>());
                    }
                }
                // Distinct removes names returned by more than one query and keeps the first
                // occurrence, so for example "A","B","A" becomes "A","B".
                list2 = list2.Distinct<string>().ToList<string>();
                foreach (string n in list2)
                {
                    // Name and Code are both the found name, so Code carries no other value.
                    searchList.Add(new Bind(n, n));
                }
                // Items are sorted by name length, shortest first, and OrderBy is stable, so names
                // of equal length keep the order in which they were gathered.
                base.Items.AddRange((from P in searchList.ToArray()
                                     orderby P.Name.Length
                                     select P).ToArray<object>());
                this.ValueMember = "Code";
                this.DisplayMember = "Name";
                // The list opens to 100 only when at least one suggestion was found.
                if (searchList.Count == 0)
                {
                    base.Height = 20;
                }
                else
                {
                    base.Height = 100;
                }
            }
            else
            {
                base.Height = 20;
            }
            // Moves the caret back to the end of the typed text after the items have been rebuilt.
            base.SelectionStart = length;
            base.OnTextChanged(e);
            base.DropDownWidth = 400;
        }

        public IllNameSourceType IllNameSource
        {
            get
            {
                return this.illType;
            }
            set
            {
                this.illType = value;
            }
        }

        public Control FoucEnterContrl
        {
            get
            {
                return this.enterFoucCtrl;
            }
            set
            {
                this.enterFoucCtrl = value;
            }
        }

        public Control FoucUpContrl
        {
            get
            {
                return this.upFoucCtrl;
            }
            set
            {
                this.upFoucCtrl = value;
            }
        }

        public Control FoucDownContrl
        {
            get
            {
                return this.downFoucCtrl;
            }
            set
            {
                this.downFoucCtrl = value;
            }
        }

        public Control FoucRightContrl
        {
            get
            {
                return this.rightFoucCtrl;
            }
            set
            {
                this.rightFoucCtrl = value;
            }
        }

        public Control FoucLeftContrl
        {
            get
            {
                return this.leftFoucCtrl;
            }
            set
            {
                this.leftFoucCtrl = value;
            }
        }

        public char MdcType
        {
            get
            {
                return this.mdcType;
            }
            set
            {
                this.mdcType = value;
            }
        }

        public string NodeType
        {
            get
            {
                return this.nodeType;
            }
            set
            {
                this.nodeType = value;
            }
        }

        public void SelectTagCode()
        {
            // Does nothing when no item is selected or the selected item is not a Bind, leaving
            // any earlier Tag in place.
            Bind selectedItem = base.SelectedItem as Bind;
            if (selectedItem != null)
            {
                base.Tag = selectedItem.Code;
            }
        }
    }

    /// <summary>
    /// Item type shown in the list. DisplayMember and ValueMember name its Name and Code
    /// properties, not the public fields, and the check in OnTextChanged compares against Name.
    /// </summary>
    internal class Bind
    {
        public string strName;
        public string strCode;

        public Bind(string name, string code)
        {
            this.strName = name;
            this.strCode = code;
        }

        public string Name
        {
            get
            {
                return this.strName;
            }
        }

        public string Code
        {
            get
            {
                return this.strCode;
            }
        }
    }
}
