/*
 * Shows a prescription's detail rows as a vertical stack of group controls inside a scrolling
 * panel, converting between stored detail records and on-screen groups in both directions. Open
 * loads records by ID and hands them to ShowData, which starts a new group each time the GroupID
 * changes and computes each row's price and cost sums. Save flattens the groups back through
 * ToGroupItemInjectionList, deletes the stored rows for InjectionID and inserts the new ones. Each
 * group raises add, copy, delete and resize events that this list handles, shifting later groups
 * up or down and renumbering them. GroupType chooses between injection rows (0) and treatment rows
 * (1) throughout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 注射组列表控件
    /// </summary>
    public class InjectionGroupList : UserControl
    {
        #region 常量及字段声明
        /// <summary>
        /// AddGroup checks the count before adding and returns only when more than this many groups
        /// are already listed, so up to nine groups can be added.
        /// </summary>
        private const int MAX_COUNT = 8;
        #endregion

        #region 事件及事件处理
        /// <summary>
        /// Delegate for GroupEntering, which passes on each child group's own GroupEntering event
        /// with that group's sender.
        /// </summary>
        public delegate void GroupEventHandler(object sender, EventArgs e);
        public event GroupEventHandler GroupEntering;
        /// <summary>
        /// Passes on the MdcValidated event of any child group to the host form.
        /// </summary>
        public event EventHandler MdcValidated;
        #endregion

        private System.Windows.Forms.Panel pnlList;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the control and its children.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.pnlList.Size = new System.Drawing.Size(491, 275);
            this.pnlList.TabIndex = 1;
            // 
            // InjectionGroupList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlList);
            this.Name = "InjectionGroupList";
            this.Size = new System.Drawing.Size(491, 275);
            this.Load += new System.EventHandler(this.InjectionGroupList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 界面的宽度和高度
        /// </summary>
        public void ResizePnal()
        {
            // Resizes the panel to the control's current size and puts it back at the top-left
            // corner, for hosts that resize the control themselves.
            pnlList.Width = this.Width;
            pnlList.Height = this.Height;
            pnlList.Location = new Point(0, 0);
        }


        #region 事件


        /// <summary>
        /// The groups in display order, matching the order of pnlList's group controls. A group's
        /// index here, not its stored GroupID, decides the group number that Save writes.
        /// </summary>
        public List<InjectionGroup> GroupList = new List<InjectionGroup>();
        /// <summary>
        /// Data-access object used by Open to read detail rows and by Save to delete and insert
        /// them.
        /// </summary>
        NormeTra.RHPS.BLL.InjectionDetailBLL injectionDetailBLL = new NormeTra.RHPS.BLL.InjectionDetailBLL();
        /// <summary>
        /// Set by ModeView and ModeEdit to record the control's current display mode.
        /// </summary>
        public ModeState GroupModeState = ModeState.Edit;

        public InjectionGroupList()
        {
            InitializeComponent();
            // Double-buffered painting cuts flicker while many child groups are moved during add
            // and delete.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // The group symbol sets must be filled before ToGroupItemInjectionList calls
            // GetGroupChar.
            InitGroupChars();
        }


        /// <summary>
        /// Passes a child group's GroupEntering on to subscribers. If nothing is subscribed the
        /// call does nothing.
        /// </summary>
        void injectionGroup_GroupEntering(object obj, EventArgs e)
        {
            if (GroupEntering != null)
                GroupEntering(obj, e);
        }

        /// <summary>
        /// Passes a child group's MdcValidated on to subscribers, keeping the original sender.
        /// </summary>
        private void Mdc_Validated(object sender, EventArgs e)
        {
            if (MdcValidated != null)
                MdcValidated(sender, e);
        }

        private string injectionID = "";
        /// <summary>
        /// Prescription ID set by Open. Save uses it both as the PrescriptionID of every row and as
        /// the key for deleting the old rows.
        /// </summary>
        public string InjectionID
        {
            get { return injectionID; }
            set { injectionID = value; }
        }
        /// <summary>
        /// 打开注射明细列表
        /// </summary>
        /// <param name="injectionID">注射单ID</param>
        /// <returns>成功加载的明细记录总数</returns>
        public int Open(string injectionID)
        {
            // A null or empty ID clears the text in the existing groups, keeps InjectionID
            // unchanged and loads nothing.
            if (string.IsNullOrEmpty(injectionID))
            {
                this.ClearText();
                return 0;
            }
            InjectionID = injectionID;
            // The rows are passed to ShowData in the order the data layer returns them, and
            // ShowData relies on rows of one group coming next to each other.
            List<NormeTra.RHPS.Model.ClinicInjection> itemList = injectionDetailBLL.GetInjectionDetail(injectionID);
            ShowData(itemList);
            return itemList.Count;
        }


        /// <summary>
        /// 保存数据
        /// </summary>
        /// <returns>成功保存的记录总数</returns>
        public int Save()
        {
            int insertCount = 0;
            // Rows with a blank name are already left out here.
            List<NormeTra.RHPS.Model.ClinicInjection> itemList = ToGroupItemInjectionList();
            // With nothing to save, the method deletes the rows already stored for InjectionID,
            // marks the save state and returns.
            if (itemList.Count < 1)
            {
                injectionDetailBLL.Delete(InjectionID);
                NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = true;
                return 0;
            }
            // Saving replaces everything: all stored rows for the prescription are deleted first
            // and then the current rows are inserted one by one.
            injectionDetailBLL.Delete(InjectionID);

            NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = true;
            foreach (NormeTra.RHPS.Model.ClinicInjection item in itemList)
            {
                // insertCount adds up the return value of each Insert, so the method returns the
                // sum over all rows.
                insertCount += injectionDetailBLL.Insert(item);
                // Pauses 100 ms after every insert, so saving n rows takes at least n × 100 ms on
                // the UI thread.
                System.Threading.Thread.Sleep(100);
            }

            return insertCount;
        }




        /// <summary>
        /// 根据明细记录显示组列表
        /// </summary>
        /// <param name="injectionList">明细记录</param>
        public void ShowData(List<NormeTra.RHPS.Model.ClinicInjection> injectionList)
        {
            // For an empty list, the injection or item save flag is set according to GroupType,
            // and the existing groups keep their layout with only their text cleared.
            if (injectionList.Count < 1)
            {
                if (GroupType == 0)//注射
                {
                    NormeTra.RHPS.Facade.UserLogin.SaveSate.Injection = true;
                }
                else //治疗
                {
                    NormeTra.RHPS.Facade.UserLogin.SaveSate.Item = true;
                }
                this.ClearText();
                return;
            }
            // Removes every current group before rebuilding from the records.
            this.Clear();

            // The group being filled. It starts with an empty GroupID, and that is how the first
            // record is detected below.
            InjectionGroup injectionGroup = new InjectionGroup(0);
            injectionGroup.Clear();
            InjectionGroupItem injectionGroupItem;
            GroupItem groupItem;
            // Injection mode: each record becomes an InjectionGroupItem.
            if (GroupType == 0)
            {
                injectionGroupItem = new InjectionGroupItem();
                foreach (NormeTra.RHPS.Model.ClinicInjection itemMdc in injectionList)
                {
                    // The first record names the group, sets its usage and adds the first item.
                    if (string.IsNullOrEmpty(injectionGroup.GroupID))
                    {
                        injectionGroup.GroupID = itemMdc.GroupID;
                        injectionGroup.GroupName = string.Format("第{0}组", injectionGroup.GroupID);
                        injectionGroup.UseWayGroup = itemMdc.Usage;
                        injectionGroupItem = new InjectionGroupItem();
                        injectionGroupItem.NameMdc = itemMdc.DrugName;
                        injectionGroupItem.Standards = itemMdc.Standards;

                        injectionGroupItem.Count = itemMdc.Count;
                        injectionGroupItem.Unit = itemMdc.Unit;
                        injectionGroupItem.SkinTest = itemMdc.SkinTest;
                        injectionGroupItem.UseWay = itemMdc.UseWay;
                        injectionGroupItem.UseWayGroup = itemMdc.Usage;
                        injectionGroupItem.UnitCode = itemMdc.UnitCode;
                        injectionGroupItem.InPrice = itemMdc.InPrice;
                        injectionGroupItem.OutPrice = itemMdc.OutPrice;
                        // Sale total = Count × OutPrice rounded to 3 decimals. For example, Count
                        // "2" and OutPrice 3.5 give 7.0. float.Parse throws FormatException if
                        // Count is not numeric.
                        injectionGroupItem.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(injectionGroupItem.Count) * injectionGroupItem.OutPrice), 3));
                        // Cost total uses InPrice the same way: Count "2" × 1.25 = 2.5.
                        injectionGroupItem.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(injectionGroupItem.Count) * injectionGroupItem.InPrice), 3));
                        injectionGroupItem.MedicalInsuranceID = itemMdc.MedicalInsuranceID;
                        injectionGroupItem.ID = itemMdc.ID;

                        injectionGroup.AddInjection(injectionGroupItem);
                    }
                    else
                    {
                        // A record with the same GroupID joins the current group, and its Usage
                        // replaces the group's usage, so the last record of a group sets it.
                        if (injectionGroup.GroupID == itemMdc.GroupID)
                        {
                            injectionGroupItem = new InjectionGroupItem();
                            injectionGroupItem.NameMdc = itemMdc.DrugName;
                            injectionGroupItem.Standards = itemMdc.Standards;

                            injectionGroupItem.Count = itemMdc.Count;
                            injectionGroupItem.Unit = itemMdc.Unit;
                            injectionGroupItem.SkinTest = itemMdc.SkinTest;
                            injectionGroupItem.UseWay = itemMdc.UseWay;
                            injectionGroupItem.UnitCode = itemMdc.UnitCode;
                            injectionGroupItem.InPrice = itemMdc.InPrice;
                            injectionGroupItem.OutPrice = itemMdc.OutPrice;
                            injectionGroupItem.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(injectionGroupItem.Count) * injectionGroupItem.OutPrice), 3));
                            injectionGroupItem.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(injectionGroupItem.Count) * injectionGroupItem.InPrice), 3));
                            injectionGroupItem.MedicalInsuranceID = itemMdc.MedicalInsuranceID;
                            injectionGroupItem.ID = itemMdc.ID;
                            injectionGroup.UseWayGroup = itemMdc.Usage;
                            injectionGroup.AddInjection(injectionGroupItem);
                        }
                        else
                        {
                            // A change of GroupID closes the current group by adding it to the
                            // list and starts a new one. Records that are not sorted by GroupID
                            // therefore make several groups with the same number.
                            AddGroup(injectionGroup);
                            injectionGroup = new InjectionGroup(0);
                            injectionGroup.Clear();
                            injectionGroup.GroupID = itemMdc.GroupID;
                            injectionGroup.GroupName = string.Format("第{0}组", injectionGroup.GroupID);
                            injectionGroupItem = new InjectionGroupItem();
                            injectionGroup.UseWayGroup = itemMdc.Usage;
                            injectionGroupItem.UseWay = itemMdc.UseWay;
                            injectionGroupItem.NameMdc = itemMdc.DrugName;
                            injectionGroupItem.Standards = itemMdc.Standards;

                            injectionGroupItem.Count = itemMdc.Count;
                            injectionGroupItem.Unit = itemMdc.Unit;
                            injectionGroupItem.UseWay = itemMdc.UseWay;
                            injectionGroupItem.SkinTest = itemMdc.SkinTest;
                            injectionGroupItem.UnitCode = itemMdc.UnitCode;
                            injectionGroupItem.InPrice = itemMdc.InPrice;
                            injectionGroupItem.OutPrice = itemMdc.OutPrice;

                            injectionGroupItem.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(injectionGroupItem.Count) * injectionGroupItem.OutPrice), 3));
                            injectionGroupItem.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(injectionGroupItem.Count) * injectionGroupItem.InPrice), 3));
                            injectionGroupItem.MedicalInsuranceID = itemMdc.MedicalInsuranceID;
                            injectionGroupItem.ID = itemMdc.ID;
                            injectionGroup.AddInjection(injectionGroupItem);
                        }
                    }
                }
            }

            // Treatment mode: each record becomes a GroupItem, and the record's SkinTest field is
            // used as the item's Day value.
            if (GroupType == 1)
            {
                groupItem = new GroupItem();
                foreach (NormeTra.RHPS.Model.ClinicInjection itemMdc in injectionList)
                {
                    if (string.IsNullOrEmpty(injectionGroup.GroupID))
                    {
                        injectionGroup.GroupID = itemMdc.GroupID;
                        injectionGroup.GroupName = string.Format("第{0}组", injectionGroup.GroupID);
                        injectionGroup.UseWayGroup = itemMdc.Usage;
                        groupItem = new GroupItem();
                        groupItem.NameItem = itemMdc.DrugName;
                        groupItem.Count = itemMdc.Count;
                        groupItem.Unit = itemMdc.Unit;
                        groupItem.Day = itemMdc.SkinTest;
                        groupItem.UseWay = itemMdc.UseWay;
                        groupItem.UseWayGroup = itemMdc.Usage;
                        groupItem.UnitCode = itemMdc.UnitCode;
                        groupItem.InPrice = itemMdc.InPrice;
                        groupItem.OutPrice = itemMdc.OutPrice;
                        // The treatment sale total also multiplies by the day count: Count "2",
                        // OutPrice 3.5 and Day "3" give 21.0. int.Parse throws if Day is not a
                        // whole number.
                        groupItem.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(groupItem.Count) * groupItem.OutPrice * int.Parse(groupItem.Day)), 3));
                        // The cost total leaves out the day count, so with the same numbers and
                        // InPrice 1.25 it is 2.5.
                        groupItem.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(groupItem.Count) * groupItem.InPrice), 3));
                        groupItem.MedicalInsuranceID = itemMdc.MedicalInsuranceID;
                        groupItem.ID = itemMdc.ID;

                        injectionGroup.AddInjection(groupItem);
                    }
                    else
                    {
                        if (injectionGroup.GroupID == itemMdc.GroupID)
                        {
                            groupItem = new GroupItem();
                            groupItem.NameItem = itemMdc.DrugName;
                            groupItem.Count = itemMdc.Count;
                            groupItem.Unit = itemMdc.Unit;
                            groupItem.Day = itemMdc.SkinTest;
                            groupItem.UseWay = itemMdc.UseWay;
                            injectionGroup.UseWayGroup = itemMdc.Usage;
                            groupItem.UnitCode = itemMdc.UnitCode;
                            groupItem.InPrice = itemMdc.InPrice;
                            groupItem.OutPrice = itemMdc.OutPrice;
                            groupItem.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(groupItem.Count) * groupItem.OutPrice * int.Parse(groupItem.Day)), 3));
                            groupItem.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(groupItem.Count) * groupItem.InPrice), 3));
                            groupItem.MedicalInsuranceID = itemMdc.MedicalInsuranceID;
                            groupItem.ID = itemMdc.ID;
                            injectionGroup.AddInjection(groupItem);
                        }
                        else
                        {
                            AddGroup(injectionGroup);
                            injectionGroup = new InjectionGroup(0);
                            injectionGroup.Clear();
                            injectionGroup.GroupID = itemMdc.GroupID;
                            injectionGroup.GroupName = string.Format("第{0}组", injectionGroup.GroupID);
                            groupItem = new GroupItem();
                            injectionGroup.UseWayGroup = itemMdc.Usage;
                            groupItem.UseWay = itemMdc.UseWay;
                            groupItem.NameItem = itemMdc.DrugName;
                            groupItem.Count = itemMdc.Count;
                            groupItem.Unit = itemMdc.Unit;
                            groupItem.UseWay = itemMdc.UseWay;
                            groupItem.Day = itemMdc.SkinTest;
                            groupItem.UnitCode = itemMdc.UnitCode;
                            groupItem.InPrice = itemMdc.InPrice;
                            groupItem.OutPrice = itemMdc.OutPrice;

                            groupItem.MdcSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(groupItem.Count) * groupItem.OutPrice * int.Parse(groupItem.Day)), 3));
                            groupItem.MdcCostSum = Convert.ToSingle(Math.Round(Convert.ToDouble(float.Parse(groupItem.Count) * groupItem.InPrice), 3));
                            groupItem.MedicalInsuranceID = itemMdc.MedicalInsuranceID;
                            groupItem.ID = itemMdc.ID;

                            injectionGroup.AddInjection(groupItem);
                        }
                    }
                }
            }


            // The last group is never closed inside the loop, so it is added here.
            AddGroup(injectionGroup);

        }




        /// <summary>
        /// Builds one detail record per non-blank item, walking groups and items in display order,
        /// and picks each item's type by its runtime type name.
        /// </summary>
        public List<NormeTra.RHPS.Model.ClinicInjection> ToGroupItemInjectionList()
        {
            List<NormeTra.RHPS.Model.ClinicInjection> injectionList = new List<NormeTra.RHPS.Model.ClinicInjection>();
            int groupID, displayInex;
            InjectionGroupItem injectionGroupItem;
            NormeTra.RHPS.Model.ClinicInjection injection;
            GroupItem groupItem;

            foreach (InjectionGroup injectionGroup in GroupList)
            {
                // The group number written is the group's position plus one, so after deletes or
                // unsorted loads the saved groups are numbered 1, 2, 3… with no gaps.
                groupID = GroupList.IndexOf(injectionGroup);
                for (displayInex = 0; displayInex < injectionGroup.ItemList.Count; displayInex++)
                {
                    // Items whose type name contains "InjectionGroupItem" are read as injection
                    // rows. All others are treated as GroupItem.
                    if (injectionGroup.ItemList[displayInex].GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                    {
                        injectionGroupItem = injectionGroup.ItemList[displayInex] as InjectionGroupItem;
                        injection = new NormeTra.RHPS.Model.ClinicInjection();

                        injection.PrescriptionID = InjectionID;
                        injection.Count = injectionGroupItem.Count;
                        // DisplayIndex is the item's 1-based position in its group, counted before
                        // blank rows are removed. A blank row in the middle therefore leaves a gap
                        // in the numbers.
                        injection.DisplayIndex = displayInex + 1;
                        injection.DrugName = injectionGroupItem.NameMdc;
                        injection.GroupID = Convert.ToString(groupID + 1);
                        injection.UseWay = injectionGroupItem.UseWay;

                        // Only a group's first item gets a GroupName. It is the symbol at the
                        // group's zero-based index in the chosen set, for example the first entry
                        // "①" for group 0 under the default "①-⑨".
                        if (displayInex == 0)
                        {
                            injection.GroupName = GetGroupChar(groupID);
                        }


                        // Every row takes its usage from the group, not from the item.
                        injection.Usage = injectionGroup.UseWayGroup;
                        injection.Standards = injectionGroupItem.Standards;
                        injection.Unit = injectionGroupItem.Unit;
                        injection.SkinTest = injectionGroupItem.SkinTest;
                        injection.UnitCode = injectionGroupItem.UnitCode;
                        injection.OutPrice = injectionGroupItem.OutPrice;
                        injection.InPrice = injectionGroupItem.InPrice;
                        injection.MdcCostSum = injectionGroupItem.MdcCostSum;
                        injection.MdcSum = injectionGroupItem.MdcSum;
                        injection.ID = injectionGroupItem.ID;
                        injection.MedicalInsuranceID = injectionGroupItem.MedicalInsuranceID;
                        // Rows with a blank or whitespace drug name are not added. Trim throws if
                        // DrugName is null.
                        if (!string.IsNullOrEmpty(injection.DrugName.Trim()))
                        {
                            injectionList.Add(injection);
                        }
                        // GroupItemCount is the size of the group's whole ItemList, blank rows
                        // included.
                        injection.GroupItemCount = injectionGroup.ItemList.Count;
                    }
                    else
                    {
                        groupItem = injectionGroup.ItemList[displayInex] as GroupItem;
                        injection = new NormeTra.RHPS.Model.ClinicInjection();

                        injection.PrescriptionID = InjectionID;
                        injection.Count = groupItem.Count;
                        injection.DisplayIndex = displayInex + 1;
                        injection.DrugName = groupItem.NameItem;
                        injection.GroupID = Convert.ToString(groupID + 1);
                        injection.UseWay = groupItem.UseWay;

                        if (displayInex == 0)
                        {
                            injection.GroupName = GetGroupChar(groupID);
                        }

                        
                        injection.Usage = injectionGroup.UseWayGroup;
                        injection.Unit = groupItem.Unit;
                        // The item's Day value is stored back in the SkinTest field, the same
                        // field ShowData reads it from; an empty Day is stored as 1, as the subtotal counts it.
                        injection.SkinTest = string.IsNullOrEmpty(groupItem.Day) ? "1" : groupItem.Day;
                        injection.UnitCode = groupItem.UnitCode;
                        injection.OutPrice = groupItem.OutPrice;
                        injection.InPrice = groupItem.InPrice;
                        injection.MdcCostSum = groupItem.MdcCostSum;
                        injection.MdcSum = groupItem.MdcSum;
                        injection.ID = groupItem.ID;
                        injection.MedicalInsuranceID = groupItem.MedicalInsuranceID;
                        if (!string.IsNullOrEmpty(injection.DrugName.Trim()))
                        {
                            injectionList.Add(injection);
                        }
                        injection.GroupItemCount = injectionGroup.ItemList.Count;
                    }




                }
            }


            return injectionList;
        }




        /// <summary>
        /// 浏览模式
        /// </summary>
        public void ModeView()
        {
            // Switches to read-only display: white background, and every group is put in view
            // mode.
            GroupModeState = ModeState.View;
            BackColor = Color.White;
            pnlList.BackColor = Color.White;
            foreach (InjectionGroup item in GroupList)
            {
                item.ModeView();
            }
        }
        /// <summary>
        /// 编辑模式
        /// </summary>
        public void ModeEdit()
        {
            // The mode is set inside the loop, so with no groups GroupModeState is left as it was.
            foreach (InjectionGroup item in GroupList)
            {
                GroupModeState = ModeState.Edit;
                item.ModeEdit();
                // A single group gets no delete button, so at least one group always stays on
                // screen.
                if (GroupList.Count == 1)
                {
                    item.DeleteShow(false);
                }
                else
                {
                    item.DeleteShow(true);
                }

                // Only the last group shows the add button, so new groups are always added below
                // it.
                if (item == GroupList[GroupList.Count - 1])
                {
                    item.AddShow(true);
                }
                else
                {
                    item.AddShow(false);
                }

            }
        }
        #region 组列表的增加删除方法

        /// <summary>
        /// Adds one empty group of the current GroupType. The Load handler calls it so the control
        /// starts with one group.
        /// </summary>
        private void AddInit()
        {
            AddGroup(new InjectionGroup(GroupType));
        }


        /// <summary>
        /// 在当前组之后添加新组，若当前组设为复制，则复制当前组的条目及用法
        /// </summary>
        private void AddInit(InjectionGroup injectionGroup)
        {
            //必须先设置本组
            injectionGroup.AddShow(false);

            //新组创建
            InjectionGroup newInjectionGroup = new InjectionGroup(GroupType);
            // The new group's number is the current group's number plus one. int.Parse throws if
            // the current GroupID is not numeric.
            newInjectionGroup.GroupID = Convert.ToString(int.Parse(injectionGroup.GroupID)+1);

            // When the current group is marked for copying, the new group gets a fresh copy of
            // each item and the same group usage.
            if (injectionGroup.IsAddCopy)
            {
                newInjectionGroup.Clear();
                InjectionGroupItem item;
                GroupItem group;
                // Picks the item type by its runtime type name, the same check used in
                // ToGroupItemInjectionList.
                foreach (Control control in injectionGroup.ItemList)
                {
                    if (control.GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                    {
                        item = control as InjectionGroupItem;               
                        newInjectionGroup.AddInjection(item.CreateNewInjectionGroupItem());
                    }
                    else
                    {
                        group = control as GroupItem;
                        newInjectionGroup.AddInjection(group.CreateNewGroupItem());
                    }
                }
                newInjectionGroup.UseWayGroup = injectionGroup.UseWayGroup;
                AddGroup(newInjectionGroup);
            }
            else
            {
                // AddGroup always appends to the end of GroupList.
                AddGroup(newInjectionGroup);//加在当前组的下一组
            }
            
        }










        /// <summary>
        /// 清除控件中的组信息及列表
        /// </summary>
        public void Clear()
        {
            // Empties both the group list and the panel so that the two stay in step.
            List<InjectionGroup> oldGroups = new List<InjectionGroup>(GroupList);
            GroupList.Clear();
            pnlList.Controls.Clear();
            foreach (InjectionGroup oldGroup in oldGroups)
            {
                oldGroup.Dispose();
            }
        }




        /// <summary>
        /// 取得当前InjectionGroup控件左侧端点位置
        /// </summary>
        /// <returns>端点X点值</returns>
        public int GetPos_X()
        {
            // A fresh group is made only to read the default group width.
            InjectionGroup injectionGroup = new InjectionGroup(0);
            // Centres a group horizontally, leaving 20 px out of the width. For example, a control
            // width of 400 and a group width of 300 give (400 − 300 − 20) / 2 = 40. A negative
            // result is replaced by 0.
            int left = (this.Width - injectionGroup.Width - 20) / 2;
            if (left > 0)
            {
                return left;
            }

            return 0;
        }

        /// <summary>
        /// Handles a child group's item-added event by moving every later group down by the new
        /// item's height, so the stack stays touching. Parent must not be null.
        /// </summary>
        public void AddItem(InjectionGroup injectionGroup, Control injectionGroupItem)
        {
            injectionGroup.BackColor = this.Parent.BackColor;
            injectionGroupItem.BackColor = this.Parent.BackColor;


            int controlIndex = GroupList.IndexOf(injectionGroup);

            for (int index = controlIndex + 1; index < GroupList.Count; index++)
            {
                Control control = GroupList[index];
                control.Location = new Point(GetPos_X(), control.Location.Y + injectionGroupItem.Height);
            }
        }

        /// <summary>
        /// Reverse of AddItem: every group after the changed one moves up by the removed item's
        /// height.
        /// </summary>
        public void DeleteItem(InjectionGroup injectionGroup, Control injectionGroupItem)
        {
            
            int controlIndex = GroupList.IndexOf(injectionGroup);

            for (int index = controlIndex + 1; index < GroupList.Count; index++)
            {
                Control control = GroupList[index];
                control.Location = new Point(GetPos_X(), control.Location.Y - injectionGroupItem.Height);
            }
        }


        /// <summary>
        /// 在组列表的最后添加新组，并设置各组的增加删除按钮的显示状态
        /// </summary>
        /// <param name="injectionGroup">新组</param>
        public void AddGroup(InjectionGroup injectionGroup)
        {
            // The group type is set before the count check, so it is set even on a group that is
            // then turned away.
            injectionGroup.GroupType = GroupType;
            // Once the limit is passed the group is not added: it is not wired, not placed and not
            // shown.
            if (GroupList.Count > MAX_COUNT) return;

            // Wires the group's events to this list, which then handles copying, deleting,
            // resizing and forwarding. Each call to AddGroup wires a group again, so adding the
            // same instance twice wires its handlers twice.
            injectionGroup.AddInjectionGroup += new InjectionGroup.InjectionHandler(AddInit);
            injectionGroup.DeleteInjectionGroup += new InjectionGroup.InjectionHandler(DeleteGroup);
            injectionGroup.AddItem += new InjectionGroup.InjectionItemHandler(AddItem);
            injectionGroup.DeleteItem += new InjectionGroup.InjectionItemHandler(DeleteItem);
            injectionGroup.GroupEntering += new InjectionGroup.GroupEventHandler(injectionGroup_GroupEntering);
            injectionGroup.MdcValidated += new EventHandler(Mdc_Validated);
            // Reads Parent.BackColor, so the control must already be in a parent before any group
            // is added.
            injectionGroup.SetBackColor(this.Parent.BackColor);
            injectionGroup.GroupName = string.Format("第{0}组", injectionGroup.GroupID);

            if (GroupList.Count > 0)
            {
                InjectionGroup lastInjectionGroup = GroupList[GroupList.Count - 1];
                // The new group is placed 6 px up into the bottom of the last one. For example, a
                // last group at Y 94 with height 100 puts the new one at 188.
                injectionGroup.Location = new Point(GetPos_X(), lastInjectionGroup.Location.Y + lastInjectionGroup.Height - 6);


                //设置本组的第一个项目及倒数第一个项目上下引用控件
                GroupList[0].DeleteShow(true);
                // Moving down or pressing Enter at the end of the previous group moves focus into
                // the new group.
                lastInjectionGroup.FoucDownContrl = injectionGroup;
                lastInjectionGroup.FoucEnterContrl = injectionGroup;
                InjectionGroupItem injectionGroupItem;
                GroupItem groupItem;
                // Moving up from the new group's first item goes back to the previous group. An
                // empty group gets no such link.
                if (injectionGroup.ItemList.Count > 0)
                {
                    if (injectionGroup.ItemList[0].GetType().ToString().IndexOf("InjectionGroupItem") > -1)
                    {
                        injectionGroupItem = injectionGroup.ItemList[0] as InjectionGroupItem;
                        injectionGroupItem.FoucUpContrl = lastInjectionGroup;
                    }
                    else
                    {
                        groupItem = injectionGroup.ItemList[0] as GroupItem;
                        groupItem.FoucUpContrl = lastInjectionGroup;
                    }

                }

                //设置最后一组的增加删除按钮的显示状态：增加按钮只在最后一组显示，删除按钮在第一组和第二组才可显示
            }
            else
            {
                // The first group sits at the top and cannot be deleted.
                injectionGroup.Location = new Point(GetPos_X(), 0);
                injectionGroup.DeleteShow(false);
            }
            // These button settings are applied to groups that are already listed, before the new
            // group itself is added.
            if (GroupList.Count > 1)
            {
                GroupList[0].DeleteShow(true);
                GroupList[GroupList.Count - 1].AddShow(false);
            }
            else
            {
                if (GroupList.Count > 0)
                {
                    GroupList[0].DeleteShow(true);
                    GroupList[0].AddShow(false);
                }
                else
                {
                    injectionGroup.AddShow(true);
                    injectionGroup.DeleteShow(false);
                }
            }

            // The new group is added to the list and the panel together, and RefreshGroup then
            // centres all children and sets their font.
            GroupList.Add(injectionGroup);
            pnlList.Controls.Add(injectionGroup);
            RefreshGroup();
        }



        /// <summary>
        /// 刷新组列表，主要是刷新组列表的每一行的位置
        /// </summary>
        public void RefreshGroup()
        {
            // Centres every panel child again, keeping its vertical position, and sets the panel,
            // the children and this control to a 9-point font in their current font family.
            foreach (Control item in pnlList.Controls)
            {
                item.Location = new Point(GetPos_X(), item.Location.Y);
                item.Font = new Font(item.Font.FontFamily, 9);
            }
            pnlList.Font = new Font(pnlList.Font.FontFamily, 9);
            this.Font = new Font(this.Font.FontFamily, 9);
        }
        public void ClearText()
        {
            // Clears the entered text in each group but leaves the groups in place.
            foreach (InjectionGroup item in GroupList)
            {
                item.ClearText();
            }
        }
        #region 删除方法
        /// <summary>
        /// 1.删除控件列表中的当前组
        /// 2.当前组后的所有组往上提当前组的离控件列表上端位置的长度
        /// 当前组从列表中和控件容器中删除
        /// 最后阶段页面的显示
        /// </summary>
        /// <param name="injectionGroup"></param>
        public void DeleteGroup(InjectionGroup injectionGroup)
        {
            // Groups below the deleted one move up and are given new numbers before it is removed.
            int controlIndex = GroupList.IndexOf(injectionGroup);

            for (int index = controlIndex + 1; index < GroupList.Count; index++)
            {
                InjectionGroup injectionGroupPlus = GroupList[index];
                // Each later group moves up by the deleted group's height less 6 px. For example,
                // deleting a group of height 100 moves the next groups up by 94.
                injectionGroupPlus.Location = new Point(GetPos_X(), injectionGroupPlus.Location.Y - injectionGroup.Height + 6);
                // Renumbering uses the index from before removal. For example, deleting the 2nd of
                // 3 groups turns the old index 2 into "2", its new 1-based position.
                injectionGroupPlus.GroupID = Convert.ToString(index);
                injectionGroupPlus.GroupName = string.Format("第{0}组", index);
            }
            GroupList.Remove(injectionGroup);
            pnlList.Controls.Remove(injectionGroup);
            //设置最后一组的增加删除按钮的显示状态：增加按钮只在最后一组显示，删除按钮在第一组和第二组才可显示
            if (GroupList.Count > 1)
            {
                // The last group gets both add and delete buttons. A single remaining group gets
                // only the add button.
                GroupList[GroupList.Count - 1].DeleteShow(true);
                GroupList[GroupList.Count - 1].AddShow(true);
            }
            else
            {
                if (GroupList.Count > 0)
                {
                    GroupList[0].DeleteShow(false);
                    GroupList[0].AddShow(true);
                }
            }
        }


        #endregion
        #endregion
        #endregion





        /// <summary>
        /// 注射组(0)/项目组(1)
        /// </summary>
        private int groupType = 0;
        /// <summary>
        /// 0 builds injection rows and 1 builds treatment rows. ShowData, AddGroup and new groups
        /// all read it, so it must be set before data is loaded.
        /// </summary>
        public int GroupType
        {
            get
            {
                return groupType;
            }
            set
            {
                groupType = value;
            }
        }

        #region 组
        /// <summary>
        /// 根据类型来显示
        /// </summary>
        public Dictionary<string, string[]> GroupChars = new Dictionary<string, string[]>();
        /// <summary>
        /// Key into GroupChars that chooses the symbol set used for group names on save. It must
        /// match one of the keys added in InitGroupChars, or GetGroupChar throws
        /// KeyNotFoundException.
        /// </summary>
        public string GroupCharType = "①-⑨";
        /// <summary>
        /// Fills the four symbol sets. The constructor calls this once, and a second call would
        /// throw because Dictionary.Add rejects a duplicate key.
        /// </summary>
        private void InitGroupChars()
        {
            string[] groupChars1 = { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ", "Ⅴ", "Ⅵ", "Ⅶ", "Ⅷ", "Ⅸ", "Ⅹ", "Ⅺ", "Ⅻ" };
            GroupChars.Add("Ⅰ-Ⅸ", groupChars1);
            string[] groupChars2 = { "①", "②", "③", "④", "⑤", "⑥", "⑦", "⑧", "⑨", "⑩"};
            GroupChars.Add("①-⑨", groupChars2);
            string[] groupChars3 = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12"};
            GroupChars.Add("1-9", groupChars3);
            string[] groupChars4 = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l"};
            GroupChars.Add("a-i", groupChars4);
        }

        private string GetGroupChar(int index)
        {
            // index is the zero-based group position. An index past the end of the chosen set
            // throws IndexOutOfRangeException, and the "①-⑨" set holds 10 symbols.
            return GroupChars[GroupCharType][index];
        }
        #endregion

        /// <summary>
        /// Runs when the control first loads and adds the starting empty group.
        /// </summary>
        private void InjectionGroupList_Load(object sender, EventArgs e)
        {
            AddInit();
        }
    }
}
