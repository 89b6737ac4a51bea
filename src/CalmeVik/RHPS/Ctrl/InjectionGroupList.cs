/*
 * Shows an infusion record as a vertical stack of InjectionGroup controls inside the scrolling
 * panel pnlList, with GroupList holding them in screen order. Open loads the detail rows for an
 * InjectionID, and ShowData splits them into groups by runs of equal GroupID. Save turns the
 * groups back into ClinicInjection rows through ToGroupItemInjectionList, deletes the stored rows
 * and inserts the new ones. AddGroup and DeleteGroup keep positions, group numbers, add and delete
 * buttons and the focus links between neighbours in step, while AddItem and DeleteItem shift the
 * later groups when one group grows or shrinks. AddGroup and AddItem read this.Parent.BackColor,
 * so the control must already sit in a container; Load then adds the first empty group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Facade;
using System.Drawing;

namespace CalmeVik.RHPS.Ctrl
{
    /// <summary>
    /// 输液分组列表
    /// </summary>
    public class InjectionGroupList : UserControl
    {
        /// <summary>
        /// 最大组数
        /// </summary>
        private const int MAX_COUNT = 8;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Scrolling host for the groups; its Controls collection and GroupList are changed
        /// together in AddGroup, DeleteGroup and Clear.
        /// </summary>
        private System.Windows.Forms.Panel pnlList;

        /// <summary>
        /// 组容器
        /// </summary>
        public List<InjectionGroup> GroupList = new List<InjectionGroup>();

        /// <summary>
        /// 明细BLL
        /// </summary>
        InjectionDetailBLL injectionDetailBLL = new InjectionDetailBLL();

        /// <summary>
        /// 组状态模式
        /// </summary>
        public ModeState GroupModeState = ModeState.Edit;

        /// <summary>
        /// 组字符
        /// </summary>
        public Dictionary<string, string[]> GroupChars = new Dictionary<string, string[]>();

        /// <summary>
        /// 组字符类型
        /// </summary>
        public string GroupCharType = "①-⑨";

        /// <summary>
        /// 输液ID
        /// </summary>
        private string injectionID = "";

        /// <summary>
        /// 构造方法
        /// </summary>
        public InjectionGroupList()
        {
            InitializeComponent();
            // Double buffering with all painting in WM_PAINT reduces flicker when many groups are
            // redrawn together.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Must run before any ToGroupItemInjectionList call, because GetGroupChar looks up
            // GroupCharType in this dictionary.
            InitGroupChars();
        }

        /// <summary>
        /// 组合获取得到焦点 进行界面处理
        /// </summary>
        public event GroupEventHandler GroupEntering;

        /// <summary>
        /// Relays each group's GroupEntering to this control's subscribers, passing the group
        /// through as obj; with no subscriber nothing happens.
        /// </summary>
        private void injectionGroup_GroupEntering(object obj, EventArgs e)
        {
            if (this.GroupEntering != null)
            {
                GroupEntering(obj, e);
            }
        }

        /// <summary>
        /// 设置得到输液ID
        /// </summary>
        public string InjectionID
        {
            get { return this.injectionID; }
            set { this.injectionID = value; }
        }

        /// <summary>
        /// 初始化输液列表
        /// </summary>
        /// <param name="injectionID">输液ID</param>
        public int Open(string injectionID)
        {
            // InjectionID is stored first because Save and ToGroupItemInjectionList stamp and
            // delete rows by it.
            this.InjectionID = injectionID;

            List<ClinicInjection> list = injectionDetailBLL.GetInjectionDetail(injectionID);

            this.ShowData(list);

            // Returns the number of detail rows read, not the number of groups built.
            return list.Count;
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns>返回保存的条数</returns>
        public int Save()
        {
            int rnt = 0;

            List<ClinicInjection> injectionList = this.ToGroupItemInjectionList();

            // Every stored row for InjectionID is deleted before the emptiness check, so saving
            // with no named rows clears the record and returns 0 without touching
            // UserLogin.SaveSate.Injection.
            this.injectionDetailBLL.Delete(this.InjectionID);

            if (injectionList.Count < 1)
            {
                return 0;
            }

            UserLogin.SaveSate.Injection = true;

            //保存输液输液细节
            foreach (ClinicInjection item in injectionList)
            {
                // The result is the sum of the Insert return values; each insert is followed by a
                // 100 ms pause, so saving 5 rows takes at least half a second.
                rnt += injectionDetailBLL.Insert(item);
                System.Threading.Thread.Sleep(100);
            }

            return rnt;
        }

        /// <summary>
        /// 显示数据
        /// </summary>
        /// <param name="injectionList">ClinicInjection列表</param>
        public void ShowData(List<ClinicInjection> injectionList)
        {
            // An empty load keeps the current groups, only blanks their text, and marks the
            // injection as not saved.
            if (injectionList.Count < 1)
            {
                UserLogin.SaveSate.Injection = false;
                this.ClearText();
                return;
            }

            UserLogin.SaveSate.Injection = true;
            // A non-empty load disposes every existing group before rebuilding.
            this.Clear();

            InjectionGroup annotationGroup = new InjectionGroup();
            annotationGroup.Clear();
            InjectionGroupItem item = new InjectionGroupItem();

            foreach (ClinicInjection injection in injectionList)
            {
                // While the current group's GroupID is empty, the row seeds it here; rows whose
                // own GroupID is empty keep landing in this branch and so share one group.
                if (String.IsNullOrEmpty(annotationGroup.GroupID))
                {
                    // This GroupID and name only serve to split runs, since AddGroup renumbers
                    // each group by position, e.g. stored groups 2 and 5 become 第1组 and 第2组.
                    annotationGroup.GroupID = injection.GroupID;
                    annotationGroup.GroupName = String.Format("第{0}组", annotationGroup.GroupID);

                    if (!String.IsNullOrEmpty(injection.Usage))
                    {
                        // UseWay comes from the run's first row only; usage on later rows of the
                        // same run is ignored.
                        annotationGroup.UseWay = injection.Usage;
                    }

                    // Loaded rows carry only name, specification, count and unit; ID, RelationID,
                    // prices and UnitCode keep their defaults.
                    item = new InjectionGroupItem();
                    item.NameMdc = injection.DrugName;
                    item.Standards = injection.Standards;
                    item.Count = injection.Count;
                    item.Unit = injection.Unit;
                    annotationGroup.AddInjection(item);
                }
                else
                {
                    // Grouping follows consecutive runs, so a GroupID that reappears after a
                    // different one starts a separate group.
                    if (annotationGroup.GroupID == injection.GroupID)
                    {
                        item = new InjectionGroupItem();
                        item.NameMdc = injection.DrugName;
                        item.Standards = injection.Standards;
                        item.Count = injection.Count;
                        item.Unit = injection.Unit;
                        annotationGroup.AddInjection(item);
                    }
                    else
                    {
                        // A change of GroupID closes the current group by handing it to AddGroup
                        // before the next one starts.
                        this.AddGroup(annotationGroup);

                        annotationGroup = new InjectionGroup();
                        annotationGroup.Clear();
                        annotationGroup.GroupID = injection.GroupID;
                        annotationGroup.GroupName = String.Format("第{0}组", annotationGroup.GroupID);

                        if (!String.IsNullOrEmpty(injection.Usage))
                        {
                            annotationGroup.UseWay = injection.Usage;
                        }

                        item = new InjectionGroupItem();
                        item.NameMdc = injection.DrugName;
                        item.Standards = injection.Standards;
                        item.Count = injection.Count;
                        item.Unit = injection.Unit;
                        annotationGroup.AddInjection(item);


                    }
                }
            }

            // The last run is never closed inside the loop, so it is added here.
            this.AddGroup(annotationGroup);

        }

        /// <summary>
        /// 转换为输液列表
        /// </summary>
        /// <returns>输液列表</returns>
        public List<ClinicInjection> ToGroupItemInjectionList()
        {
            List<ClinicInjection> list = new List<ClinicInjection>();

            foreach (InjectionGroup g in this.GroupList)
            {

                // index is the group's screen position and picks its mark, e.g. the third group
                // with type ①-⑨ gets ③.
                int index = this.GroupList.IndexOf(g);

                for (int i = 0; i < g.ItemList.Count; i++)
                {
                    InjectionGroupItem item = g.ItemList[i];
                    ClinicInjection inection = new ClinicInjection();
                    inection.ID = this.InjectionID;
                    inection.Count = item.Count;
                    // DisplayIndex counts every row in the group, including blank ones dropped
                    // below, so a blank second row leaves indexes 1 and 3.
                    inection.DisplayIndex = i + 1;
                    inection.DrugName = item.NameMdc;
                    inection.GroupID = g.GroupID;

                    // Only the first row of a group carries the group mark; if that row has a
                    // blank name, the mark is dropped with it.
                    if (i == 0)
                    {
                        inection.GroupName = this.GetGroupChar(index);
                    }

                    inection.Usage = g.UseWay;
                    inection.Standards = item.Standards;
                    inection.Unit = item.Unit;

                    // Rows whose name is empty or whitespace are not returned and so not saved.
                    if (!String.IsNullOrEmpty(inection.DrugName.Trim()))
                    {
                        list.Add(inection);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 设置只读模式
        /// </summary>
        public void ModeView()
        {
            this.GroupModeState = ModeState.View;

            this.BackColor= System.Drawing.Color.White;
            this.pnlList.BackColor= System.Drawing.Color.White;

            foreach (InjectionGroup g in this.GroupList)
            {
                g.ModeView();
            }
        }

        /// <summary>
        ///  设置编辑模式
        /// </summary>
        public void ModeEdit()
        {
            foreach (InjectionGroup g in this.GroupList)
            {
                // The state is set inside the loop, so with no groups GroupModeState stays as it
                // was.
                this.GroupModeState = ModeState.Edit;
                g.ModeEdit();

                // Delete is offered only while more than one group exists, and add only on the
                // last group.
                if (this.GroupList.Count == 1)
                {
                    g.DeleteShow(false);
                }
                else
                {
                    g.DeleteShow(true);
                }

                if (g == this.GroupList[this.GroupList.Count - 1])
                {
                    g.AddShow(true);
                }
                else
                {
                    g.AddShow(false);
                }
            }
        }

        /// <summary>
        /// 为初始化的添加新组
        /// </summary>
        private void AddInit()
        {
            // Called from Load, so a fresh list starts with one empty group.
            this.AddGroup(new InjectionGroup());
        }
        /// <summary>
        /// 添加刷新
        /// </summary>
        /// <param name="injectionGroup">注射组</param>
        private void AddInit(InjectionGroup injectionGroup)
        {
            // Handler for a group's AddInjectionGroup: the requesting group hides its add button
            // and the new group is always appended at the end, whatever the requester's position.
            injectionGroup.AddShow(false);
            InjectionGroup tmpGroup = new InjectionGroup();
            //复制数据
            if (injectionGroup.IsAddCopy)
            {
                tmpGroup.Clear();
                foreach (InjectionGroupItem item in injectionGroup.ItemList)
                {
                    // With IsAddCopy, each row is copied through CreateNewInjectionGroupItem,
                    // which carries data only, and the use way is copied as well.
                    InjectionGroupItem newItem = item.CreateNewInjectionGroupItem();
                    tmpGroup.AddInjection(newItem);
                }
                tmpGroup.UseWay = injectionGroup.UseWay;
                this.AddGroup(tmpGroup);
            }
            else
            {
                this.AddGroup(tmpGroup);
            }
        }

        /// <summary>
        /// 清除
        /// </summary>
        public void Clear()
        {
            // The list is copied first because GroupList is emptied and the panel cleared before
            // the old groups are disposed.
            List<InjectionGroup> oldGroups = new List<InjectionGroup>(this.GroupList);
            this.GroupList.Clear();
            this.pnlList.Controls.Clear();
            foreach (InjectionGroup g in oldGroups)
            {
                g.Dispose();
            }
        }

        /// <summary>
        /// 获取横坐标
        /// </summary>
        /// <returns>横坐标</returns>
        public int GetPos_X()
        {
            // A temporary group is built only to read the default group width; if a group were 400
            // wide, a 549-wide list gives (549 - 400 - 20) / 2 = 64, and a narrower list gives 0.
            InjectionGroup x = new InjectionGroup();

            int pos = (this.Width - x.Width - 20) / 2;

            if (pos > 0)
            {
                return pos;
            }
            else return 0;
        }

        /// <summary>
        /// 在当前注射组后添加Item后,刷新下级
        /// </summary>
        /// <param name="injectionGroup">当前注射组</param>
        /// <param name="injectionGroupItem">注射组项</param>
        public void AddItem(InjectionGroup injectionGroup, InjectionGroupItem injectionGroupItem)
        {
            // Needs a non-null Parent. Only groups after injectionGroup move, each down by the new
            // row's height; if injectionGroup is not in GroupList, IndexOf gives -1 and every
            // group moves.
            injectionGroup.BackColor = this.Parent.BackColor;
            injectionGroupItem.BackColor = this.Parent.BackColor;

            int id = this.GroupList.IndexOf(injectionGroup);
            for (int i = id + 1; i < this.GroupList.Count; i++)
            {
                Control g = this.GroupList[i];

                g.Location = new System.Drawing.Point(GetPos_X(), g.Location.Y + injectionGroupItem.Height);
            }
        }

        /// <summary>
        /// 删除Item刷新
        /// </summary>
        /// <param name="injectionGroup">注射组</param>
        /// <param name="injectionGroupItem">注射组项</param>
        public void DeleteItem(InjectionGroup injectionGroup, InjectionGroupItem injectionGroupItem)
        {
            // Mirror of AddItem: later groups move up by the removed row's height.
            int id = this.GroupList.IndexOf(injectionGroup);
            for (int i = id + 1; i < this.GroupList.Count; i++)
            {
                Control g = this.GroupList[i];

                g.Location = new System.Drawing.Point(GetPos_X(), g.Location.Y - injectionGroupItem.Height);
            }
        }

        /// <summary>
        /// 添加注射组
        /// </summary>
        /// <param name="injectionGroup">注射组</param>
        public void AddGroup(InjectionGroup injectionGroup)
        {
            //最大

            if (this.GroupList.Count > MAX_COUNT)
                return;

            //绑定增删组事件
            injectionGroup.AddInjectionGroup += new InjectionGroup.InjectionHandler(this.AddInit);

            // The list handles adding and deleting of groups and rows for every group it holds,
            // and forwards GroupEntering.
            injectionGroup.DeleteInjectionGroup += new InjectionGroup.InjectionHandler(this.DeleteGroup);

            //绑定增删InjectionItem事件
            injectionGroup.AddItem += new InjectionGroup.InjectionItemHandler(this.AddItem);

            injectionGroup.DeleteItem += new InjectionGroup.InjectionItemHandler(this.DeleteItem);

            injectionGroup.GroupEntering += new InjectionGroup.GroupEventHandler(this.injectionGroup_GroupEntering);

            // Needs a non-null Parent, like AddItem.
            injectionGroup.SetBackColor(this.Parent.BackColor);

            // The number is the position the group is about to take, e.g. with two groups present
            // the new one becomes 3 and 第3组.
            injectionGroup.GroupID = Convert.ToString(this.GroupList.Count + 1);
            injectionGroup.GroupName = String.Format("第{0}组", injectionGroup.GroupID);

            if (this.GroupList.Count > 0)
            {
                InjectionGroup lastGroup = this.GroupList[this.GroupList.Count - 1];
                // Each group overlaps the one above by 10 pixels; DeleteGroup adds the same 10
                // back when shifting.
                injectionGroup.Location = new System.Drawing.Point(GetPos_X(), lastGroup.Location.Y + lastGroup.Height - 10);
                this.GroupList[0].DeleteShow(true);

                // Down and Enter leaving the previous last group now land on the new group, and Up
                // from the new group's first row goes back to it.
                lastGroup.FoucDownContrl = injectionGroup;

                lastGroup.FoucEnterContrl = injectionGroup;//将键盘事件传播给下一个组

                if (injectionGroup.ItemList.Count > 0)
                {
                    injectionGroup.ItemList[0].FoucUpContrl = lastGroup;
                }
            }
            else
            {
                injectionGroup.Location = new System.Drawing.Point(GetPos_X(), 0);
                injectionGroup.DeleteShow(false);
            }

            // Only the first group and the previous last group change buttons here; a first group
            // gets add shown and delete hidden, while a later new group keeps its buttons as
            // InjectionGroup sets them.
            if (this.GroupList.Count > 1)
            {
                this.GroupList[0].DeleteShow(true);
                this.GroupList[this.GroupList.Count - 1].AddShow(false);
            }
            else
            {
                if (this.GroupList.Count > 0)
                {
                    this.GroupList[0].DeleteShow(true);
                    this.GroupList[0].AddShow(false);
                }
                else
                {
                    injectionGroup.AddShow(true);
                    injectionGroup.DeleteShow(false);
                }
            }

            // The MAX_COUNT check runs before this add, so a group is refused only once nine
            // exist; a refused group is returned without events, position or display.
            this.GroupList.Add(injectionGroup);
            this.pnlList.Controls.Add(injectionGroup);

            this.RefreshGroup();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void RefreshGroup()
        {
            // Re-centres every panel child for the current width and forces a 9-point font on
            // children, panel and this control, creating a new font only where the size differs.
            foreach (Control item in this.pnlList.Controls)
            {
                item.Location = new Point(GetPos_X(), item.Location.Y);
                if (item.Font.Size != 9F)
                    item.Font = new Font(item.Font.FontFamily, 9);
            }

            if (this.pnlList.Font.Size != 9F)
                this.pnlList.Font = new Font(this.pnlList.Font.FontFamily, 9);
            if (this.Font.Size != 9F)
                this.Font = new Font(this.Font.FontFamily, 9);
        }

        /// <summary>
        /// 清除内容
        /// </summary>
        public void ClearText()
        {
            foreach (InjectionGroup g in this.GroupList)
            {
                g.ClearText();
            }
        }

        /// <summary>
        /// 删除注射组
        /// </summary>
        /// <param name="injectionGroup">注射组</param>
        public void DeleteGroup(InjectionGroup injectionGroup)
        {
            // Later groups move up by the deleted group's height less the 10-pixel overlap and are
            // renumbered by old index, e.g. deleting the second of three turns the third into 第2组.
            int id = this.GroupList.IndexOf(injectionGroup);
            for (int i = id + 1; i < this.GroupList.Count; i++)
            {
                InjectionGroup g = this.GroupList[i];
                g.Location = new System.Drawing.Point(GetPos_X(), g.Location.Y - injectionGroup.Height + 10);
                g.GroupID = Convert.ToString(i);

                g.GroupName = String.Format("第{0}组", i);
            }

            // The group is removed from GroupList and the panel and then disposed, so the caller
            // must not reuse it.
            this.GroupList.Remove(injectionGroup);
            this.pnlList.Controls.Remove(injectionGroup);
            injectionGroup.Dispose();

            // Afterwards the last group shows add, and shows delete only while more than one group
            // remains.
            if (this.GroupList.Count > 1)
            {
                this.GroupList[this.GroupList.Count - 1].DeleteShow(true);
                this.GroupList[this.GroupList.Count - 1].AddShow(true);
            }
            else
            {
                if (this.GroupList.Count > 0)
                {
                    this.GroupList[0].DeleteShow(false);
                    this.GroupList[0].AddShow(true);
                }
            }
        }

        /// <summary>
        /// Each key maps to the marks for one GroupCharType; ①-⑨ holds ten marks and the others
        /// twelve, more than the nine groups AddGroup accepts.
        /// </summary>
        private void InitGroupChars()
        {
            string[] chars;
            chars = new string[12] { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ", "Ⅺ", "Ⅻ" };
            this.GroupChars.Add("Ⅰ-Ⅸ", chars);

            chars = new string[10] { "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩" };
            this.GroupChars.Add("①-⑨", chars);

            chars = new string[12] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };
            this.GroupChars.Add("1-9", chars);

            chars = new string[12] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l" };
            this.GroupChars.Add("a-i", chars);
        }

        private string GetGroupChar(int index)
        {
            // Throws KeyNotFoundException when GroupCharType is not a key above, and
            // IndexOutOfRangeException when index runs past the chosen array.
            return this.GroupChars[this.GroupCharType][index];
        }

        public delegate void GroupEventHandler(object sender, EventArgs e);

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void InjectionGroupList_Load(object sender, EventArgs e)
        {
            AddInit();
        }

        public void ResizePnal()
        {
            // Sizes the panel to cover the whole control from the origin.
            this.pnlList.Width = this.Width;
            this.pnlList.Height = this.Height;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlList = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlList
            // 
            this.pnlList.AutoScroll = true;
            this.pnlList.BackColor = System.Drawing.Color.White;
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 0);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(549, 275);
            this.pnlList.TabIndex = 1;
            // 
            // InjectionGroupList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlList);
            this.Name = "InjectionGroupList";
            this.Size = new System.Drawing.Size(549, 275);
            this.Load += new System.EventHandler(this.InjectionGroupList_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
