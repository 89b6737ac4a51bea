/*
 * Lets the user choose the default staff for each prescription role and saves those choices. The
 * constructor enables one of two sections, loads staff from one of two sources into a single list
 * of name and ID pairs, and binds all eight combo boxes to that list. It then preselects each
 * combo box from SysConfig. btnOK_Click writes the eight names back, saves, and closes the dialog
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using System.Data;

namespace NormeTra.RHPS
{
    public partial class SetParamPrescriptionFrm : Form
    {
        /// <summary>
        /// Read only when Config.IsConnectBRIMETEC is true; its rows supply the Name and ID columns.
        /// </summary>
        private UserBLL userBLL = new UserBLL();  //诊所APP 
        /// <summary>
        /// Read otherwise; its rows supply the LoginName and ID columns.
        /// </summary>
        private UsersRHPSBLL userRHPSBLL = new UsersRHPSBLL(); //处方管理系统

        public SetParamPrescriptionFrm(bool isMdc)
        {
            InitializeComponent();

            // The disabled section still shows its saved values, and btnOK_Click writes them back
            // unchanged.
            if (isMdc)
            {
                this.gpbSetParamPrescription.Enabled = true;
                this.gpbSetParamPrescriptionChs.Enabled = false;
            }
            else
            {
                this.gpbSetParamPrescription.Enabled = false;
                this.gpbSetParamPrescriptionChs.Enabled = true;
            }

            // Each entry pairs the text shown to the user with the row's ID, whichever source is
            // used.
            List<Bind> list = new List<Bind>();

            if (Config.IsConnectBRIMETEC)
            {
                DataTable dt = userBLL.GetUserInfo();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(new Bind(dr["Name"].ToString(), dr["ID"].ToString()));
                }
            }
            else
            {
                DataTable dt = userRHPSBLL.GetUser();
                foreach (DataRow dr in dt.Rows)
                {
                    list.Add(new Bind(dr["LoginName"].ToString(),dr["ID"].ToString()));
                }
            }

           

            // DisplayMember and ValueMember are set before DataSource, so the combo boxes bind to
            // these members as soon as the data arrives.
            this.cboExamineDoctor.DisplayMember = "Name";
            this.cboAllocationDruggist.DisplayMember = "Name";
            this.cboCheckDruggist.DisplayMember = "Name";
            this.cboSendDruggist.DisplayMember = "Name";
            this.cboExamineDoctorChs.DisplayMember = "Name";
            this.cboAllocationDruggistChs.DisplayMember = "Name";
            this.cboCheckDruggistChs.DisplayMember = "Name";
            this.cboSendDruggistChs.DisplayMember = "Name";

            this.cboExamineDoctor.ValueMember = "Code";
            this.cboAllocationDruggist.ValueMember = "Code";
            this.cboCheckDruggist.ValueMember = "Code";
            this.cboSendDruggist.ValueMember = "Code";
            this.cboExamineDoctorChs.ValueMember = "Code";
            this.cboAllocationDruggistChs.ValueMember = "Code";
            this.cboCheckDruggistChs.ValueMember = "Code";
            this.cboSendDruggistChs.ValueMember = "Code";


            // Every combo box gets its own array because combo boxes on one form that share a data
            // source object also share one CurrencyManager. With a shared source, picking a person
            // in one box would move all eight. With three users, this makes eight separate
            // three-element arrays.
            Bind[] p1 = new Bind[list.Count];
            Bind[] p2 = new Bind[list.Count];
            Bind[] p3 = new Bind[list.Count];
            Bind[] p4 = new Bind[list.Count];
            Bind[] p5 = new Bind[list.Count];
            Bind[] p6 = new Bind[list.Count];
            Bind[] p7 = new Bind[list.Count];
            Bind[] p8 = new Bind[list.Count];
            list.CopyTo(p1, 0);
            list.CopyTo(p2, 0);
            list.CopyTo(p3, 0);
            list.CopyTo(p4, 0);
            list.CopyTo(p5, 0);
            list.CopyTo(p6, 0);
            list.CopyTo(p7, 0);
            list.CopyTo(p8, 0);


            cboExamineDoctor.DataSource = p1;
            cboAllocationDruggist.DataSource = p2;
            cboCheckDruggist.DataSource = p3;
            cboSendDruggist.DataSource = p4;
            cboExamineDoctorChs.DataSource = p5;
            cboAllocationDruggistChs.DataSource = p6;
            cboCheckDruggistChs.DataSource = p7;
            cboSendDruggistChs.DataSource = p8;


            // The saved settings are display names, not IDs, so the preselection matches by name.
            // This has to run after DataSource is assigned, because before that there are no items
            // to match.
            cboExamineDoctor.Text = SysConfig.ExamineDoctor;
            cboAllocationDruggist.Text = SysConfig.AllocationDruggist;
            cboCheckDruggist.Text = SysConfig.CheckDruggist;
            cboSendDruggist.Text = SysConfig.SendDruggist;
            cboExamineDoctorChs.Text = SysConfig.ExamineDoctorChs;
            cboAllocationDruggistChs.Text = SysConfig.AllocationDruggistChs;
            cboCheckDruggistChs.Text = SysConfig.CheckDruggistChs;
            cboSendDruggistChs.Text = SysConfig.SendDruggistChs;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Text stores the shown name rather than SelectedValue, the ID. All eight settings are
            // written no matter which section is enabled.
            SysConfig.ExamineDoctor = cboExamineDoctor.Text;
            SysConfig.AllocationDruggist = cboAllocationDruggist.Text;
            SysConfig.CheckDruggist = cboCheckDruggist.Text;
            SysConfig.SendDruggist = cboSendDruggist.Text;
            SysConfig.ExamineDoctorChs = cboExamineDoctorChs.Text;
            SysConfig.AllocationDruggistChs = cboAllocationDruggistChs.Text;
            SysConfig.CheckDruggistChs = cboCheckDruggistChs.Text;
            SysConfig.SendDruggistChs = cboSendDruggistChs.Text;
            SysConfig.Save();
            // Setting DialogResult on a modal dialog closes it and reports OK to the caller.
            this.DialogResult = DialogResult.OK;
        }
    }
}
