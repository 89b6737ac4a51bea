/*
 * Pages through the current patient's prescriptions one record at a time, ordered by prescription
 * ID. Each button handler calls a query builder, and each builder reads UserLogin.CurrentPatient,
 * the IsMedicalRecord switch and the PageType prefix. The handler passes the row it gets to
 * ShowDataPage, which stores that row's ID, updates the count label and raises OpenPage so the
 * host can load the record. currentPrescriptionID is the shared cursor: NextPage and PreviousPage
 * bound their search by it, so a page must be shown first, which Open does. The control hides
 * itself unless more than one prescription matches.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Imaging;
using CalmeVik.RHPS.Facade;
using CalmeVik.RHPS.Model;
using CalmeVik.RHPS.BLL;
using CalmeVik.RHPS.Common;


namespace CalmeVik.RHPS.Ctrl
{
	/// <summary>
	/// 处方翻页控件。
	/// </summary>
	public class PagePrescription : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Format for lblPages; {0} receives the total count read from the PageCount column of the
        /// displayed row.
        /// </summary>
        private const string PAGE_COUNT = "共{0}张";

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imgButton;

        private PrescriptionInfoBLL prescriptionInfoBLL = new PrescriptionInfoBLL();

        private System.Windows.Forms.Button btnFirst;
        private System.Windows.Forms.Label lblPages;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnLast;
        private System.Windows.Forms.Button btnNext;

        /// <summary>
        /// When true, every query also filters on the patient's RecordType and MID, so paging stays
        /// within one medical record; when false, all of the patient's prescriptions with the
        /// prefix match.
        /// </summary>
        private bool isMedicalRecord = true;//用病案查找病历
        /// <summary>
        /// Prefix that every query matches with ID like '&lt;prefix&gt;%', so only IDs beginning
        /// with this character are paged.
        /// </summary>
        private char pageType = 'X';
        /// <summary>
        /// Cursor holding the ID of the prescription now shown; ShowDataPage sets it and NextPage
        /// and PreviousPage use it as an exclusive bound. It stays empty until a page is shown.
        /// </summary>
        private string currentPrescriptionID = "";
		
        public PagePrescription()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
					InitializeComponent();
		}

        //是否用病案查找
        public bool IsMedicalRecord
        {
            get { return isMedicalRecord; }
            set { isMedicalRecord = value; }
        }

        #region 属性 

        public char PageType
        {
            get { return pageType; }
            set { pageType = value; }
        }

        public int  PageCount
        {
            get { return pageCount; }
            set { pageCount = value; }
        }

        /// <summary>
        /// Setting this moves the cursor without querying or raising OpenPage, so the next Next or
        /// Previous click searches from the given ID.
        /// </summary>
        public string CurrentPrescriptionID
        {
            get { return currentPrescriptionID; }
            set { currentPrescriptionID = value; }
        }

        private int pageCount;
        #endregion

        /// <summary>
        /// Loads the highest-ID match. On a hit, Next and Last are enabled; with no match the count
        /// becomes 0, the label shows it and the control is hidden. First and Previous are disabled
        /// in both cases, since nothing ranks above the first page.
        /// </summary>
        private void btnFirst_Click(object sender, System.EventArgs e)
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
                    this.pageCount = 0;
                    this.lblPages.Text = string.Format(PAGE_COUNT, this.pageCount);
                    this.Visible = false;
                }

                btnPrevious.Enabled = false;
                btnFirst.Enabled = false;
            }
            catch (System.Exception ex)
            {
                // Any failure, such as a database error or a missing column, is shown in a message
                // box instead of propagating, and the cursor and count keep their previous values.
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }			
		}

        /// <summary>
        /// Moves to the nearest higher ID. When none exists the current record stays shown and only
        /// First and Previous are disabled, so the start of the list is found by the click that
        /// returns nothing.
        /// </summary>
        private void btnPrevious_Click(object sender, System.EventArgs e)
        {
            try
            {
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
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves to the nearest lower ID; on an empty result the current record stays shown and
        /// Next and Last are disabled.
        /// </summary>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            try
            {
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
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads the lowest-ID match. Next and Last are disabled even when nothing was found, while
        /// First and Previous are enabled only on a hit.
        /// </summary>
        private void btnLast_Click(object sender, System.EventArgs e)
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

                btnLast.Enabled = false;
                btnNext.Enabled = false;
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "异常", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Only row 0 is used, so the query's ordering decides which record opens; the row must
        /// carry ID and PageCount columns.
        /// </summary>
        private void ShowDataPage(DataTable tbl)
        {
             if (tbl.Rows.Count > 0)
             {
                 // The cursor is updated before OpenPage fires, so a handler reading
                 // CurrentPrescriptionID sees the new record.
                 this.currentPrescriptionID = tbl.Rows[0]["ID"].ToString();
                   
                 pageCount = Convert.ToInt32(tbl.Rows[0]["PageCount"]);
                 this.lblPages.Text = string.Format(PAGE_COUNT, pageCount);

                 if (OpenPage != null)
                 {
                     this.OpenPage(this.currentPrescriptionID);
                 }
                 // Example: with PageCount 1 the control hides itself even though OpenPage already
                 // loaded that single record; with 3 it stays visible. Visibility is recomputed
                 // for every displayed page.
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
        /// Entry point for the host: it runs the first-page logic and returns the count, which is 0
        /// when nothing matches. If the query throws, the message box appears and the previously
        /// stored count is returned.
        /// </summary>
        public int Open()
        {
            btnFirst_Click(null, null);

            return this.pageCount;
        }

        #region 翻页查询

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(object value)
        {
            // Null becomes an empty string. Any other value goes through ToString, and each single
            // quote is doubled so the value stays inside the quoted SQL literal; for example, a'b
            // becomes a''b.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Builds two where clauses. The first holds only the filter shared by all pages. The
        /// second repeats that filter and adds order by ID desc, so its first row is the highest
        /// matching ID.
        /// </summary>
        private DataTable FirstPage()
        {
            string strCondition, strOrderby;

            strCondition = string.Format(" where PatientID='{0}' ", SqlText(UserLogin.CurrentPatient.PaientID));
            if (isMedicalRecord)
            {
                strCondition += string.Format(" and RecordType={0} and MID='{1}' ", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strCondition += string.Format(" and ID like '{0}%' ", SqlText(pageType));

            strOrderby = string.Format(" where PatientID='{0}' ", SqlText(UserLogin.CurrentPatient.PaientID));
            if (isMedicalRecord)
            {
                strOrderby += string.Format(" and RecordType={0} and MID='{1}' ", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strOrderby += string.Format(" and ID like '{0}%' order by ID desc", SqlText(pageType));

            DataTable tbl = prescriptionInfoBLL.GetPrescriptionInfoPage(strCondition, strOrderby);

            return tbl;
        }

        /// <summary>
        /// Adds ID &lt; cursor with descending order, so the first row is the largest ID below the
        /// current one. IDs compare as strings: with X003, X002 and X001 and the cursor on X002, it
        /// returns X001.
        /// </summary>
        private DataTable NextPage()
        {
            string strCondition, strOrderby;

            strCondition = string.Format(" where PatientID='{0}' ", SqlText(UserLogin.CurrentPatient.PaientID));
            if (isMedicalRecord)
            {
                strCondition += string.Format(" and RecordType={0} and MID='{1}' ", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strCondition += string.Format(" and ID like '{0}%' ", SqlText(pageType));

            strOrderby = string.Format(" where PatientID='{0}'  and ID<'{1}'  ", SqlText(UserLogin.CurrentPatient.PaientID), SqlText(this.currentPrescriptionID));
            if (isMedicalRecord)
            {
                strOrderby += string.Format(" and RecordType={0} and MID='{1}'", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strOrderby += string.Format(" and ID like '{0}%'  order by ID desc", SqlText(pageType));

            DataTable tbl = prescriptionInfoBLL.GetPrescriptionInfoPage(strCondition, strOrderby);

            return tbl;
        }

        /// <summary>
        /// Adds ID &gt; cursor with ascending order, giving the smallest ID above the current one;
        /// with the cursor on X002 among X001 to X003 it returns X003.
        /// </summary>
        private DataTable PreviousPage()
        {
            string strCondition, strOrderby;

            strCondition = string.Format(" where PatientID='{0}' ", SqlText(UserLogin.CurrentPatient.PaientID));
            if (isMedicalRecord)
            {
                strCondition += string.Format(" and RecordType={0} and MID='{1}' ", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strCondition += string.Format(" and ID like '{0}%' ", SqlText(pageType));

            strOrderby = string.Format(" where PatientID='{0}'  and ID>'{1}'  ", SqlText(UserLogin.CurrentPatient.PaientID), SqlText(this.currentPrescriptionID));
            if (isMedicalRecord)
            {
                strOrderby += string.Format(" and RecordType={0} and MID='{1}'", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strOrderby += string.Format(" and ID like '{0}%'  order by ID", SqlText(pageType));

            DataTable tbl = prescriptionInfoBLL.GetPrescriptionInfoPage(strCondition, strOrderby);

            return tbl;
        }

        /// <summary>
        /// Same filter as FirstPage but sorted ascending, so its first row is the lowest matching
        /// ID.
        /// </summary>
        private DataTable LastPage()
        {
            string strCondition, strOrderby;

            strCondition = string.Format(" where PatientID='{0}' ", SqlText(UserLogin.CurrentPatient.PaientID));
            if (isMedicalRecord)
            {
                strCondition += string.Format(" and RecordType={0} and MID='{1}' ", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strCondition += string.Format(" and ID like '{0}%' ", SqlText(pageType));

            strOrderby = string.Format(" where PatientID='{0}'", SqlText(UserLogin.CurrentPatient.PaientID), this.currentPrescriptionID);
            if (isMedicalRecord)
            {
                strOrderby += string.Format(" and RecordType={0} and MID='{1}'", UserLogin.CurrentPatient.MedicalType,
                    SqlText(UserLogin.CurrentPatient.MedicalRecordID));
            }
            strOrderby += string.Format(" and ID like '{0}%' order by ID", SqlText(pageType));

            DataTable tbl = prescriptionInfoBLL.GetPrescriptionInfoPage(strCondition, strOrderby);

            return tbl;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imgButton, so disposing it frees the button images; base.Dispose
			// releases the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            this.lblPages.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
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
        #endregion

        /// <summary>
        /// Raised by ShowDataPage with the ID of each prescription it displays; with no subscriber
        /// the control still pages and updates its label, but nothing loads.
        /// </summary>
        public event OpenPageHandler OpenPage;
        /// <summary>
        /// Receives the prescription ID as text, taken from the ID column of the displayed row.
        /// </summary>
        public delegate void OpenPageHandler(string id );
	}
}
