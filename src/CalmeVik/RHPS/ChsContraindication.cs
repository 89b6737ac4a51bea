/*
 * Flags herbs in a prescription panel that clash with one another, using a fixed table of eleven
 * conflict groups. Check1819 resets all row styling and starts a half-second timer. After a short
 * delay, RunCheck reads each named prescription row, records which groups it hits through
 * AddChsContraindication, and then CheckOver marks the clashing rows. Each group's HasMain, HasSub
 * and Controls fields carry that result from one pass to the next, so Clear must run first, before
 * a pass begins.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CalmeVik.RHPS.Ctrl;
using CalmeVik.RHPS.BLL.C;

namespace CalmeVik.RHPS
{
    public class ChsContraindication
    {

        /// <summary>
        /// Fires RunCheck every 500 ms while enabled. The check waits a few ticks so the rows can
        /// settle before it reads them.
        /// </summary>
        System.Windows.Forms.Timer checkTime = new System.Windows.Forms.Timer();

        Panel pnlMain;
        /// <summary>
        /// Counts timer ticks since Check1819. RunCheck uses it to delay the actual check.
        /// </summary>
        int trmNo = 0;

        /// <summary>
        /// Every loop over this array is hard-coded to indices 0 to 10. Adding a group means
        /// changing those loops as well.
        /// </summary>
        public MdcChsGroup[] MdcChsContraindicationList = new MdcChsGroup[11];

        public ChsContraindication()
        {
            Init();
            checkTime.Tick += new EventHandler(RunCheck);
            checkTime.Interval = 500;
        }

        /// <summary>
        /// Fills the fixed conflict table. A group fires only when some row matches a Main name and
        /// some row matches a Sub name. MsgInfo is the tooltip shown on every row caught by that
        /// group.
        /// </summary>
        private void Init()
        {
            MdcChsContraindicationList[0] = new MdcChsGroup();
            MdcChsContraindicationList[0].MsgInfo = "川乌、草乌畏犀角";
            MdcChsContraindicationList[0].Main.Add("草乌");
            MdcChsContraindicationList[0].Main.Add("川乌");
            MdcChsContraindicationList[0].Sub.Add("犀角");


            MdcChsContraindicationList[1] = new MdcChsGroup();
            MdcChsContraindicationList[1].MsgInfo = "乌头反贝母、瓜萎、半夏、白蔹、白及";
            MdcChsContraindicationList[1].Main.Add("川乌");
            MdcChsContraindicationList[1].Main.Add("附子");
            MdcChsContraindicationList[1].Main.Add("草乌");
            MdcChsContraindicationList[1].Main.Add("乌头");
            MdcChsContraindicationList[1].Sub.Add("半夏");
            MdcChsContraindicationList[1].Sub.Add("瓜蒌皮");
            MdcChsContraindicationList[1].Sub.Add("瓜蒌");
            MdcChsContraindicationList[1].Sub.Add("瓜蒌仁");
            MdcChsContraindicationList[1].Sub.Add("天花粉");
            MdcChsContraindicationList[1].Sub.Add("川贝");
            MdcChsContraindicationList[1].Sub.Add("浙贝");
            MdcChsContraindicationList[1].Sub.Add("白蔹");
            MdcChsContraindicationList[1].Sub.Add("白及");
            MdcChsContraindicationList[1].Sub.Add("白芨");
            MdcChsContraindicationList[1].Sub.Add("贝母");

            MdcChsContraindicationList[2] = new MdcChsGroup();
            MdcChsContraindicationList[2].MsgInfo = "人参畏五灵脂";
            MdcChsContraindicationList[2].Main.Add("人参");
            MdcChsContraindicationList[2].Sub.Add("五灵脂");

            MdcChsContraindicationList[3] = new MdcChsGroup();
            MdcChsContraindicationList[3].MsgInfo = "藜芦反人参、沙参、丹参、玄参、细辛、芍药";
            MdcChsContraindicationList[3].Main.Add("藜芦");
            MdcChsContraindicationList[3].Sub.Add("人参");
            MdcChsContraindicationList[3].Sub.Add("沙参");
            MdcChsContraindicationList[3].Sub.Add("丹参");
            MdcChsContraindicationList[3].Sub.Add("玄参");
            MdcChsContraindicationList[3].Sub.Add("苦参");
            MdcChsContraindicationList[3].Sub.Add("细辛");
            MdcChsContraindicationList[3].Sub.Add("芍药");
            MdcChsContraindicationList[3].Sub.Add("赤芍");
            MdcChsContraindicationList[3].Sub.Add("白芍");

            MdcChsContraindicationList[4] = new MdcChsGroup();
            MdcChsContraindicationList[4].MsgInfo = "水银畏砒霜";
            MdcChsContraindicationList[4].Main.Add("水银");
            MdcChsContraindicationList[4].Sub.Add("砒霜");

            MdcChsContraindicationList[5] = new MdcChsGroup();
            MdcChsContraindicationList[5].MsgInfo = "狼毒畏密陀僧";
            MdcChsContraindicationList[5].Main.Add("狼毒");
            MdcChsContraindicationList[5].Sub.Add("密陀僧");

            MdcChsContraindicationList[6] = new MdcChsGroup();
            MdcChsContraindicationList[6].MsgInfo = "巴豆畏牵牛";
            MdcChsContraindicationList[6].Main.Add("巴豆");
            MdcChsContraindicationList[6].Sub.Add("牵牛");

            MdcChsContraindicationList[7] = new MdcChsGroup();
            MdcChsContraindicationList[7].MsgInfo = "丁香畏郁金";
            MdcChsContraindicationList[7].Main.Add("丁香");
            MdcChsContraindicationList[7].Sub.Add("郁金");

            MdcChsContraindicationList[8] = new MdcChsGroup();
            MdcChsContraindicationList[8].MsgInfo = "硫黄畏朴硝，牙硝畏三棱";
            MdcChsContraindicationList[8].Main.Add("硫黄");
            MdcChsContraindicationList[8].Main.Add("硫磺");
            MdcChsContraindicationList[8].Main.Add("三棱");
            MdcChsContraindicationList[8].Sub.Add("朴硝");
            MdcChsContraindicationList[8].Sub.Add("牙硝");
            MdcChsContraindicationList[8].Sub.Add("芒硝");
            MdcChsContraindicationList[8].Sub.Add("硝石");

            MdcChsContraindicationList[9] = new MdcChsGroup();
            MdcChsContraindicationList[9].MsgInfo = "官桂畏石脂";
            MdcChsContraindicationList[9].Main.Add("官桂");
            MdcChsContraindicationList[9].Main.Add("肉桂");
            MdcChsContraindicationList[9].Main.Add("桂皮");
            MdcChsContraindicationList[9].Sub.Add("石脂");

            MdcChsContraindicationList[10] = new MdcChsGroup();
            MdcChsContraindicationList[10].MsgInfo = "甘草反甘遂、大戟、海藻、芫花";
            MdcChsContraindicationList[10].Main.Add("甘草");
            MdcChsContraindicationList[10].Sub.Add("甘遂");
            MdcChsContraindicationList[10].Sub.Add("大戟");
            MdcChsContraindicationList[10].Sub.Add("海藻");
            MdcChsContraindicationList[10].Sub.Add("芫花");

        }

        #region 定时执行中药禁忌
        /// <summary>
        /// Stores the panel for RunCheck, wipes the previous result and restarts the tick count
        /// before enabling the timer.
        /// </summary>
        public void Check1819(Panel chsPnl)
        {
            pnlMain = chsPnl;
            Clear();
            trmNo = 0;
            checkTime.Enabled = true;
        }

        private void RunCheck(Object obj, EventArgs e)
        {
            // Ticks with trmNo 0, 1 and 2 only increment it. The fourth tick, about 2 seconds
            // after Check1819, sees 3 and runs the check.
            if (trmNo > 2)
            {
                // Disabled before the scan, so later ticks cannot start a second pass over the
                // same groups.
                checkTime.Enabled = false;
                for (int i = 1; i < 23; i++)
                {
                    string name = "mdcChsPrescriptionRow" + i;
                    // Rows are looked up by control name, "mdcChsPrescriptionRow1" through
                    // "mdcChsPrescriptionRow22".
                    MdcChsPrescriptionRow ctrl = pnlMain.Controls[name] as MdcChsPrescriptionRow;

                    // Rows with no herb name are skipped, so they never join a group.
                    if (string.IsNullOrEmpty(ctrl.NameMdc)) continue;

                    AddChsContraindication(ctrl);
                }
                // Runs only after all 22 rows are scanned, because a group needs both of its sides
                // before anything is marked.
                CheckOver();
            }
            trmNo++;
        }
        #endregion

        /// <summary>
        /// Resets the group flags and restores the styling of every row collected in the last pass.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < 11; i++)
            {
                MdcChsGroup group = MdcChsContraindicationList[i];
                group.HasMain = false;
                group.HasSub = false;
                foreach (object item in group.Controls)
                {
                    MdcChsPrescriptionRow ctrl = item as MdcChsPrescriptionRow;
                    // When the BRIMETEC connection is on, only rows with IsCheck set are restyled.
                    // Among those, a named row with no RelationID gets NameNo and a tooltip saying
                    // it is not linked to a stock item. Unchecked rows keep their current style.
                    if (Config.IsConnectBRIMETEC)
                    {
                        if (ctrl.IsCheck)
                        {
                            if (string.IsNullOrEmpty(ctrl.RelationID) && !string.IsNullOrEmpty(ctrl.NameMdc))
                            {
                                ctrl.NameNo();
                                ctrl.SetToolTip("未与库房药品关联，或库房没有该药品！");
                            }
                            else
                            {
                                ctrl.NameDefault();
                                ctrl.SetToolTip("");
                            }
                        }
                    }
                    else
                    {
                        ctrl.NameDefault();
                        ctrl.SetToolTip("");
                    }
                }
                // Emptying the list makes the next AddChsContraindication pass start from no
                // members.
                group.Controls.Clear();
            }
        }

        /// <summary>
        /// Applies the warning style and the group's message to every collected row in each group
        /// where both sides were found. If a row sits in several firing groups, it ends with the
        /// message of the highest-indexed one.
        /// </summary>
        public void CheckOver()
        {
            for (int i = 0; i < 11; i++)
            {
                MdcChsGroup group = MdcChsContraindicationList[i];
                // A group holding only Main matches, or only Sub matches, leaves its rows
                // unmarked.
                if (group.HasMain && group.HasSub)
                {
                    foreach (object item in group.Controls)
                    {
                        MdcChsPrescriptionRow ctrl = item as MdcChsPrescriptionRow;
                        ctrl.NameWarning();
                        ctrl.SetToolTip(group.MsgInfo);
                    }
                }

            }
        }

        #region 添加控件
        /// <summary>
        /// Checks one row's herb name against every group's Main and then Sub names. On each hit it
        /// sets the matching flag and adds the row to that group's Controls.
        /// </summary>
        public bool AddChsContraindication(MdcChsPrescriptionRow sender)
        {
            for (int i = 0; i < 11; i++)
            {
                MdcChsGroup group = MdcChsContraindicationList[i];
                foreach (string str in group.Main)
                {
                    // This is a substring test. A row named "X extract" still matches "X", and one
                    // name can match several entries in a group.
                    if (sender.NameMdc.IndexOf(str) >= 0)
                    {
                        group.HasMain = true;
                        group.Controls.Add(sender);
                        // A hit in groups 0 to 3 lets the scan go on to later names and groups. A
                        // hit in groups 4 to 10 returns at once. For example, a row matching a
                        // Main name of group 4 is never checked against group 4's Sub names or
                        // groups 5 to 10.
                        if (i > 3) return true;
                    }
                }

                foreach (string str in group.Sub)
                {
                    if (sender.NameMdc.IndexOf(str) >= 0)
                    {
                        group.HasSub = true;
                        group.Controls.Add(sender);
                        if (i > 3) return true;
                    }
                }
            }
            // Also reached when the only hits were in groups 0 to 3. RunCheck ignores this value.
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Holds one conflict rule together with the per-pass match state that Clear resets and
    /// AddChsContraindication fills.
    /// </summary>
    public class MdcChsGroup
    {
        public MdcChsGroup()
        {
        }

        public bool HasMain = false;
        public bool HasSub = false;
        public string MsgInfo;
        /// <summary>
        /// Main and Sub hold name strings. Controls holds prescription rows and can hold the same
        /// row more than once when it matches several names.
        /// </summary>
        public System.Collections.ArrayList Main = new System.Collections.ArrayList();
        public System.Collections.ArrayList Sub = new System.Collections.ArrayList();
        public System.Collections.ArrayList Controls = new System.Collections.ArrayList();
    }
}
