/*
 * Lays out a vertical stack of drug rows above a shared usage text box inside a group box.
 * Whenever a row is added, inserted or removed, it keeps three things in step: ItemList, the
 * controls in pnlGroupItem, and the heights of the panel, group box and control. Each row is an
 * InjectionGroupItem when GroupType is 0 and a GroupItem otherwise. Rows raise AddItem,
 * DeleteItem, MdcEntering and MdcValidated, which this class handles by inserting or removing
 * rows, filling the usage from stock data and forwarding validation. Focus links chain the rows
 * top to bottom and end at the usage box, whose key handler jumps back to the last row or on to
 * targets set by the container; whole groups are only requested through events, with IsAddCopy
 * telling the handler which button was used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 注射项目组,默认为两个项目
    /// 组最多8组;组内项目最多8个 
    /// </summary>
    public partial class InjectionGroup : UserControl
    {
        // 最大项目数
        private const int MAX_COUNT = 8;
        // 组类型
        private int groupType = 0;
        // 仓储Bll
        private MdcRoomBLL mdcRoomBLL = new MdcRoomBLL();
        // 判断是否是复制添加
        public bool IsAddCopy = false;
        #region 事件

        /// <summary>
        /// Signature for group-level events; the argument is the group whose button or key raised
        /// it.
        /// </summary>
        public delegate void InjectionHandler(InjectionGroup InjectionGroup);

        /// <summary>
        /// Raised by the clear button with this group, and MdcValidated follows it in the same
        /// click.
        /// </summary>
        public event InjectionHandler DeleteInjectionGroup;

        /// <summary>
        /// Raised by the add-group and copy-add buttons, and by Enter in the usage box while the
        /// add button is visible; IsAddCopy is set just before each raise.
        /// </summary>
        public event InjectionHandler AddInjectionGroup;

        /// <summary>
        /// Signature for row-level events: the owning group and the row control concerned.
        /// </summary>
        public delegate void InjectionItemHandler(InjectionGroup InjectionGroup, Control injectionItem);

        /// <summary>
        /// Raised after the rows below have been moved up but before the row leaves ItemList, so a
        /// handler still finds it in the list.
        /// </summary>
        public event InjectionItemHandler DeleteItem;

        /// <summary>
        /// Raised while a row is being added, before ItemList and the panel change.
        /// </summary>
        public event InjectionItemHandler AddItem;

        /// <summary>
        /// Carries validation from any row through Mdc_Validated; it is also raised after a group
        /// delete request (with the clear button as sender) and after copy-add (with null sender
        /// and args).
        /// </summary>
        public event EventHandler MdcValidated;

        public delegate void GroupEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised from the group box's Enter handler, after the caption turns navy.
        /// </summary>
        public event GroupEventHandler GroupEntering;

        #endregion 事件

        /// <summary>
        /// 设置颜色
        /// </summary>
        /// <param name="backColr">Color</param>
        public void SetBackColor(Color backColr)
        {
            // Applies one colour to the control, both inner panels, the group box and every row
            // currently in pnlGroupItem; rows added later take this.BackColor when they are added.
            this.BackColor = backColr;
            pnlGroupItem.BackColor = backColr;
            gpbFoot.BackColor = backColr;
            gpgInjection.BackColor = backColr;
            foreach (Control conn in pnlGroupItem.Controls)
            {
                conn.BackColor = backColr;
            }
        }

        #region 属性

        /// <summary>
        /// 药品组别
        /// </summary>
        public int GroupType
        {
            // Set at construction and read by AddInit: 0 builds InjectionGroupItem rows, any other
            // value builds GroupItem rows. Changing it later does not convert rows already
            // present.
            set { groupType = value; }
            get { return groupType; }
        }

        /// <summary>
        /// 组Enter事件触发时触发的控件
        /// </summary>
        public Control FoucEnterContrl
        {
            // Where Enter in the usage box sends focus when the add button is hidden, as after
            // ModeView or AddShow(false).
            set { this.enterFoucCtrl = value; }
            get { return this.enterFoucCtrl; }
        }

        /// <summary>
        /// 上箭头触发事件的控件
        /// </summary>
        public Control FoucUpContrl
        {
            // Up-arrow target set by the container; the usage box's own Up key goes to this
            // group's last row instead.
            set { this.upFoucCtrl = value; }
            get { return this.upFoucCtrl; }
        }

        /// <summary>
        /// 下箭头触发事件的控件
        /// </summary>
        public Control FoucDownContrl
        {
            // Where Down in the usage box sends focus; when null the key does nothing here.
            set { this.downFoucCtrl = value; }
            get { return this.downFoucCtrl; }
        }

        /// <summary>
        /// 右箭头触发事件的控件
        /// </summary>
        public Control FoucRightContrl
        {
            set { this.rightFoucCtrl = value; }
            get { return this.rightFoucCtrl; }
        }

        /// <summary>
        /// 左箭触发事件的控件
        /// </summary>
        public Control FoucLeftContrl
        {
            set { this.leftFoucCtrl = value; }
            get { return this.leftFoucCtrl; }
        }

        /// <summary>
        /// Backing fields for the focus properties; all start null, and each one this class reads
        /// is null-checked before use.
        /// </summary>
        private Control enterFoucCtrl = null;

        private Control upFoucCtrl = null;

        private Control downFoucCtrl = null;

        private Control rightFoucCtrl = null;

        private Control leftFoucCtrl = null;

        /// <summary>
        /// 焦点
        /// </summary>
        private void Foucs()
        {
            // Focuses the first row if one exists; called from the constructor and again from
            // Load.
            if (ItemList.Count > 0)
            {
                ItemList[0].Focus();
            }
        }

        /// <summary>
        /// 组内项目集合
        /// </summary>
        public List<Control> ItemList = new List<Control>();

        /// <summary>
        /// 查看
        /// </summary>
        public void ModeView()
        {
            // Switches to read-only display: everything turns white, each row enters its own view
            // mode, the add, copy and clear buttons hide, and the usage box loses its border and
            // editing so it reads like a label.
            this.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            gpgInjection.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            gpbFoot.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            pnlGroupItem.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            label1.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
            foreach (Control item in ItemList)
            {
                // Row kind is told apart by the runtime type name containing InjectionGroupItem;
                // anything else is treated as GroupItem.
                if (item.GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                {
                    InjectionGroupItem itm = item as InjectionGroupItem;
                    itm.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                    itm.ModeView();
                }
                else
                {
                    GroupItem itm = item as GroupItem;
                    itm.BackColor = System.Drawing.ColorTranslator.FromHtml("#FFFFFF");
                    itm.ModeView();
                }
            }
            // With btnAdd hidden, Enter in the usage box moves focus to FoucEnterContrl instead of
            // asking for a new group.
            this.btnAdd.Visible = false;
            this.btnAddCopy.Visible = false;
            this.btnClear.Visible = false;
            this.txtUseWay.BorderStyle = BorderStyle.None;
            this.txtUseWay.ReadOnly = true;
            this.txtUseWay.BackColor = this.BackColor;
        }

        /// <summary>
        /// 修改模式
        /// </summary>
        public void ModeEdit()
        {
            // Restores editing: each row enters edit mode and shows its delete button only when
            // the group holds more than one row, so a lone row offers no delete.
            foreach (Control item in ItemList)
            {
                if (item.GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                {
                    InjectionGroupItem itm = item as InjectionGroupItem;
                    itm.ModeEdit();
                    if (ItemList.Count == 1)
                    {
                        itm.DeleteBtn(false);
                    }
                    else
                    {
                        itm.DeleteBtn(true);
                    }
                }
                else
                {
                    GroupItem itm = item as GroupItem;
                    itm.ModeEdit();
                    if (ItemList.Count == 1)
                    {
                        itm.DeleteBtn(false);
                    }
                    else
                    {
                        itm.DeleteBtn(true);
                    }
                }
            }
            // Showing btnAdd again makes Enter in the usage box request a new group.
            this.btnAdd.Visible = true;
            this.btnAddCopy.Visible = true;
            this.btnClear.Visible = true;
            this.txtUseWay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseWay.ReadOnly = false;
            this.txtUseWay.BackColor = Color.White;
        }

        /// <summary>
        /// 项目药品验证后转发
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void Mdc_Validated(object sender, EventArgs e)
        {
            // Passes the row's own sender and args through unchanged, so a subscriber can tell
            // which row validated.
            if (MdcValidated != null)
            {
                MdcValidated(sender, e);
            }
        }

        #endregion 属性

        /// <summary>
        /// 初始化
        /// </summary>
        public InjectionGroup(int groupType = 0)
        {
            // The designer must build the panels before the style flags and row setup touch them.
            InitializeComponent();
            this.GroupType = groupType;
            // Together these flags make WinForms paint through an off-screen buffer, which limits
            // flicker as rows are added and the control resizes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            // Clear resets the heights to their base values before AddInit adds two rows' worth;
            // with rows 30 pixels tall the control would end at 80 + 2 × 30 = 140.
            this.Clear();
            this.AddInit();
            Foucs();
        }

        /// <summary>
        /// 组ID
        /// </summary>
        private string groupID = "1";

        /// <summary>
        /// 组ID
        /// </summary>
        public string GroupID
        {
            // Identifier for the container; it starts as "1" and this class only stores it.
            get { return groupID; }
            set { groupID = value; }
        }

        /// <summary>
        /// 组名
        /// </summary>
        public string GroupName
        {
            // Reads and writes the group box caption, so the name is whatever text the box shows.
            get { return gpgInjection.Text; }
            set { gpgInjection.Text = value; }
        }

        /// <summary>
        /// 用法
        /// </summary>
        public string UseWayGroup
        {
            get { return txtUseWay.Text; }
            set
            {
                // Only this setter refreshes the tooltip, so long usage text can be read by
                // hovering; ClearText and MdcEntering write the text box directly.
                txtUseWay.Text = value;
                this.tipMsg.SetToolTip(this.txtUseWay, value);
            }
        }

        /// <summary>
        /// 添加显示
        /// </summary>
        /// <param name="show">bool</param>
        public void AddShow(bool show)
        {
            // Hides or shows both group-adding buttons together; hiding btnAdd also changes what
            // Enter does in the usage box.
            this.btnAdd.Visible = show;
            this.btnAddCopy.Visible = show;
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="show">bool</param>
        public void DeleteShow(bool show)
        {
            // Shows or hides the whole-group delete button only; row delete buttons are handled by
            // DeleteBtn and ModeEdit.
            this.btnClear.Visible = show;
        }

        /// <summary>
        /// 初始化子控件,2个项目
        /// </summary>
        public void AddInit()
        {
            // Always adds exactly two rows of the type matching GroupType; it does not clear
            // first, so calling it on a filled group appends two more.
            if (GroupType == 0)
            {
                InjectionGroupItem injectItem01 = new InjectionGroupItem();
                AddInjection(injectItem01);
                InjectionGroupItem injectItem02 = new InjectionGroupItem();
                AddInjection(injectItem02);
            }
            else
            {
                GroupItem injectItem01 = new GroupItem();
                AddInjection(injectItem01);
                GroupItem injectItem02 = new GroupItem();
                AddInjection(injectItem02);
            }
        }

        /// <summary>
        /// 清空内容
        /// </summary>
        public void ClearText()
        {
            // Empties each row's inputs and the usage box but keeps the rows, links and heights as
            // they are; Clear is the call that removes rows.
            foreach (Control item in ItemList)
            {
                if (item.GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                {
                    InjectionGroupItem itm = item as InjectionGroupItem;
                    itm.ClearText();
                }
                else
                {
                    GroupItem itm = item as GroupItem;
                    itm.ClearText();
                }
            }
            this.txtUseWay.Text = "";
        }

        /// <summary>
        /// 清空显示
        /// </summary>
        public void Clear()
        {
            // Drops every row and returns the three heights to their base values; the add and
            // insert paths grow these heights by one row each, so the bases must be reset before
            // rows are added again.
            ItemList.Clear();
            pnlGroupItem.Controls.Clear();
            this.Height = 80;
            gpgInjection.Height = 50;
            pnlGroupItem.Height = 2;
        }

        /// <summary>
        /// 刷新显示
        /// </summary>
        public void RefreshShow()
        {
            // Rebuilds the panel in ItemList order so that panel index i holds ItemList[i].
            pnlGroupItem.Controls.Clear();
            pnlGroupItem.Controls.AddRange(ItemList.ToArray());
        }

        /// <summary>
        /// 项目数
        /// </summary>
        public int ItemCount
        {
            // Counts panel controls, not ItemList; between an ItemList change and the next
            // RefreshShow it still reports the old count.
            get { return pnlGroupItem.Controls.Count; }
        }

        /// <summary>
        /// 添加药注入品项
        /// </summary>
        /// <param name="injectionItem">InjectionGroupItem </param>
        public void AddInjection(InjectionGroupItem injectionItem)
        {
            // Nothing is subscribed or laid out once ItemList.Count exceeds MAX_COUNT.
            if (this.ItemList.Count > MAX_COUNT) return;
            // The group handles the row's own requests: adding a row after it, deleting it,
            // looking up the usage by barcode and forwarding validation.
            injectionItem.AddItem += InsertInjection;
            injectionItem.DeleteItem += DeleteInjection;
            injectionItem.MdcEntering += MdcEntering;
            injectionItem.MdcValidated += Mdc_Validated;
            // ItemCount still counts only the rows already shown, so the new row sits directly
            // below them: with two rows 30 pixels tall, h = 2 × 30 = 60.
            int h = ItemCount * injectionItem.Height;
            injectionItem.Location = new Point(10, h);

            if (AddItem != null)
                AddItem(this, injectionItem);

            // A new row is last, so Down, Enter and Right lead from it to the usage box.
            injectionItem.FoucDownContrl = this.txtUseWay;
            injectionItem.FoucEnterContrl = this.txtUseWay;
            injectionItem.FoucRightContrl = this.txtUseWay;

            // The previous last row now points down and on Enter to the new row, and the new row
            // points up to it, keeping the chain first row to last row to usage box.
            if (ItemList.Count > 0)
            {
                InjectionGroupItem lastItem = ItemList[ItemList.Count - 1] as InjectionGroupItem;
                injectionItem.FoucUpContrl = lastItem;
                lastItem.FoucDownContrl = injectionItem;
                lastItem.FoucEnterContrl = injectionItem;
            }
            else
            {
                // The first row gets TabIndex 1 so tab order starts there.
                injectionItem.TabIndex = 1;
            }
            injectionItem.BackColor = this.BackColor;
            ItemList.Add(injectionItem);
            if (ItemList.Count == 1)
            {
                // Only the first row's delete button is toggled: hidden when it is the sole row,
                // shown once a second row exists.
                this.DeleteBtn(false);
            }
            else
            {
                this.DeleteBtn(true);
            }
            // RefreshShow puts the new row into the panel; then the panel, group box and control
            // each grow by one row height so the footer stays below the rows.
            RefreshShow();
            pnlGroupItem.Height += injectionItem.Height;
            gpgInjection.Height += injectionItem.Height;
            this.Height += injectionItem.Height;
            injectionItem.Focus();
        }

        /// <summary>
        /// 添加品项
        /// </summary>
        /// <param name="injectionItem"></param>
        public void AddInjection(GroupItem injectionItem)
        {
            // Same steps as the InjectionGroupItem overload, for GroupItem rows; the previous last
            // row is cast to GroupItem.
            if (this.ItemList.Count > MAX_COUNT) return;
            injectionItem.AddItem += InsertInjection;
            injectionItem.DeleteItem += DeleteInjection;
            injectionItem.MdcEntering += MdcEntering;
            injectionItem.MdcValidated += Mdc_Validated;
            int h = ItemCount * injectionItem.Height;
            injectionItem.Location = new Point(10, h);

            if (AddItem != null)
                AddItem(this, injectionItem);

            injectionItem.FoucDownContrl = this.txtUseWay;
            injectionItem.FoucEnterContrl = this.txtUseWay;
            injectionItem.FoucRightContrl = this.txtUseWay;

            if (ItemList.Count > 0)
            {
                GroupItem lastItem = ItemList[ItemList.Count - 1] as GroupItem;
                injectionItem.FoucUpContrl = lastItem;
                lastItem.FoucDownContrl = injectionItem;
                lastItem.FoucEnterContrl = injectionItem;
            }
            else
            {
                injectionItem.TabIndex = 1;
            }
            injectionItem.BackColor = this.BackColor;
            ItemList.Add(injectionItem);
            if (ItemList.Count == 1)
            {
                this.DeleteBtn(false);
            }
            else
            {
                this.DeleteBtn(true);
            }
            RefreshShow();
            pnlGroupItem.Height += injectionItem.Height;
            gpgInjection.Height += injectionItem.Height;
            this.Height += injectionItem.Height;
            injectionItem.Focus();
        }

        /// <summary>
        /// 插入注射项目
        /// </summary>
        /// <param name="injectionItem">InjectionGroupItem</param>
        private void InsertInjection(InjectionGroupItem injectionItem)
        {
            // 添加的位置
            if (this.ItemList.Count > MAX_COUNT) return;
            // Pos is the index of the row that raised AddItem; the new row goes right after it at
            // y = height × (Pos + 1), so after index 1 with 30-pixel rows it lands at 60.
            int Pos = ItemList.IndexOf(injectionItem);
            InjectionGroupItem newinjectionItem = new InjectionGroupItem();
            newinjectionItem.AddItem += InsertInjection;
            newinjectionItem.DeleteItem += DeleteInjection;
            newinjectionItem.MdcEntering += MdcEntering;
            newinjectionItem.MdcValidated += Mdc_Validated;
            newinjectionItem.Location = new Point(injectionItem.Location.X, injectionItem.Height * (Pos + 1));

            if (AddItem != null)
                AddItem(this, newinjectionItem);

            // The new row sits between the raising row and whatever followed it, so the raising
            // row now moves down and on Enter to the new row.
            newinjectionItem.FoucUpContrl = injectionItem;
            injectionItem.FoucDownContrl = newinjectionItem;
            injectionItem.FoucEnterContrl = newinjectionItem;

            // If a row follows, it is relinked to point up to the new row, which points down to
            // it; otherwise the new row is last and Enter leads to the usage box.
            if ((Pos) < ItemList.Count - 1)
            {
                if (ItemList[Pos + 1].GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                {
                    InjectionGroupItem lastItem = ItemList[Pos + 1] as InjectionGroupItem;
                    lastItem.FoucUpContrl = newinjectionItem;
                    newinjectionItem.FoucDownContrl = lastItem;
                    newinjectionItem.FoucEnterContrl = lastItem;
                }
                else
                {
                    GroupItem lastItem = ItemList[Pos + 1] as GroupItem;
                    lastItem.FoucUpContrl = newinjectionItem;
                    newinjectionItem.FoucDownContrl = lastItem;
                    newinjectionItem.FoucEnterContrl = lastItem;
                }
            }
            else
            {
                newinjectionItem.FoucEnterContrl = this.txtUseWay;
            }
            newinjectionItem.FoucUpContrl = injectionItem;
            newinjectionItem.BackColor = this.BackColor;
            // Inserting at Pos + 1 keeps ItemList in screen order, which RefreshShow then copies
            // to the panel.
            ItemList.Insert(Pos + 1, newinjectionItem);
            // 位移
            for (int i = Pos + 1; i < ItemCount + 1; i++)
            {
                // The panel still holds the old order here, so panel indexes Pos + 1 onward are
                // the rows below the insert point, and each moves down one row height. With three
                // rows and Pos 0, old rows 1 and 2 move from 30 and 60 to 60 and 90.
                if (ItemCount > i)
                {
                    Control control = pnlGroupItem.Controls[i];
                    int posTop = control.Location.Y + injectionItem.Height;
                    control.Location = new Point(10, posTop);
                }
            }
            if (ItemList.Count == 1)
            {
                this.DeleteBtn(false);
            }
            else
            {
                this.DeleteBtn(true);
            }

            // After the refresh the three containers grow by one row height, and focus moves to
            // the new row for typing.
            RefreshShow();
            pnlGroupItem.Height += injectionItem.Height;
            gpgInjection.Height += injectionItem.Height;
            this.Height += injectionItem.Height;
            newinjectionItem.Focus();
        }

        /// <summary>
        /// 插入项目
        /// </summary>
        /// <param name="injectionItem">GRoupItem</param>
        private void InsertInjection(GroupItem injectionItem)
        {
            // 添加的位置
            if (this.ItemList.Count > MAX_COUNT) return;
            // Same steps as the InjectionGroupItem insert, building a GroupItem row.
            int Pos = ItemList.IndexOf(injectionItem);
            GroupItem newinjectionItem = new GroupItem();
            newinjectionItem.AddItem += InsertInjection;
            newinjectionItem.DeleteItem += DeleteInjection;
            newinjectionItem.MdcEntering += MdcEntering;
            newinjectionItem.MdcValidated += Mdc_Validated;
            newinjectionItem.Location = new Point(injectionItem.Location.X, injectionItem.Height * (Pos + 1));

            if (AddItem != null)
                AddItem(this, newinjectionItem);

            newinjectionItem.FoucUpContrl = injectionItem;
            injectionItem.FoucDownContrl = newinjectionItem;
            injectionItem.FoucEnterContrl = newinjectionItem;

            if ((Pos) < ItemList.Count - 1)
            {
                if (ItemList[Pos + 1].GetType().ToString() == "InjectionGroupItem")
                {
                    InjectionGroupItem lastItem = ItemList[Pos + 1] as InjectionGroupItem;
                    lastItem.FoucUpContrl = newinjectionItem;
                    newinjectionItem.FoucDownContrl = lastItem;
                    newinjectionItem.FoucEnterContrl = lastItem;
                }
                else
                {
                    GroupItem lastItem = ItemList[Pos + 1] as GroupItem;
                    lastItem.FoucUpContrl = newinjectionItem;
                    newinjectionItem.FoucDownContrl = lastItem;
                    newinjectionItem.FoucEnterContrl = lastItem;
                }
            }
            else
            {
                newinjectionItem.FoucEnterContrl = this.txtUseWay;
            }
            newinjectionItem.FoucUpContrl = injectionItem;
            newinjectionItem.BackColor = this.BackColor;
            ItemList.Insert(Pos + 1, newinjectionItem);
            // 位移
            for (int i = Pos + 1; i < ItemCount + 1; i++)
            {
                if (ItemCount > i)
                {
                    Control control = pnlGroupItem.Controls[i];
                    int posTop = control.Location.Y + injectionItem.Height;
                    control.Location = new Point(10, posTop);
                }
            }
            if (ItemList.Count == 1)
            {
                this.DeleteBtn(false);
            }
            else
            {
                this.DeleteBtn(true);
            }

            RefreshShow();
            pnlGroupItem.Height += injectionItem.Height;
            gpgInjection.Height += injectionItem.Height;
            this.Height += injectionItem.Height;
            newinjectionItem.Focus();
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="value"></param>
        private void DeleteBtn(bool value)
        {
            // Reads ItemList[0], so at least one row must be present; each caller runs it after
            // its own ItemList change so the flag it passes matches the current count.
            if (ItemList[0].GetType().ToString().IndexOf("InjectionGroupItem") > -1)
            {
                InjectionGroupItem injectionItem = ItemList[0] as InjectionGroupItem;
                injectionItem.DeleteBtn(value);
            }
            else
            {
                GroupItem injectionItem = ItemList[0] as GroupItem;
                injectionItem.DeleteBtn(value);
            }
        }

        /// <summary>
        /// 重新连接焦点
        /// </summary>
        private void LinkRows(Control upper, Control lower)
        {
            // Points upper down and on Enter to lower, or to the usage box when no row follows,
            // and points lower up to upper.
            Control next = lower != null ? lower : this.txtUseWay;
            InjectionGroupItem upInject = upper as InjectionGroupItem;
            GroupItem upGroup = upper as GroupItem;
            if (upInject != null)
            {
                upInject.FoucDownContrl = next;
                upInject.FoucEnterContrl = next;
            }
            else if (upGroup != null)
            {
                upGroup.FoucDownContrl = next;
                upGroup.FoucEnterContrl = next;
            }
            InjectionGroupItem lowInject = lower as InjectionGroupItem;
            GroupItem lowGroup = lower as GroupItem;
            if (lowInject != null)
                lowInject.FoucUpContrl = upper;
            else if (lowGroup != null)
                lowGroup.FoucUpContrl = upper;
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="injectionItem">InjectionGroupItem</param>
        private void DeleteInjection(InjectionGroupItem injectionItem)
        {
            // The shift starts at the removed row's own index, so it and every row below move up
            // one row height; with rows at 0, 30 and 60 and the middle one removed, the last goes
            // to 30.
            int Pos = ItemList.IndexOf(injectionItem);
            for (int i = Pos; i < ItemCount; i++)
            {
                if (ItemCount > i)
                {
                    Control control = ItemList[i];
                    int posTop = control.Location.Y - injectionItem.Height;
                    control.Location = new Point(control.Location.X, posTop);
                }
            }
            // Listeners hear of the removal while the row is still in ItemList.
            if (DeleteItem != null)
                DeleteItem(this, injectionItem);
            LinkRows(Pos > 0 ? ItemList[Pos - 1] : null, Pos < ItemList.Count - 1 ? ItemList[Pos + 1] : null);
            ItemList.Remove(injectionItem);
            // With one row left its delete button hides, as in ModeEdit.
            if (ItemList.Count == 1)
            {
                this.DeleteBtn(false);
            }
            else
            {
                this.DeleteBtn(true);
            }
            // Shrinks all three heights by the removed row's height, undoing what its addition
            // added.
            RefreshShow();
            pnlGroupItem.Height -= injectionItem.Height;
            gpgInjection.Height -= injectionItem.Height;
            this.Height -= injectionItem.Height;
        }

        /// <summary>
        /// 删除项目
        /// </summary>
        /// <param name="injectionItem"></param>
        private void DeleteInjection(GroupItem injectionItem)
        {
            // Same steps as the InjectionGroupItem delete, for GroupItem rows.
            int Pos = ItemList.IndexOf(injectionItem);
            for (int i = Pos; i < ItemCount; i++)
            {
                if (ItemCount > i)
                {
                    Control control = ItemList[i];
                    int posTop = control.Location.Y - injectionItem.Height;
                    control.Location = new Point(control.Location.X, posTop);
                }
            }
            if (DeleteItem != null)
                DeleteItem(this, injectionItem);
            LinkRows(Pos > 0 ? ItemList[Pos - 1] : null, Pos < ItemList.Count - 1 ? ItemList[Pos + 1] : null);
            ItemList.Remove(injectionItem);
            if (ItemList.Count == 1)
            {
                this.DeleteBtn(false);
            }
            else
            {
                this.DeleteBtn(true);
            }
            RefreshShow();
            pnlGroupItem.Height -= injectionItem.Height;
            gpgInjection.Height -= injectionItem.Height;
            this.Height -= injectionItem.Height;
        }

        /// <summary>
        /// 添加BTN 事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the container subscribed; IsAddCopy is cleared first so the
            // handler can tell this from a copy-add.
            if (AddInjectionGroup != null)
            {
                IsAddCopy = false;
                AddInjectionGroup(this);
            }
        }

        /// <summary>
        /// 清除BTN 事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Both events fire only when a delete subscriber exists; MdcValidated follows with the
            // button as sender, so listeners can react after the delete request.
            if (DeleteInjectionGroup != null)
            {
                DeleteInjectionGroup(this);
                if (MdcValidated != null)
                {
                    MdcValidated(sender, e);
                }
            }
        }

        /// <summary>
        /// 按键事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">KeyEventArgs</param>
        private void txtUseWay_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts as the add-group button while that button is visible, as in edit mode; in
            // view mode it moves on to FoucEnterContrl.
            if (e.KeyCode == Keys.Return)
            {
                if (this.btnAdd.Visible)
                {
                    this.btnAdd_Click(null, null);
                }
                else
                {
                    if (this.FoucEnterContrl != null)
                        this.FoucEnterContrl.Focus();
                }
            }
            // Up returns to the last row of this group, the row whose down link points here.
            if (e.KeyValue == (char)Keys.Up)
            {
                ItemList[ItemList.Count - 1].Focus();
            }
            // Down leaves the group for the container-set target, if any.
            if (e.KeyValue == (char)Keys.Down)
            {
                if (this.FoucDownContrl != null)
                    this.FoucDownContrl.Focus();
            }
        }

        /// <summary>
        /// 焦点事件
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void InjectionGroup_Load(object sender, EventArgs e)
        {
            // Focuses the first row once the control loads.
            Foucs();
        }

        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void gpgInjection_Enter(object sender, EventArgs e)
        {
            // The navy caption marks the group holding focus; Leave puts it back to black.
            gpgInjection.ForeColor = Color.Navy;
            if (this.GroupEntering != null)
                this.GroupEntering(this, e);
        }

        /// <summary>
        /// 离开
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void gpgInjection_Leave(object sender, EventArgs e)
        {
            gpgInjection.ForeColor = Color.Black;
        }

        /// <summary>
        /// 复制添加按钮
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnCopyAdd_Click(object sender, EventArgs e)
        {
            if (AddInjectionGroup != null)
            {
                // IsAddCopy is set before the raise so the AddInjectionGroup handler can read it
                // from the group it receives.
                this.IsAddCopy = true;
                AddInjectionGroup(this);
                if (MdcValidated != null)
                {
                    // Validation listeners are told with null sender and args, so they must not
                    // rely on either.
                    MdcValidated(null, null);
                }
            }
        }

        /// <summary>
        /// 根据条码带出用法
        /// </summary>
        /// <param name="barCode">string</param>
        /// <param name="e">CancelEventArgs</param>
        private void MdcEntering(string barCode, CancelEventArgs e)
        {
            // Usage is filled only when the box is empty, so a usage already typed or set by an
            // earlier row is never overwritten, and the first row that enters a barcode decides
            // it.
            if (string.IsNullOrEmpty(txtUseWay.Text))
            {
                if (!string.IsNullOrEmpty(barCode))
                {
                    // The stock lookup runs only when Config.IsConnectBRIMETEC is set; otherwise
                    // barcodes leave the usage unchanged.
                    if (Config.IsConnectBRIMETEC)
                    {
                        var dt = mdcRoomBLL.GetSell(barCode);
                        if (dt.Rows.Count > 0)
                        {
                            // Takes the UseWay column of the first returned row; an empty result
                            // leaves the box empty, so a later barcode can still fill it.
                            txtUseWay.Text = dt.Rows[0]["UseWay"].ToString();
                        }
                    }
                }
            }
        }
    }
}
