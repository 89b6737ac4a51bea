/*
 * Pages through a patient's prescription records one at a time, keyed by ID. Each navigation
 * button calls a query method that builds a count filter and a data filter from the current
 * patient, the IsMedicalRecord flag and the PageType prefix. It passes both filters to one of two
 * BLL objects, chosen by IsServer. ShowDataPage takes the first returned row as the current
 * record, stores its ID and PageCount, and raises OpenPage with that ID. It shows the control only
 * when PageCount exceeds 1. Open runs the first-page step, so PageType and IsMedicalRecord should
 * be set before it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NormeTra.RHPS.Ctrl
{
    /// <summary>
    /// 翻页组件
    /// </summary>
    public class PagePrescription : System.Windows.Forms.UserControl
    {
        #region 已有代码
        private System.Windows.Forms.ImageList imgButton;
        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnNext;

        /// <summary>
        /// Disposing components also releases imgButton, which InitializeComponent registered with
        /// that container.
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
        /// Buttons select their icons by ImageKey, which must match a name given through
        /// SetKeyName; by x position the order left to right is First, Previous, label, Next, Last.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PagePrescription));
            this.imgButton = new System.Windows.Forms.ImageList(this.components);
            this.lblPages = new System.Windows.Forms.Label();
            this.btnFirst = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnLast = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // imgButton
            // 
          this.imgButton.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgButton.ImageStream")));
            this.imgButton.TransparentColor = System.Drawing.Color.Transparent;
            this.imgButton.Images.SetKeyName(0, "mm-Last.ico");
            this.imgButton.Images.SetKeyName(1, "mm-Rewind.ico");
            this.imgButton.Images.SetKeyName(2, "FastForward.ico");
            this.imgButton.Images.SetKeyName(3, "mm-First.ico");
            this.imgButton.Images.SetKeyName(4, "New.png");
            this.imgButton.Images.SetKeyName(5, "Delete.ico");
            // 
            // lblPages
            // 
            this.lblPages.BackColor = System.Drawing.Color.White;
            this.lblPages.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPages.Location = new System.Drawing.Point(80, 4);
            this.lblPages.Name = "lblPages";
            this.lblPages.Size = new System.Drawing.Size(50, 20);
            this.lblPages.TabIndex = 34;
            this.lblPages.Text = "共100张";
            this.lblPages.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnFirst
            // 
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirst.ImageKey = "mm-First.ico";
            this.btnFirst.ImageList = this.imgButton;
            this.btnFirst.Location = new System.Drawing.Point(1, 1);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(39, 26);
            this.btnFirst.TabIndex = 30;
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.ImageKey = "mm-Rewind.ico";
            this.btnPrevious.ImageList = this.imgButton;
            this.btnPrevious.Location = new System.Drawing.Point(39, 1);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(39, 26);
            this.btnPrevious.TabIndex = 31;
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnLast
            // 
            this.btnLast.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLast.ImageKey = "mm-Last.ico";
            this.btnLast.ImageList = this.imgButton;
            this.btnLast.Location = new System.Drawing.Point(171, 1);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(39, 26);
            this.btnLast.TabIndex = 33;
            this.btnLast.UseVisualStyleBackColor = true;
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ImageKey = "FastForward.ico";
            this.btnNext.ImageList = this.imgButton;
            this.btnNext.Location = new System.Drawing.Point(133, 1);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(39, 26);
            this.btnNext.TabIndex = 32;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // PagePrescription
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.lblPages);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnNext);
            this.Name = "PagePrescription";
            this.Size = new System.Drawing.Size(214, 28);
            this.ResumeLayout(false);

        }
        #endregion            


        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Both BLL objects are created up front, and each query method picks one per call from
        /// CurrentPatient.IsServer, so the flag can change between clicks.
        /// </summary>
        private BLL.PrescriptionInfoBLL prescriptionInfoBLL = new BLL.PrescriptionInfoBLL();
        private BLL.GPrescriptionInfoBLL gPrescriptionInfoBLL = new BLL.GPrescriptionInfoBLL();

        /// <summary>
        /// When true, every query also filters on the patient's MedicalType as RecordType and on
        /// MedicalRecordID as MID.
        /// </summary>
        private bool isMedicalRecord = true;

        public bool IsMedicalRecord
        {
            get { return isMedicalRecord; }
            set { isMedicalRecord = value; }
        }
        /// <summary>
        /// 显示单据的类型
        /// </summary>
        private char pageType = 'X';

        /// <summary>
        /// Used as an ID prefix in every filter (ID like 'X%' with the default), so only records
        /// whose ID starts with this character are paged.
        /// </summary>
        public char PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }
        /// <summary>
        /// 前端显示的页数
        /// </summary>
        private int pageCount = 0;
        /// <summary>
        /// The setter only stores the value; the label text is refreshed from the query result in
        /// ShowDataPage, or by the empty case of the first-page handler.
        /// </summary>
        public int PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }
        /// <summary>
        /// 当前单据的编号
        /// </summary>
        private string currentPrescriptionID = "";
        /// <summary>
        /// The stored ID is the anchor for next and previous queries; setting it directly moves
        /// that anchor without raising OpenPage or changing the label.
        /// </summary>
        public string CurrentPrescriptionID
        {
            get { return currentPrescriptionID; }
            set { currentPrescriptionID = value; }
        }
        /// <summary>
        /// 单据显示语句
        /// </summary>
        private const string PAGE_COUNT = "共{0}张";
        /// <summary>
        /// 翻页委托
        /// </summary>
        /// <param name="id"></param>
        public delegate void OpenPageHandler(string id);
        /// <summary>
        /// 翻页事件
        /// </summary>
        public event OpenPageHandler OpenPage;

        public PagePrescription()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 首页
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable tbl = FirstPage();
                if (tbl.Rows.Count > 0)
                {
                    ShowDataPage(tbl);
                    btnLast.Enabled = true;
                    btnNext.Enabled = true;
                }
                else
                {
                    // No records: the count is reset to 0 and the whole control is hidden.
                    pageCount = 0;
                    lblPages.Text = string.Format(PAGE_COUNT, pageCount);
                    this.Visible = false;
                }
                // First and Previous are disabled in both branches because the record with the
                // highest ID is already shown.
                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
       
        /// <summary>
        /// 上一页
        /// </summary>
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                // PreviousPage looks for IDs above the current one in ascending order, so an empty
                // result means the highest ID is already shown, and First and Previous are
                // disabled.
                DataTable tbl = PreviousPage();
                if (tbl.Rows.Count > 0)
                {
                    ShowDataPage(tbl);
                    btnLast.Enabled = true;
                    btnNext.Enabled = true;
                }
                else
                {
                    btnPrevious.Enabled = false;
                    btnFirst.Enabled = false;
                }
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // NextPage looks for IDs below the current one, highest first; Next and Last are
                // disabled only when a click finds nothing, so they stay enabled after reaching
                // the lowest ID until one more click.
                DataTable tbl = NextPage();
                if (tbl.Rows.Count > 0)
                {
                    ShowDataPage(tbl);
                    btnPrevious.Enabled = true;
                    btnFirst.Enabled = true;
                }
                else
                {
                    btnLast.Enabled = false;
                    btnNext.Enabled = false;
                }
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// 尾页
        /// </summary>
        private void btnLast_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable tbl = LastPage();
                if (tbl.Rows.Count > 0)
                {
                    ShowDataPage(tbl);
                    btnPrevious.Enabled = true;
                    btnFirst.Enabled = true;
                }
                // LastPage returns the lowest ID first, so Next and Last are disabled whether or
                // not a row came back.
                btnLast.Enabled = false;
                btnNext.Enabled = false;
            }
            catch (Exception excp)
            {
                MessageBox.Show(excp.Message, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
     
        private void ShowDataPage(DataTable tbl)
        {
            // Only the first row is used; an empty table changes nothing, so the previous ID and
            // label stay.
            if (tbl.Rows.Count > 0)
            {
                currentPrescriptionID = tbl.Rows[0]["ID"].ToString(); //设置委托中单据编号的值

                // PageCount comes from a column of the result row; a DBNull value would make
                // Convert.ToInt32 throw, which the calling button handler catches and reports in a
                // message box.
                pageCount = Convert.ToInt32(tbl.Rows[0]["PageCount"]);
                lblPages.Text = string.Format(PAGE_COUNT, pageCount);
                if (OpenPage != null)
                {
                    // Handlers run before visibility changes, so they receive the new ID even when
                    // the control is about to hide.
                    OpenPage(currentPrescriptionID); //打开页面
                }
                // For example, PageCount 1 hides the navigator while OpenPage has still loaded
                // that single record; 2 or more shows it.
                if (pageCount > 1)
                {
                    this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                }
            }
        }
        /// <summary>
        /// 打开
        /// </summary>
        public int Open()
        {
            // Null sender and arguments are passed because the handler reads neither; the return
            // is 0 when nothing matched, or the previously stored count if the query threw and a
            // message box was shown.
            btnFirst_Click(null, null);
            return pageCount;
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // A null value becomes an empty string, and each single quote is doubled, so a'b
            // becomes a''b inside the quoted literal.
            if (value == null)
                return "";
            return value.ToString().Replace("'", "''");
        }
        /// <summary>
        /// 首页
        /// </summary>
        private DataTable FirstPage()
        {            
            // A patient ID of "0" short-circuits to an empty table, which the handlers treat as no
            // records.
            if(Facade.UserLogin.CurrentPatient.PaientID=="0")
                return new DataTable();
            // countSQL has no ID bound or ordering, so it covers every record that matches the
            // patient, medical-record and prefix filters; dataSQL adds the ordering that picks the
            // page.
            string countSQL = string.Format(" where PatientID='{0}' ",SqlText(Facade.UserLogin.CurrentPatient.PaientID));
            if (IsMedicalRecord) countSQL +=string.Format( " and RecordType={0} and MID='{1}' ",Facade.UserLogin.CurrentPatient.MedicalType,SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
            countSQL += string.Format(" and ID like '{0}%' ", SqlText(pageType));

            string dataSQL = string.Format(" where PatientID='{0}' ", SqlText(Facade.UserLogin.CurrentPatient.PaientID));
            if (IsMedicalRecord) dataSQL += string.Format(" and RecordType={0} and MID='{1}' ", Facade.UserLogin.CurrentPatient.MedicalType, SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
            // Descending order puts the highest ID in the first row, which ShowDataPage takes as
            // the first page.
            dataSQL += string.Format(" and ID like '{0}%' order by ID desc", SqlText(pageType));
            DataTable tbl = new DataTable();  
            // IsServer chooses gPrescriptionInfoBLL over prescriptionInfoBLL; both receive the
            // same two filter strings.
            if (Facade.UserLogin.CurrentPatient.IsServer) 
                tbl = this.gPrescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);
            else 
                tbl = this.prescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);     
     
            return tbl;
        }
        /// <summary>
        /// 下一页
        /// </summary>
        private DataTable NextPage()
        {
            if (Facade.UserLogin.CurrentPatient.PaientID == "0")
                return new DataTable();
            string countSQL = string.Format(" where PatientID='{0}' ", SqlText(Facade.UserLogin.CurrentPatient.PaientID));
             if (IsMedicalRecord) countSQL += string.Format(" and RecordType={0} and MID='{1}' ", Facade.UserLogin.CurrentPatient.MedicalType, SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
             countSQL += string.Format(" and ID like '{0}%' ", SqlText(pageType));

             // ID<current with descending order yields the nearest lower ID first; for example,
             // with IDs X3, X2 and X1 and X3 current, the row is X2.
             string dataSQL = string.Format(" where PatientID='{0}'  and ID<'{1}'  ", SqlText(Facade.UserLogin.CurrentPatient.PaientID), SqlText(currentPrescriptionID));
            if (IsMedicalRecord) dataSQL += string.Format(" and RecordType={0} and MID='{1}'", Facade.UserLogin.CurrentPatient.MedicalType, SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
            dataSQL += string.Format(" and ID like '{0}%'  order by ID desc", SqlText(pageType));
            DataTable tbl = new DataTable();
            if (Facade.UserLogin.CurrentPatient.IsServer)
                tbl = this.gPrescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);
            else
                tbl = this.prescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);

            return tbl;
       
        }
        /// <summary>
        /// 上一页
        /// </summary>
        private DataTable PreviousPage()
        {
            if (Facade.UserLogin.CurrentPatient.PaientID == "0")
                return new DataTable();
            string countSQL = string.Format(" where PatientID='{0}' ", SqlText(Facade.UserLogin.CurrentPatient.PaientID));
            if (IsMedicalRecord) countSQL += string.Format(" and RecordType={0} and MID='{1}' ", Facade.UserLogin.CurrentPatient.MedicalType, SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
             countSQL += string.Format(" and ID like '{0}%' ", SqlText(pageType));

             // ID>current with ascending order yields the nearest higher ID first, so from X2 the
             // row is X3.
             string dataSQL = string.Format(" where PatientID='{0}'  and ID>'{1}'  ", SqlText(Facade.UserLogin.CurrentPatient.PaientID), SqlText(currentPrescriptionID));
            if (IsMedicalRecord) dataSQL += string.Format(" and RecordType={0} and MID='{1}'", Facade.UserLogin.CurrentPatient.MedicalType, SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
            dataSQL += string.Format(" and ID like '{0}%'  order by ID ", SqlText(pageType));
            DataTable tbl = new DataTable();
            if (Facade.UserLogin.CurrentPatient.IsServer)
                tbl = this.gPrescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);
            else
                tbl = this.prescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);

            return tbl;
        
        }
        /// <summary>
        /// 尾页
        /// </summary>
        private DataTable LastPage()
        {
            if (Facade.UserLogin.CurrentPatient.PaientID == "0")
                return new DataTable();
            string countSQL = string.Format(" where PatientID='{0}' ", SqlText(Facade.UserLogin.CurrentPatient.PaientID));
            if (IsMedicalRecord) countSQL +=string.Format( " and RecordType={0} and MID='{1}' ",Facade.UserLogin.CurrentPatient.MedicalType,SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
             countSQL += string.Format(" and ID like '{0}%' ", SqlText(pageType));

             // There is no ID bound here; with ascending order the first row is the lowest
             // matching ID.
             string dataSQL = string.Format(" where PatientID='{0}'", SqlText(Facade.UserLogin.CurrentPatient.PaientID), currentPrescriptionID);
             if (IsMedicalRecord) dataSQL += string.Format(" and RecordType={0} and MID='{1}'", Facade.UserLogin.CurrentPatient.MedicalType, SqlText(Facade.UserLogin.CurrentPatient.MedicalRecordID));
            dataSQL += string.Format(" and ID like '{0}%' order by ID", SqlText(pageType));
            DataTable tbl = new DataTable(); 
            if (Facade.UserLogin.CurrentPatient.IsServer)
                tbl = this.gPrescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);
            else
                tbl = this.prescriptionInfoBLL.GetPrescriptionInfoPage(countSQL, dataSQL);           
         
            return tbl;
        
        }
    }
}
