/*
 * A user control holding one group of InjectionGroupItem rows, stacked in a panel above a footer
 * with a usage text box and add, copy-add and delete buttons. ItemList is the ordered row list.
 * Every add, insert or delete relinks the neighbours' up, down and Enter focus targets, rebuilds
 * the panel from ItemList and resizes panel, group box and control by one row height. Row changes
 * and button clicks are raised as events so a parent can manage groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CalmeVik.ZALRIMEX.Ctrl
{
    public class InjectionGroup : UserControl
    {
        /// <summary>
        /// Add and insert return only once ItemList.Count exceeds this value, so a group can reach
        /// 9 rows.
        /// </summary>
        private const int MAX_COUNT = 8;

        /// <summary>
        /// 点击添加或删除组按钮时生成的事件处理委派
        /// </summary>
        /// <param name="InjectionGroup"></param>
        public delegate void InjectionHandler(InjectionGroup InjectionGroup);

        /// <summary>
        /// 组获得焦点时的事件处理委派
        /// </summary>
        public delegate void GroupEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Raised by the delete button with this group. The control does not remove itself.
        /// </summary>
        public event InjectionHandler DeleteInjectionGroup;

        /// <summary>
        /// Raised by both add buttons. Handlers read IsAddCopy to tell a plain add from a copy add.
        /// </summary>
        public event InjectionHandler AddInjectionGroup;

        /// <summary>
        /// 添加或删除一条静滴时生成的事件处理委派
        /// </summary>
        /// <param name="InjectionGroup"></param>
        /// <param name="injectionItem"></param>
        public delegate void InjectionItemHandler(InjectionGroup InjectionGroup, InjectionGroupItem injectionItem);

        /// <summary>
        /// Raised with the row before it leaves ItemList, so handlers still find it there.
        /// </summary>
        public event InjectionItemHandler DeleteItem;

        /// <summary>
        /// Raised before the new row joins ItemList. The constructor's two rows are added before
        /// anyone can subscribe, so they never raise it.
        /// </summary>
        public event InjectionItemHandler AddItem;


        /// <summary>
        /// 组获得焦点时触发
        /// </summary>
        public event GroupEventHandler GroupEntering;

        ///设置颜色

        public void SetBackColor(Color backColr)
        {
            this.BackColor = backColr;
            this.pnlGroupItem.BackColor = backColr;
            this.gpbFoot.BackColor = backColr;
            this.gpgInjection.BackColor = backColr;
            // Only rows already in the panel are recoloured. Rows added later take BackColor when
            // they are added or inserted.
            foreach (Control injection in pnlGroupItem.Controls)
            {
                injection.BackColor = backColr;
            }
        }
        //添加是否复制属性
        public bool IsAddCopy = false;
        #region 焦点控制

        /// <summary>
        /// Focus target read by txtUseWay_KeyDown when Enter is pressed while the add button is
        /// hidden.
        /// </summary>
        Control enterFoucCtrl = null;

        /// <summary>
        /// 回车按下时焦点控件。
        /// </summary>
        public Control FoucEnterContrl
        {
            get { return this.enterFoucCtrl; }
            set { this.enterFoucCtrl = value; }
        }

        Control upFoucCtrl = null;

        /// <summary> 
        /// 上按下时焦点控件。
        /// </summary>
        public Control FoucUpContrl
        {
            get { return this.upFoucCtrl; }
            set { this.upFoucCtrl = value; }
        }

        /// <summary>
        /// Focus target for the Down key in txtUseWay.
        /// </summary>
        Control downFoucCtrl = null;

        /// <summary>
        /// 下按下时焦点控件。
        /// </summary>
        public Control FoucDownContrl
        {
            get { return this.downFoucCtrl; }
            set { this.downFoucCtrl = value; }
        }

        Control rightFoucCtrl = null;
        /// <summary>
        /// 右按下时焦点控件。
        /// </summary>
        public Control FoucRightContrl
        {
            get { return this.rightFoucCtrl; }
            set { this.rightFoucCtrl = value; }
        }

        Control leftFoucCtrl = null;

        /// <summary>
        /// 左按下时焦点控件。
        /// </summary>
        public Control FoucLeftContrl
        {
            get { return this.leftFoucCtrl; }
            set { this.leftFoucCtrl = value; }
        }

        /// <summary>
        /// 焦点默认放在第一项
        /// </summary>
        private void Foucs()
        {
            // Does nothing on an empty list. Called from the constructor and again at Load.
            if (ItemList.Count > 0)
            {
                ItemList[0].Focus();
            }
        }

        #endregion

        #region 样式

        /// <summary>
        /// 显示样式
        /// </summary>
        public void ModeView()
        {
            // Read-only look: the footer buttons are hidden, txtUseWay is flattened and locked,
            // and each row switches to its own view mode with the group's background.
            BackColor = Color.White;
            this.gpgInjection.BackColor = Color.White;
            this.gpbFoot.BackColor = Color.White;
            this.pnlGroupItem.BackColor = Color.White;
            label1.BackColor = Color.White;
            foreach (InjectionGroupItem item in ItemList)
            {
                item.BackColor = BackColor;
                item.ModeView();
            }
            btnAdd.Visible = false;
            btnAddCopy.Visible = false;
            btnClear.Visible = false;
            txtUseWay.BorderStyle = BorderStyle.None;
            txtUseWay.ReadOnly = true;
            txtUseWay.BackColor = this.BackColor;
        }

        /// <summary>
        /// 编辑样式
        /// </summary>
        public void ModeEdit()
        {
            // Each row gets DeleteBtn(false) when it is the only row and true otherwise, then the
            // footer becomes editable again.
            foreach (InjectionGroupItem item in ItemList)
            {
                item.ModeEdit();
                if (ItemList.Count == 1)
                {
                    item.DeleteBtn(false);
                }
                else
                {
                    item.DeleteBtn(true);
                }
            }
            btnAdd.Visible = true;
            btnAddCopy.Visible = true;
            btnClear.Visible = true;
            txtUseWay.BorderStyle = BorderStyle.FixedSingle;
            txtUseWay.ReadOnly = false;
            txtUseWay.BackColor = Color.White;
        }
        #endregion

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.gpgInjection = new System.Windows.Forms.GroupBox();
            this.pnlGroupItem = new System.Windows.Forms.Panel();
            this.gpbFoot = new System.Windows.Forms.Panel();
            this.btnAddCopy = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtUseWay = new System.Windows.Forms.TextBox();
            this.gpgInjection.SuspendLayout();
            this.gpbFoot.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpgInjection
            // 
            this.gpgInjection.BackColor = System.Drawing.Color.White;
            this.gpgInjection.Controls.Add(this.pnlGroupItem);
            this.gpgInjection.Controls.Add(this.gpbFoot);
            this.gpgInjection.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.gpgInjection.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gpgInjection.Location = new System.Drawing.Point(3, 14);
            this.gpgInjection.Name = "gpgInjection";
            this.gpgInjection.Size = new System.Drawing.Size(447, 73);
            this.gpgInjection.TabIndex = 0;
            this.gpgInjection.TabStop = false;
            this.gpgInjection.Text = "第1组";
            this.gpgInjection.Enter += new System.EventHandler(this.gpgInjection_Enter);
            this.gpgInjection.Leave += new System.EventHandler(this.gpgInjection_Leave);
            // 
            // pnlGroupItem
            // 
            this.pnlGroupItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGroupItem.Location = new System.Drawing.Point(3, 17);
            this.pnlGroupItem.Name = "pnlGroupItem";
            this.pnlGroupItem.Size = new System.Drawing.Size(441, 21);
            this.pnlGroupItem.TabIndex = 6;
            // 
            // gpbFoot
            // 
            this.gpbFoot.Controls.Add(this.btnAddCopy);
            this.gpbFoot.Controls.Add(this.btnClear);
            this.gpbFoot.Controls.Add(this.btnAdd);
            this.gpbFoot.Controls.Add(this.label1);
            this.gpbFoot.Controls.Add(this.txtUseWay);
            this.gpbFoot.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gpbFoot.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gpbFoot.Location = new System.Drawing.Point(3, 38);
            this.gpbFoot.Name = "gpbFoot";
            this.gpbFoot.Size = new System.Drawing.Size(441, 32);
            this.gpbFoot.TabIndex = 5;
            // 
            // btnAddCopy
            // 
            this.btnAddCopy.BackColor = System.Drawing.SystemColors.Control;
            this.btnAddCopy.Location = new System.Drawing.Point(373, 2);
            this.btnAddCopy.Name = "btnAddCopy";
            this.btnAddCopy.Size = new System.Drawing.Size(65, 27);
            this.btnAddCopy.TabIndex = 19;
            this.btnAddCopy.Text = "复制添加";
            this.btnAddCopy.UseVisualStyleBackColor = false;
            this.btnAddCopy.Click += new System.EventHandler(this.btnCopyAdd_Click);
            // 
            // btnClear
            // 
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.Image = global::CalmeVik.ZALRIMEX.Ctrl.Properties.Resources.advance_cut;
            this.btnClear.Location = new System.Drawing.Point(69, 5);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(21, 21);
            this.btnClear.TabIndex = 18;
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.SystemColors.Control;
            this.btnAdd.Location = new System.Drawing.Point(317, 2);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 27);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "添加组";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(92, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "用法：";
            // 
            // txtUseWay
            // 
            this.txtUseWay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtUseWay.Location = new System.Drawing.Point(136, 6);
            this.txtUseWay.Name = "txtUseWay";
            this.txtUseWay.Size = new System.Drawing.Size(174, 21);
            this.txtUseWay.TabIndex = 9;
            this.txtUseWay.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtUseWay_KeyDown);
            // 
            // InjectionGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gpgInjection);
            this.Name = "InjectionGroup";
            this.Size = new System.Drawing.Size(453, 92);
            this.Load += new System.EventHandler(this.InjectionGroup_Load);
            this.gpgInjection.ResumeLayout(false);
            this.gpbFoot.ResumeLayout(false);
            this.gpbFoot.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gpgInjection;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtUseWay;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel gpbFoot;
        private System.Windows.Forms.Panel pnlGroupItem;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnAddCopy;

        #region 属性and 方法

        public InjectionGroup()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Double buffering reduces flicker while rows are moved and the panel is rebuilt.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Clear sets the base heights (control 80, group box 50, panel 2) that each added row
            // grows. AddInit then adds the first two rows.
            Clear();
            AddInit();

            Foucs();
        }

        /// <summary>
        /// 器械组组号
        /// </summary>
        private string groupID;

        /// <summary>
        /// 器械组组号
        /// </summary>
        public string GroupID
        {
            get { return groupID; }
            set { groupID = value; }
        }

        /// <summary>
        /// 组名称
        /// </summary>
        public string GroupName
        {
            get { return this.gpgInjection.Text; }
            // Writes straight to the group box caption, so the visible title changes.
            set { this.gpgInjection.Text = value; }
        }


        /// <summary>
        /// 用法
        /// </summary>
        public string UseWay
        {
            get { return this.txtUseWay.Text; }
            set { this.txtUseWay.Text = value; }
        }

        /// <summary>
        /// 设置“添加”按钮显示
        /// </summary>
        /// <param name="show"></param>
        public void AddShow(bool show)
        {
            // Both add buttons switch together. btnAdd's visibility also decides what Enter does
            // in txtUseWay.
            this.btnAdd.Visible = show;
            btnAddCopy.Visible = show;
        }

        /// <summary>
        /// 设置“删除”按钮显示
        /// </summary>
        /// <param name="show"></param>
        public void DeleteShow(bool show)
        {
            this.btnClear.Visible = show;
        }

        /// <summary>
        /// 初始化静滴
        /// </summary>
        public void AddInit()
        {
            // Appends two blank rows. A second call adds two more rather than resetting.
            InjectionGroupItem item = new InjectionGroupItem();
            AddInjection(item);
            item = new InjectionGroupItem();
            AddInjection(item);
        }

        /// <summary>
        /// 清空控件文本
        /// </summary>
        public void ClearText()
        {
            // Empties the text of every row and the usage box, but keeps the rows and the layout.
            foreach (InjectionGroupItem item in ItemList)
            {
                item.ClearText();
            }
            txtUseWay.Text = "";
        }

        /// <summary>
        /// 清空控件
        /// </summary>
        public void Clear()
        {
            // Drops all rows from both the list and the panel and returns the three heights to
            // their empty base.
            ItemList.Clear();
            pnlGroupItem.Controls.Clear();
            Height = 80;
            this.gpgInjection.Height = 50;
            this.pnlGroupItem.Height = 2;
        }

        /// <summary>
        /// 刷新 控件
        /// </summary>
        public void RefreshShow()
        {
            // Re-adds every row in ItemList order, so panel indexes match list indexes after an
            // insert or delete.
            pnlGroupItem.Controls.Clear();
            pnlGroupItem.Controls.AddRange(ItemList.ToArray());
        }

        public int ItemCount
        {
            // Counts panel children rather than ItemList. AddInjection reads it before the new row
            // is in the panel.
            get { return pnlGroupItem.Controls.Count; }
        }


        public List<InjectionGroupItem> ItemList = new List<InjectionGroupItem>();

        /// <summary>
        ///  添加一条静滴
        /// </summary>
        /// <param name="injectionItem"></param>
        public void AddInjection(InjectionGroupItem injectionItem)
        {
            if (ItemList.Count > MAX_COUNT) return;

            // The row asks this group to insert a row after it, or to delete it, through these
            // handlers.
            injectionItem.AddItem += new InjectionGroupItem.InjectionHandler(InsertInjection);
            injectionItem.DeleteItem += new InjectionGroupItem.InjectionHandler(DeleteInjection);
            // The new row goes below the existing ones at x 40. E.g. two rows of height h already
            // shown put it at y = 2h.
            int itemY = ItemCount*injectionItem.Height;
            injectionItem.Location = new Point(40, itemY);
            if (AddItem != null)
            {
                AddItem(this, injectionItem);/*通知父控件添加一条录入*/
            }


            // As the new last row, its Down, Enter and Right keys lead to the usage box. The
            // previous last row is then pointed at it.
            injectionItem.FoucDownContrl = txtUseWay;
            injectionItem.FoucEnterContrl = txtUseWay;
            injectionItem.FoucRightContrl = txtUseWay;

            if (ItemList.Count > 0)
            {
                InjectionGroupItem lastItem = ItemList[ItemList.Count - 1];
                injectionItem.FoucUpContrl = lastItem;

                lastItem.FoucDownContrl = injectionItem;
                lastItem.FoucEnterContrl = injectionItem;
            }
            else
            {
                // Only the first row is given TabIndex 1 here.
                injectionItem.TabIndex = 1;              
            }
            injectionItem.BackColor = BackColor;
            ItemList.Add(injectionItem);
            // Only ItemList[0] gets DeleteBtn: false while it is the single row, true once a
            // second row exists.
            if (ItemList.Count == 1)
            {

                ItemList[0].DeleteBtn(false);
            }
            else
            {
                ItemList[0].DeleteBtn(true);
            }
            RefreshShow();

            // The panel, group box and control each grow by one row height, keeping the
            // bottom-docked footer below the rows.
            this.pnlGroupItem.Height += injectionItem.Height;
            this.gpgInjection.Height += injectionItem.Height;
            Height += injectionItem.Height;

            // Focus moves to the new row so entry continues there.
            injectionItem.Focus();
        }

        /// <summary>
        /// 插入一条静滴信息
        /// </summary>
        /// <param name="injectionItem"></param>
        private void InsertInjection(InjectionGroupItem injectionItem)
        {
            // Reached through a row's AddItem event. The new row goes directly after the given
            // row.
            if (ItemList.Count > MAX_COUNT) return;

            int index = ItemList.IndexOf(injectionItem);

            InjectionGroupItem newItem = new InjectionGroupItem();
            newItem.AddItem += new InjectionGroupItem.InjectionHandler(InsertInjection);
            newItem.DeleteItem += new InjectionGroupItem.InjectionHandler(DeleteInjection);

            // Placed one row below the source row. E.g. inserting after index 1 puts it at y = 2 ×
            // row height.
            newItem.Location = new Point(injectionItem.Location.X, injectionItem.Height*(index + 1));
            if (AddItem != null)
            {
                AddItem(this, newItem);/*通知父控件添加一条录入*/
            }
            newItem.FoucUpContrl = injectionItem;

            injectionItem.FoucDownContrl = newItem;
            injectionItem.FoucEnterContrl = newItem;

            // Between two rows, the new row takes over both links. After the last row, it points
            // at the usage box like a new last row in AddInjection.
            if (index < ItemList.Count - 1)
            {
                InjectionGroupItem nextItem = ItemList[index + 1];
                nextItem.FoucUpContrl = newItem;
                newItem.FoucDownContrl = nextItem;
                newItem.FoucEnterContrl = nextItem;
            }
            else
            {
                newItem.FoucEnterContrl = txtUseWay;
                newItem.FoucDownContrl = txtUseWay;
                newItem.FoucRightContrl = txtUseWay;
            }
            newItem.FoucUpContrl = injectionItem;

            newItem.BackColor = BackColor;
            ItemList.Insert(index + 1, newItem);
            // The panel still holds the old order here, so children from index+1 on are the rows
            // after the source, and each moves down one row. E.g. rows at 0, h and 2h with an
            // insert after the first become 0, h (new), 2h and 3h.
            for (int i = index + 1; i < (ItemCount + 1); i++)
            {
                if (ItemCount > i)
                {
                    Control ot = pnlGroupItem.Controls[i];
                    int y = ot.Location.Y + injectionItem.Height;
                    ot.Location = new Point(40, y);
                }
            }
            if (ItemList.Count == 1)
            {
                ItemList[0].DeleteBtn(false);
            }
            else
            {
                ItemList[0].DeleteBtn(true);
            }
            // The rebuild puts the new row into the panel at its list position.
            RefreshShow();
            pnlGroupItem.Height += injectionItem.Height;
            gpgInjection.Height += injectionItem.Height;
            Height += injectionItem.Height;
            newItem.Focus();
        }

        /// <summary>
        /// 删除一条静滴
        /// </summary>
        /// <param name="injectionItem"></param>
        private void DeleteInjection(InjectionGroupItem injectionItem)
        {
            // Reached through a row's DeleteItem event.
            int dIndex = ItemList.IndexOf(injectionItem);
            // The deleted row and every row after it move up one row height. E.g. rows at 0, h and
            // 2h with the middle one deleted leave the last at h.
            for (int i = dIndex; i < ItemCount; i++)
            {
                if (ItemCount > i)
                {
                    Control ot = ItemList[i];
                    int y = ot.Location.Y - injectionItem.Height;
                    ot.Location = new Point(ot.Location.X, y);
                }
            }
            if (DeleteItem != null)
            {
                DeleteItem(this, injectionItem); /*通知父控件删除这条记录*/
            }
            // Neighbours are read before Remove, while dIndex still points at the deleted row.
            // Deleting the first row sets the next row's Up target to null.
            InjectionGroupItem prevItem = dIndex > 0 ? ItemList[dIndex - 1] : null;
            InjectionGroupItem nextItem = (dIndex >= 0 && dIndex < ItemList.Count - 1) ? ItemList[dIndex + 1] : null;
            if (nextItem != null)
            {
                nextItem.FoucUpContrl = prevItem;
            }
            if (prevItem != null)
            {
                if (nextItem != null)
                {
                    prevItem.FoucDownContrl = nextItem;
                    prevItem.FoucEnterContrl = nextItem;
                }
                else
                {
                    // The previous row becomes the last row, so its keys lead to the usage box.
                    prevItem.FoucDownContrl = txtUseWay;
                    prevItem.FoucEnterContrl = txtUseWay;
                    prevItem.FoucRightContrl = txtUseWay;
                }
            }
            ItemList.Remove(injectionItem);
            if (ItemList.Count == 1)
            {
                ItemList[0].DeleteBtn(false);
            }
            else
            {
                ItemList[0].DeleteBtn(true);
            }
            // The rebuild drops the deleted row from the panel.
            RefreshShow();
            // Mirrors the growth in AddInjection, using the deleted row's height.
            pnlGroupItem.Height -= injectionItem.Height;
            gpgInjection.Height -= injectionItem.Height;
            Height -= injectionItem.Height;
        }

        /// <summary>
        /// 点击"添加"按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing. IsAddCopy is set before raising, so a
            // handler sees false here and true from the copy button.
            if (AddInjectionGroup != null)
            {
                IsAddCopy = false;
                AddInjectionGroup(this);
            }
        }

        /// <summary>
        /// 点击"删除"按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (DeleteInjectionGroup != null)
            {
                DeleteInjectionGroup(this);
            }
        }

        /// <summary>
        /// 回车“添加”
        /// </summary>
        private void txtUseWay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // btnAdd is hidden by ModeView or AddShow(false), which makes Enter plain
                // navigation.
                if (this.btnAdd.Visible)
                {
                    btnAdd_Click(null, null);
                }
                else
                {
                    if (FoucEnterContrl != null)
                    {
                        FoucEnterContrl.Focus();
                    }
                }
            }
            if(e.KeyCode==Keys.Up)
            {
                // Up goes back to the last row, the row whose Down target is this box.
                ItemList[ItemList.Count-1].Focus();
            }
            if(e.KeyCode==Keys.Down)
            {
                // Down follows the target the owner assigned, when there is one.
                if(FoucDownContrl!=null)
                {
                    FoucDownContrl.Focus();
                }
            }
        }
        #endregion

        private void InjectionGroup_Load(object sender, EventArgs e)
        {
            // Focus is tried again here because the constructor runs before the control is shown.
            Foucs();
        }

        private void gpgInjection_Enter(object sender, EventArgs e)
        {
            // A navy caption marks the group that holds focus, and Leave restores black.
            // GroupEntering tells the parent which group became active.
            this.gpgInjection.ForeColor = Color.Navy;
            if (GroupEntering != null)
                GroupEntering(this, e);
        }

        private void gpgInjection_Leave(object sender, EventArgs e)
        {
            this.gpgInjection.ForeColor = Color.Black;
        }

        private void btnCopyAdd_Click(object sender, EventArgs e)
        {
            if (AddInjectionGroup != null)
            {
                // Same path as btnAdd_Click, but the request is flagged as a copy.
                IsAddCopy = true;
                AddInjectionGroup(this);
            }
        }
    }
}
