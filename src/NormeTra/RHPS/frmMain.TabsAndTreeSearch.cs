/*
 * Drives the main window's prescription tabs, dictionary downloads, connection-status polling and
 * the Chinese formula tree search. Switching prescription tabs resets toolbar state, opens or
 * creates the record in the chosen view and carries the clinical diagnosis over from the medical
 * record or a sibling view. A timer polls the BRIMETEC connection and disables the prescription
 * tabs when it drops; the reconnect button retries and restarts the timer. The tree search walks
 * nodes in preorder, starting after the selected node, through mutually recursive FindNode and
 * FindParet overloads. One overload pair matches text by substring, the other exact text plus Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NormeTra.MIRIVEX.Ctrl;
using NormeTra.RHPS.Common;
using NormeTra.RHPS.Facade;
using NormeTra.RHPS.Ctrl;
using NormeTra.RHPS.BLL;
using NormeTra.RHPS.DBUtility;
using NormeTra.RHPS.Model;
using NormeTra.RHPS.Windows.Login;

namespace NormeTra.RHPS
{
  public partial class frmMain : Form
  {
    /// <summary>
    /// Every switch first resets the toolbar to its enabled defaults, disables copy and paste and
    /// hides tsbSPInfo, so each case turns on only what its tab supports. A null SelectedTab
    /// returns after the record labels are cleared.
    /// </summary>
    private void tbcPrescription_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        this.mdcPrescriptionView.lblMR.Text = "";
        this.mdcChsPrescriptionView1.lblMRCHS.Text = "";
        if (this.tbcPrescription.SelectedTab == null)
          return;
        this.tsbNew.Enabled = true;
        this.tsbDelay.Enabled = true;
        this.tsbSave.Enabled = true;
        this.tsbPreview.Enabled = true;
        this.tsbPrint.Enabled = true;
        this.tsmiNew.Enabled = true;
        this.tsmiDelay.Enabled = true;
        this.tsmiSave.Enabled = true;
        this.tsmiPreview.Enabled = true;
        this.tsmiPrint.Enabled = true;
        this.tsmiCreate.Enabled = true;
        this.tsmCopyF.Enabled = false;
        this.tsmPasteF.Enabled = false;
        this.tsbSPInfo.Visible = false;
        switch (this.tbcPrescription.SelectedTab.Name)
        {
          case "tbpMdcPrescription":
            // When IsSameData reports no change, the view keeps its state and reopening is
            // skipped.
            if (this.mdcPrescriptionView.IsSameData())
              break;
            this.spMdcPrescription.Panel1.VerticalScroll.Value = 0;
            // Open returns a count. A value below 1 means nothing was opened, so an empty
            // prescription is started and btnAdd.Tag is set to the string "true" as a marker; the
            // Tag is reset to null when an existing prescription was opened.
            if (this.mdcPrescriptionView.pagePrescription1.Open() < 1)
            {
              this.mdcPrescriptionView.OpenPrescription("");
              this.mdcPrescriptionView.btnAdd.Tag = (object) "true";
            }
            else
              this.mdcPrescriptionView.btnAdd.Tag = (object) null;
            if (SysConfig.IsMedicalRecord)
            {
              this.picMdcPrescription.Enabled = !string.IsNullOrEmpty(this.mdcPrescriptionView.txtName.Text);
              this.mdcPrescriptionView.lblMR.Text = UserLogin.CurrentPatient.GetMedicalRecordString();
            }
            this.tsmCopyF.Enabled = true;
            // Paste is offered only when CurPasteBoard.MedicineList has items; the Chinese tab
            // checks ChineseMedicineList instead.
            if (CurPasteBoard.MedicineList.Count > 0)
              this.tsmPasteF.Enabled = true;
            else
              this.tsmPasteF.Enabled = false;
            if (Config.IsConnectBRIMETEC)
            {
              this.tsbSPInfo.Visible = BRIMETEC_DB.IsUserPay;
            }
            // An empty diagnosis is filled from the medical record editor when medical records are
            // on, otherwise from the Chinese view's diagnosis. The Chinese tab copies from this
            // view in turn, so whichever view is filled first seeds the other. The box height is
            // then reset to 20.
            if (string.IsNullOrEmpty(((Control) this.mdcPrescriptionView.txtClinicalDiagnosis).Text))
            {
              if (SysConfig.IsMedicalRecord)
              {
                ((Control) this.mdcPrescriptionView.txtClinicalDiagnosis).Text = this.medicalRecordsEdit1.IClinicalDiagnosis;
              }
              else
              {
                ((Control) this.mdcPrescriptionView.txtClinicalDiagnosis).Text = ((Control) this.mdcChsPrescriptionView1.txtChsClinicalDiagnosis).Text;
              }
              ((Control) this.mdcPrescriptionView.txtClinicalDiagnosis).Height = 20;
            }
            this.mdcPrescriptionView.Resize_Injection();
            this.mdcPrescriptionView.FocusMdc();
            break;
          case "tbpMdcChsPrescription":
            if (this.mdcChsPrescriptionView1.IsSameData())
              break;
            this.spcChsMdc.Panel1.VerticalScroll.Value = 0;
            int num1 = this.mdcChsPrescriptionView1.pagePrescription2.Open();
            if (num1 < 1)
            {
              this.mdcChsPrescriptionView1.OpenPrescriptionChs("");
              this.mdcChsPrescriptionView1.btnAddChs.Tag = (object) "true";
            }
            else
              this.mdcChsPrescriptionView1.btnAddChs.Tag = (object) null;
            // Called with null arguments to refresh the Chinese view's inner tab as if its
            // selection had changed.
            this.tbcChsMdc_SelectedIndexChanged((object) null, (EventArgs) null);
            if (SysConfig.IsMedicalRecord)
            {
              this.picMdcChsPrescription.Enabled = !string.IsNullOrEmpty(this.mdcChsPrescriptionView1.txtChsName.Text);
              this.mdcChsPrescriptionView1.lblMRCHS.Text = UserLogin.CurrentPatient.GetMedicalRecordString();
            }
            this.tsmCopyF.Enabled = true;
            if (CurPasteBoard.ChineseMedicineList.Count > 0)
              this.tsmPasteF.Enabled = true;
            else
              this.tsmPasteF.Enabled = false;
            if (Config.IsConnectBRIMETEC)
            {
              this.tsbSPInfo.Visible = BRIMETEC_DB.IsUserPay;
            }
            if (string.IsNullOrEmpty(((Control) this.mdcChsPrescriptionView1.txtChsClinicalDiagnosis).Text))
            {
              if (SysConfig.IsMedicalRecord)
              {
                ((Control) this.mdcChsPrescriptionView1.txtChsClinicalDiagnosis).Text = this.medicalRecordsEdit1.IClinicalDiagnosis;
              }
              else
              {
                ((Control) this.mdcChsPrescriptionView1.txtChsClinicalDiagnosis).Text = ((Control) this.mdcPrescriptionView.txtClinicalDiagnosis).Text;
              }
              ((Control) this.mdcChsPrescriptionView1.txtChsClinicalDiagnosis).Height = 20;
            }
            this.mdcChsPrescriptionView1.FocusMdc();
            break;
          // Same steps as the first tab, except that the diagnosis fallback copies from the
          // Chinese view.
          case "tbpItemPrescription":
            if (this.itemPrescriptionView1.IsSameData())
              break;
            this.spItemPrescription.Panel1.VerticalScroll.Value = 0;
            if (this.itemPrescriptionView1.pagePrescription1.Open() < 1)
            {
              this.itemPrescriptionView1.OpenPrescription("");
              this.itemPrescriptionView1.btnAdd.Tag = (object) "true";
            }
            else
              this.itemPrescriptionView1.btnAdd.Tag = (object) null;
            if (SysConfig.IsMedicalRecord)
            {
              this.picItemPrescription.Enabled = !string.IsNullOrEmpty(this.itemPrescriptionView1.txtName.Text);
              this.itemPrescriptionView1.lblMR.Text = UserLogin.CurrentPatient.GetMedicalRecordString();
            }
            this.tsmCopyF.Enabled = true;
            if (CurPasteBoard.MedicineList.Count > 0)
              this.tsmPasteF.Enabled = true;
            else
              this.tsmPasteF.Enabled = false;
            if (Config.IsConnectBRIMETEC)
            {
              this.tsbSPInfo.Visible = BRIMETEC_DB.IsUserPay;
            }
            if (string.IsNullOrEmpty(((Control) this.itemPrescriptionView1.txtClinicalDiagnosis).Text))
            {
              if (SysConfig.IsMedicalRecord)
              {
                ((Control) this.itemPrescriptionView1.txtClinicalDiagnosis).Text = this.medicalRecordsEdit1.IClinicalDiagnosis;
              }
              else
              {
                ((Control) this.itemPrescriptionView1.txtClinicalDiagnosis).Text = ((Control) this.mdcChsPrescriptionView1.txtChsClinicalDiagnosis).Text;
              }
              ((Control) this.itemPrescriptionView1.txtClinicalDiagnosis).Height = 20;
            }
            this.itemPrescriptionView1.Resize_Injection();
            this.itemPrescriptionView1.FocusMdc();
            break;
          case "tbpPatientInfo":
            this.patientInfoView1.Open();
            if (!string.IsNullOrEmpty(SysConfig.MoubleMR))
              this.patientInfoView1.cboMoubleMR.Text = SysConfig.MoubleMR;
            this.tsbSPInfo.Visible = false;
            break;
          case "tbpMedicalRecords":
            // The editor is opened only from NotOpen, so coming back to the tab keeps edits. The
            // doctor defaults to SysConfig.MRDoctor, replaced by MIRIVEXRealName when that is set.
            // The subject defaults to DoctorSubjectStudio.
            if (this.medicalRecordsEdit1.State == ModeState.NotOpen)
            {
              this.medicalRecordsEdit1.Open();
              if (string.IsNullOrEmpty(this.medicalRecordsEdit1.IDoctor))
              {
                this.medicalRecordsEdit1.IDoctor = SysConfig.MRDoctor;
                if (!string.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
                  this.medicalRecordsEdit1.IDoctor = UserLogin.MIRIVEXRealName;
              }
              if (string.IsNullOrEmpty(this.medicalRecordsEdit1.ISubject))
                this.medicalRecordsEdit1.ISubject = UserLogin.DoctorSubjectStudio;
            }
            this.tsbSPInfo.Visible = false;
            break;
          case "tbpMessage":
            // Sending is enabled only when docServer exists and reports HasHandAuthentication;
            // history is reloaded on every visit.
            if (this.docServer == null)
            {
              this.SendEnableState(false);
            }
            else
            {
              this.SendEnableState(this.docServer.HasHandAuthentication);
            }
            this.LoadHistoryMessage();
            break;
        }
      }
      catch (Exception ex)
      {
        int num2 = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Type.GetType("Mono.Runtime") returns non-null only when running on Mono, which selects the
    /// overload without a topic.
    /// </summary>
    private void tsmiHelp_Click(object sender, EventArgs e)
    {
      // Mono hands the viewer (MONO_HELP_VIEWER) "file::/page", which xchm can't open; the page is the file's default topic.
      if (Type.GetType("Mono.Runtime") != null)
        Help.ShowHelp((Control) this, this.hlpRHPS.HelpNamespace);
      else
      Help.ShowHelp((Control) this, this.hlpRHPS.HelpNamespace, "WelcomeRHPSHelp.htm");
    }

    private void tsmiDownMdc_Click(object sender, EventArgs e)
    {
      try
      {
        // Answering No keeps existing entries and inserts the downloaded rows alongside them.
        if (MessageBox.Show("下载前，是否全部清空药品库？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
        {
          new DictionaryMdcBLL().Delete();
        }
        DataTable mdcRoom = this.mainFCD.GetMdcRoom();
        // Progress is (index + 1) * 100 / count in integer math, so 3 rows report 33, 66 and 100.
        // An empty table skips the loop, so there is no division by zero, and the finished message
        // still appears.
        for (int index = 0; index < mdcRoom.Rows.Count; ++index)
        {
          this.mainFCD.Insert(this.mainFCD.ToDictionaryMdc(mdcRoom.Rows[index]));
          this.PercentComplete((index + 1) * 100 / mdcRoom.Rows.Count);
        }
        int num = (int) MessageBox.Show("下载完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void tsmiDownMdcChs_Click(object sender, EventArgs e)
    {
      try
      {
        if (MessageBox.Show("下载前，是否全部清空中药库？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
        {
          new DictionaryMdcChsBLL().Delete();
        }
        // Mirrors tsmiDownMdc_Click, using the Chinese tables and DictionaryMdcChsBLL.
        DataTable mdcChsRoom = this.mainFCD.GetMdcChsRoom();
        for (int index = 0; index < mdcChsRoom.Rows.Count; ++index)
        {
          this.mainFCD.Insert(this.mainFCD.ToDictionaryMdcChs(mdcChsRoom.Rows[index]));
          this.PercentComplete((index + 1) * 100 / mdcChsRoom.Rows.Count);
        }
        int num = (int) MessageBox.Show("下载完毕！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void tsmiChsFormulaeRelation_Click(object sender, EventArgs e)
    {
      try
      {
        MdcFormulaeRelation mdcFormulaeRelation = new MdcFormulaeRelation();
        // PercentComplete receives the dialog's progress only while it is open. Removing an equal
        // delegate (same target and method) after ShowDialog detaches it, so the dialog no longer
        // refers to this form.
        mdcFormulaeRelation.Completed += new MdcFormulaeRelation.CompleteHandler(this.PercentComplete);
        int num = (int) mdcFormulaeRelation.ShowDialog();
        mdcFormulaeRelation.Completed -= new MdcFormulaeRelation.CompleteHandler(this.PercentComplete);
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void tsmEditPassword_Click(object sender, EventArgs e)
    {
      EditPasswordFrm editPasswordFrm = new EditPasswordFrm(UserLogin.MdcUserID);
      int num = (int) editPasswordFrm.ShowDialog();
    }

    private void tsbDisConnect_Click(object sender, EventArgs e)
    {
      try
      {
        // Does nothing when the BRIMETEC connection is off. Otherwise it retries
        // BRIMETEC_DB.Connect: success restores the connected icon, restarts tmrStatic and
        // re-enables tbcPrescription; failure shows the opposite state and a message worded
        // according to ConnectVer.
        if (!Config.IsConnectBRIMETEC)
          return;
        this.Cursor = Cursors.WaitCursor;
        if (BRIMETEC_DB.Connect())
        {
          this.Cursor = Cursors.Default;
          this.tsbConnect.Visible = true;
          this.tsbDisConnect.Visible = false;
          this.tmrStatic.Enabled = true;
          this.tbcPrescription.Enabled = true;
        }
        else
        {
          this.Cursor = Cursors.Default;
          this.tsbConnect.Visible = false;
          this.tsbDisConnect.Visible = true;
          this.tmrStatic.Enabled = false;
          this.tbcPrescription.Enabled = false;
          if (Config.ConnectVer.Equals("多机版"))
          {
            int num = (int) MessageBox.Show("连接失败！请检查网络是否正常或连接的SQL Server服务器是否启动。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
          else
          {
            int num = (int) MessageBox.Show("连接失败！请检查稍后重新连接。", "失败", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          }
        }
        this.Cursor = Cursors.Default;
      }
      catch (Exception ex)
      {
        this.Cursor = Cursors.Default;
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Each tick re-derives the menu state from Config.IsConnectBRIMETEC. A lost connection stops
    /// the timer itself, so polling resumes only after tsbDisConnect_Click reconnects.
    /// </summary>
    private void tmrStatic_Tick(object sender, EventArgs e)
    {
      try
      {
        if (Config.IsConnectBRIMETEC)
        {
          this.tsmiDown.Enabled = true;
          this.tsmiChsFormulaeRelation.Enabled = true;
          this.tsmEditPassword.Enabled = true;
          this.tsmChsFormulaeRelation.Enabled = true;
          if (BRIMETEC_DB.IsConnect())
          {
            this.tsbConnect.Visible = true;
            this.tsbDisConnect.Visible = false;
            this.tbcPrescription.Enabled = true;
          }
          else
          {
            this.tsbConnect.Visible = false;
            this.tsbDisConnect.Visible = true;
            this.tmrStatic.Enabled = false;
            this.tbcPrescription.Enabled = false;
          }
        }
        else
        {
          this.tsbConnect.Visible = false;
          this.tsbDisConnect.Visible = false;
          this.tsmiDown.Enabled = false;
          this.tsmiChsFormulaeRelation.Enabled = false;
          this.tsmEditPassword.Enabled = false;
          this.tsmChsFormulaeRelation.Enabled = false;
        }
        // Under Mono a modal dialog disables the window, so btnConnect reads disabled then too: no chat login means no docServer.
        if (this.btnConnect.Enabled || this.docServer == null)
          return;
        // Reached only when btnConnect is disabled and docServer exists; ConnectState and
        // UseMIRIVEXTimeOver then run on every such tick.
        this.docServer.ConnectState();
        this.UseMIRIVEXTimeOver();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Resets the history search filters to name-only search with empty text.
    /// </summary>
    private void ClearMdcFind()
    {
      this.chkFindName.Checked = true;
      this.txtFindName.Text = "";
      this.txtFindPName.Text = "";
      this.chkFindPhone.Checked = false;
      this.chkClinicalDiagnosis.Checked = false;
      this.chkSex.Checked = false;
      this.chkDate.Checked = false;
    }

    private void tbcPrescriptionData_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // The today tab is refreshed on each visit; the history tab has its filters reset instead.
        if (this.tbcPrescriptionData.SelectedTab == this.tbpTodayMdc)
          this.RefreshGrid();
        if (this.tbcPrescriptionData.SelectedTab != this.tbpHistoryMdc)
          return;
        this.ClearMdcFind();
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void rdoChsDir_CheckedChanged(object sender, EventArgs e)
    {
      // The text box is cleared whether the radio button became checked or unchecked, so switching
      // modes never leaves old search text behind.
      this.txtChsFormulaeDir.Enabled = this.rdoChsDir.Checked;
      this.txtChsFormulaeDir.Text = "";
    }

    private void rdoChsFunction_CheckedChanged(object sender, EventArgs e)
    {
      this.txtChsFormulaeFunction.Enabled = this.rdoChsFunction.Checked;
      this.txtChsFormulaeFunction.Text = "";
    }

    /// <summary>
    /// Continues a search once a branch is exhausted. It moves to the parent's next sibling, tests
    /// it, then descends with FindNode. When the parent is a last child it tries the grandparent's
    /// next sibling, and failing that climbs one level and repeats. It returns null at a top-level
    /// node, so the search stops at the bottom of the tree instead of wrapping. Example: with roots
    /// A{A1,A2} and B, searching "B" from A2, A2 has no child or next sibling, so FindNode calls
    /// this, and A's next sibling B matches.
    /// </summary>
    private TreeNode FindParet(TreeNode selectNode, string name)
    {
      TreeNode treeNode = (TreeNode) null;
      if (selectNode.Parent != null)
      {
        if (selectNode.Parent.NextNode != null)
        {
          if (selectNode.Parent.NextNode.Text.IndexOf(name) > -1)
            return selectNode.Parent.NextNode;
          TreeNode node = this.FindNode(selectNode.Parent.NextNode, name);
          if (node != null)
            return node;
        }
        else if (selectNode.Parent.Parent != null)
        {
          if (selectNode.Parent.Parent.NextNode != null)
          {
            if (selectNode.Parent.Parent.NextNode.Text.IndexOf(name) > -1)
              return selectNode.Parent.Parent.NextNode;
            // FindNode carries on the walk from here, including any further climbing, so a null
            // from it means nothing was left to test.
            treeNode = this.FindNode(selectNode.Parent.Parent.NextNode, name);
          }
          else
          {
            TreeNode paret = this.FindParet(selectNode.Parent, name);
            if (paret != null)
              return paret;
          }
          if (treeNode != null)
            return treeNode;
        }
        else
        {
          TreeNode paret = this.FindParet(selectNode.Parent, name);
          if (paret != null)
            return paret;
        }
      }
      return (TreeNode) null;
    }

    /// <summary>
    /// Takes one preorder step. A node with children tests its first child and then enters it; a
    /// leaf tests its next sibling and then enters it; a last leaf hands over to FindParet.
    /// Matching is a culture-sensitive, case-sensitive substring test on Text via IndexOf. The node
    /// passed in is never tested itself, which is why repeated Next clicks move forward.
    /// </summary>
    private TreeNode FindNode(TreeNode selectNode, string name)
    {
      TreeNode treeNode = (TreeNode) null;
      if (selectNode.FirstNode != null)
      {
        if (selectNode.FirstNode.Text.IndexOf(name) > -1)
          return selectNode.FirstNode;
        TreeNode node = this.FindNode(selectNode.FirstNode, name);
        if (node != null)
          return node;
      }
      else if (selectNode.NextNode != null)
      {
        if (selectNode.NextNode.Text.IndexOf(name) > -1)
          return selectNode.NextNode;
        TreeNode node = this.FindNode(selectNode.NextNode, name);
        if (node != null)
          return node;
      }
      else
      {
        TreeNode paret = this.FindParet(selectNode, name);
        if (paret != null)
          return paret;
      }
      return (TreeNode) null;
    }

    /// <summary>
    /// Climbs like the text overload, but a climbed-to sibling matches on its Tag alone;
    /// id.Equals(Tag) is true only when Tag is a string with the same value.
    /// </summary>
    private TreeNode FindParet(TreeNode selectNode, string name, string id)
    {
      TreeNode treeNode = (TreeNode) null;
      if (selectNode.Parent != null)
      {
        if (selectNode.Parent.NextNode != null)
        {
          if (id.Equals(selectNode.Parent.NextNode.Tag))
            return selectNode.Parent.NextNode;
          TreeNode node = this.FindNode(selectNode.Parent.NextNode, name, id);
          if (node != null)
            return node;
        }
        else if (selectNode.Parent.Parent != null)
        {
          if (selectNode.Parent.Parent.NextNode != null)
          {
            if (id.Equals(selectNode.Parent.Parent.NextNode.Tag))
              return selectNode.Parent.Parent.NextNode;
            treeNode = this.FindNode(selectNode.Parent.Parent.NextNode, name, id);
          }
          else
          {
            TreeNode paret = this.FindParet(selectNode.Parent, name, id);
            if (paret != null)
              return paret;
          }
          if (treeNode != null)
            return treeNode;
        }
        else
        {
          TreeNode paret = this.FindParet(selectNode.Parent, name, id);
          if (paret != null)
            return paret;
        }
      }
      return (TreeNode) null;
    }

    /// <summary>
    /// A match needs exact Text equality and a Tag equal to id; &amp; evaluates both sides, and
    /// neither throws for a null Tag.
    /// </summary>
    private TreeNode FindNode(TreeNode selectNode, string name, string id)
    {
      TreeNode treeNode = (TreeNode) null;
      if (selectNode.FirstNode != null)
      {
        if (selectNode.FirstNode.Text.Equals(name) & id.Equals(selectNode.FirstNode.Tag))
          return selectNode.FirstNode;
        TreeNode node = this.FindNode(selectNode.FirstNode, name, id);
        if (node != null)
          return node;
      }
      else if (selectNode.NextNode != null)
      {
        if (selectNode.NextNode.Text.Equals(name) & id.Equals(selectNode.NextNode.Tag))
          return selectNode.NextNode;
        TreeNode node = this.FindNode(selectNode.NextNode, name, id);
        if (node != null)
          return node;
      }
      else
      {
        TreeNode paret = this.FindParet(selectNode, name, id);
        if (paret != null)
          return paret;
      }
      return (TreeNode) null;
    }

    /// <summary>
    /// Has two modes. Directory mode searches forward from the selected node by text. Function mode
    /// asks chsFormulaeBLL for a match under the selected node's Tag and jumps to it only when
    /// exactly one row comes back. Both modes need a selected node in tvwChsFormulae.
    /// </summary>
    private void btnNextFind_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.rdoChsDir.Checked)
        {
          if (string.IsNullOrEmpty(this.txtChsFormulaeDir.Text))
            return;
          TreeNode treeNode = this.FindNode(this.tvwChsFormulae.SelectedNode, this.txtChsFormulaeDir.Text);
          if (treeNode == null)
          {
            int num = (int) MessageBox.Show("查找完毕！", "完毕", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // When the walk runs off the end, the selection returns to the first root, so the next
            // click starts again from the top.
            this.tvwChsFormulae.SelectedNode = this.tvwChsFormulae.Nodes[0];
          }
          else
          {
            this.tvwChsFormulae.SelectedNode = treeNode;
            treeNode.Expand();
          }
        }
        if (!this.rdoChsFunction.Checked || string.IsNullOrEmpty(this.txtChsFormulaeFunction.Text))
          return;
        // A node whose Tag is not a string, or is empty, is searched with "0".
        string name = this.tvwChsFormulae.SelectedNode.Tag as string;
        if (string.IsNullOrEmpty(name))
          name = "0";
        using (DataTable dataTable = this.chsFormulaeBLL.FindChsFormulae(name, this.txtChsFormulaeFunction.Text))
        {
          if (dataTable.Rows.Count == 1)
          {
            // The walk starts after Nodes[0], so the first root itself is never matched. If no
            // node is found for the row, the selection stays unchanged and no message appears.
            TreeNode node = this.FindNode(this.tvwChsFormulae.Nodes[0], dataTable.Rows[0]["Name"].ToString(), dataTable.Rows[0]["ID"].ToString());
            if (node == null)
              return;
            this.tvwChsFormulae.SelectedNode = node;
            node.Expand();
          }
          else
          {
            int num = (int) MessageBox.Show("查找完毕！", "完毕", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.tvwChsFormulae.SelectedNode = this.tvwChsFormulae.Nodes[0];
          }
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void txtChsFormulaeDir_KeyDown(object sender, KeyEventArgs e)
    {
      // Return in either search box runs the same search as the Next button.
      if (e.KeyCode != Keys.Return)
        return;
      this.btnNextFind_Click((object) null, (EventArgs) null);
    }

    private void txtChsFormulaeFunction_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode != Keys.Return)
        return;
      this.btnNextFind_Click((object) null, (EventArgs) null);
    }

    private void tbpPatientInfo_Click(object sender, EventArgs e)
    {
    }

    private void splitContainer3_Panel2_Resize_2(object sender, EventArgs e)
    {
      try
      {
        // Re-aligns picPatientInfo within its panel on every resize; any error is shown in a
        // message box rather than escaping the layout event.
        this.SetAlignMid(this.spcPatientInfo.Panel1, this.picPatientInfo);
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void splitContainer3_Panel2_Resize_3(object sender, EventArgs e)
    {
      try
      {
        this.SetAlignMid(this.spcMedicalRecords.Panel1, this.picMedicalRecords);
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Expands the chosen root fully and collapses the other one; any other value, including null,
    /// changes nothing.
    /// </summary>
    private void PatientItemEnter(string item)
    {
      string index = item;
      if (index == null)
        return;
      if (index == ROOT_WORK)
      {
        this.nodeWork.ExpandAll();
        this.nodeOccup.Collapse();
      }
      else
      {
        if (!(index == ROOT_OCCUP))
          return;
        this.nodeWork.Collapse();
        this.nodeOccup.ExpandAll();
      }
    }

    /// <summary>
    /// Switches to the medical record tab and opens the editor every time, unlike the tab handler,
    /// which opens it only from NotOpen. The doctor and subject defaults follow the same rules.
    /// </summary>
    private void SelectMedicalRecord(string pid, string mid, string rType)
    {
      try
      {
        this.tbcPrescription.SelectedTab = this.tbpMedicalRecords;
        this.medicalRecordsEdit1.Open();
        if (string.IsNullOrEmpty(this.medicalRecordsEdit1.IDoctor))
        {
          this.medicalRecordsEdit1.IDoctor = SysConfig.MRDoctor;
          if (!string.IsNullOrEmpty(UserLogin.MIRIVEXRealName))
            this.medicalRecordsEdit1.IDoctor = UserLogin.MIRIVEXRealName;
        }
        if (!string.IsNullOrEmpty(this.medicalRecordsEdit1.ISubject))
          return;
        this.medicalRecordsEdit1.ISubject = UserLogin.DoctorSubjectStudio;
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void tvwPaientInfo_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // Double-clicks act only on child nodes, and only while the patient view is open; a child of
      // ROOT_WORK sets the occupation.
      if (this.patientInfoView1.State == ModeState.NotOpen || e.Node.Parent == null)
        return;
      if (e.Node.Parent.Text == ROOT_WORK)
        this.patientInfoView1.PatientOccupation = e.Node.Text;
      if (!(e.Node.Parent.Text == ROOT_OCCUP))
        return;
      // A child of ROOT_OCCUP is appended to the allergy history with a full-width comma, so A
      // followed by B gives A，B; an empty value or 无 is replaced outright.
      if (this.patientInfoView1.PatientAllergiesHistory.Equals("无") || string.IsNullOrEmpty(this.patientInfoView1.PatientAllergiesHistory))
        this.patientInfoView1.PatientAllergiesHistory = e.Node.Text;
      else
        this.patientInfoView1.PatientAllergiesHistory = this.patientInfoView1.PatientAllergiesHistory + "，" + e.Node.Text;
    }

    /// <summary>
    /// On right-click the clicked node becomes the selection, all six items are disabled, then some
    /// are enabled by node kind. A root can add a directory or an item. An untagged child gets full
    /// directory editing plus add item. A tagged node can be edited or deleted. A click on empty
    /// space keeps the previous selection and still shows the menu.
    /// </summary>
    private void tvwMedicalRecords_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;
      TreeNode clickedNode = this.tvwMedicalRecords.GetNodeAt(e.X, e.Y);
      if (clickedNode != null)
        this.tvwMedicalRecords.SelectedNode = clickedNode;
      this.tsmDirMR.Enabled = false;
      this.tsmEditDirMR.Enabled = false;
      this.tsmDeleteDirMR.Enabled = false;
      this.tsmAddItem.Enabled = false;
      this.tsmEditItem.Enabled = false;
      this.tsmDeleteItem.Enabled = false;
      if (this.tvwMedicalRecords.SelectedNode != null)
      {
        // Unless Config.IsTypeClinicalDiagnosis is set, the 临床诊断 node and children of the three
        // diagnosis nodes return before Show, so no menu appears for them.
        if (!Config.IsTypeClinicalDiagnosis && (this.tvwMedicalRecords.SelectedNode.Text == "临床诊断" || this.tvwMedicalRecords.SelectedNode.Parent != null && (this.tvwMedicalRecords.SelectedNode.Parent.Text == "临床诊断" || this.tvwMedicalRecords.SelectedNode.Parent.Text == "西医诊断" || this.tvwMedicalRecords.SelectedNode.Parent.Text == "中医诊断")))
          return;
        if (this.tvwMedicalRecords.SelectedNode.Parent == null)
        {
          this.tsmDirMR.Enabled = true;
          this.tsmAddItem.Enabled = true;
        }
        else if (this.tvwMedicalRecords.SelectedNode.Tag == null)
        {
          this.tsmDirMR.Enabled = true;
          this.tsmEditDirMR.Enabled = true;
          this.tsmDeleteDirMR.Enabled = true;
          this.tsmAddItem.Enabled = true;
        }
        else
        {
          this.tsmEditItem.Enabled = true;
          this.tsmDeleteItem.Enabled = true;
        }
      }
      // Show takes a point relative to this form, so the screen mouse position is converted first.
      this.cmdTVMedicalRecord.Show((Control) this, this.PointToClient(Control.MousePosition));
    }

    /// <summary>
    /// The tree that receives the new directory depends on the inner medical record tab:
    /// tvwMedicalRecords with false on tbpMedicalParm, otherwise tvwDirMedical with true. The node
    /// is added only after OK.
    /// </summary>
    private void tsmDirMR_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.tbcMedicalRecords.SelectedTab == this.tbpMedicalParm)
        {
          frmCreateMedicalRecordDir createMedicalRecordDir = new frmCreateMedicalRecordDir(this.tvwMedicalRecords.SelectedNode, false);
          if (createMedicalRecordDir.ShowDialog() != DialogResult.OK)
            return;
          this.tvwMedicalRecords.SelectedNode.Nodes.Add(createMedicalRecordDir.TreeNodeNew);
        }
        else
        {
          frmCreateMedicalRecordDir createMedicalRecordDir = new frmCreateMedicalRecordDir(this.tvwDirMedical.SelectedNode, true);
          if (createMedicalRecordDir.ShowDialog() != DialogResult.OK)
            return;
          this.tvwDirMedical.SelectedNode.Nodes.Add(createMedicalRecordDir.TreeNodeNew);
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    private void tsmEditDirMR_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.tbcMedicalRecords.SelectedTab == this.tbpMedicalParm)
        {
          // Passes the node's Name and its parent's Text, so the node needs a parent; the mouse
          // handler enables this item only for child nodes. On OK only the node's Text is updated.
          frmCreateMedicalRecordDir createMedicalRecordDir = new frmCreateMedicalRecordDir(this.tvwMedicalRecords.SelectedNode.Name, this.tvwMedicalRecords.SelectedNode.Parent.Text, false);
          if (createMedicalRecordDir.ShowDialog() != DialogResult.OK)
            return;
          this.tvwMedicalRecords.SelectedNode.Text = createMedicalRecordDir.TreeNodeNew.Text;
        }
        else
        {
          frmCreateMedicalRecordDir createMedicalRecordDir = new frmCreateMedicalRecordDir(this.tvwDirMedical.SelectedNode.Name, this.tvwDirMedical.SelectedNode.Parent.Text, true);
          if (createMedicalRecordDir.ShowDialog() != DialogResult.OK)
            return;
          this.tvwDirMedical.SelectedNode.Text = createMedicalRecordDir.TreeNodeNew.Text;
        }
      }
      catch (Exception ex)
      {
        int num = (int) MessageBox.Show(ex.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
  }
}
