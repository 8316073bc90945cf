using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace EncryptPersonsInfo
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class Form1 : System.Windows.Forms.Form
    {
        private IContainer components;

        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPasswords = new System.Windows.Forms.Label();
            this.pbPasswords = new System.Windows.Forms.ProgressBar();
            this.btnStart = new System.Windows.Forms.Button();
            this.tbOldPassword = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.tbNewPassword = new System.Windows.Forms.TextBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.dgvPreview = new System.Windows.Forms.DataGridView();
            this.UserIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PasswordDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MIDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HomePhoneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WorkPhoneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CellPhoneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OtherPhoneDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PagerDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FaxDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TitleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CompanyNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GroupingDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SubGroupingDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EmailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Email2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WebSiteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WebSite2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsLoggedOnDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsSecurityAdminDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsActiveDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateFirstLogonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateLastLogonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NbrTimesLogonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom3DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom4DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom5DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom6DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom7DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom8DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom9DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Custom10DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewslettersDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ContactPersonDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpouseNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateOfAnnivDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsSelectedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CommentsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TimeZoneCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UpdateUserIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateCreatedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateUpdatedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DiscountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrimaryDeptIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LogonAttemptsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsADAccountDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ADSearchValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PersonBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.btnTest = new System.Windows.Forms.Button();
            this.tbUserId = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.passwordEncryptor = new System.ComponentModel.BackgroundWorker();
            this.btnStartLdap = new System.Windows.Forms.Button();
            this.pbLdapPasswords = new System.Windows.Forms.ProgressBar();
            this.lblLdapPasswords = new System.Windows.Forms.Label();
            this.ldapPasswordsEncryptor = new System.ComponentModel.BackgroundWorker();
            this.Decrypt = new System.Windows.Forms.Button();
            this.ConnectionInfo = new global::ConnectionStringControl.ConnectionInfoContorl();
            this.Decrypt_MasterPassword = new System.Windows.Forms.Button();
            this.txtPass = new System.Windows.Forms.TextBox();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonBindingSource)).BeginInit();
            this.SuspendLayout();
            //
            // lblPasswords
            //
            this.lblPasswords.AutoSize = true;
            this.lblPasswords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPasswords.Location = new System.Drawing.Point(16, 574);
            this.lblPasswords.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPasswords.Name = "lblPasswords";
            this.lblPasswords.Size = new System.Drawing.Size(171, 20);
            this.lblPasswords.TabIndex = 0;
            this.lblPasswords.Text = "Encrypt Passwords";
            //
            // pbPasswords
            //
            this.pbPasswords.Location = new System.Drawing.Point(19, 599);
            this.pbPasswords.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pbPasswords.Name = "pbPasswords";
            this.pbPasswords.Size = new System.Drawing.Size(675, 35);
            this.pbPasswords.TabIndex = 1;
            //
            // btnStart
            //
            this.btnStart.Location = new System.Drawing.Point(268, 644);
            this.btnStart.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(112, 35);
            this.btnStart.TabIndex = 6;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            //
            // tbOldPassword
            //
            this.tbOldPassword.Location = new System.Drawing.Point(130, 366);
            this.tbOldPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbOldPassword.Name = "tbOldPassword";
            this.tbOldPassword.PasswordChar = '*';
            this.tbOldPassword.Size = new System.Drawing.Size(208, 26);
            this.tbOldPassword.TabIndex = 9;
            //
            // Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(16, 369);
            this.Label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(106, 20);
            this.Label5.TabIndex = 10;
            this.Label5.Text = "Old Password";
            //
            // Label6
            //
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(366, 372);
            this.Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(113, 20);
            this.Label6.TabIndex = 12;
            this.Label6.Text = "New Password";
            //
            // tbNewPassword
            //
            this.tbNewPassword.Location = new System.Drawing.Point(494, 366);
            this.tbNewPassword.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbNewPassword.Name = "tbNewPassword";
            this.tbNewPassword.PasswordChar = '*';
            this.tbNewPassword.Size = new System.Drawing.Size(200, 26);
            this.tbNewPassword.TabIndex = 11;
            //
            // GroupBox2
            //
            this.GroupBox2.Controls.Add(this.dgvPreview);
            this.GroupBox2.Controls.Add(this.btnTest);
            this.GroupBox2.Controls.Add(this.tbUserId);
            this.GroupBox2.Controls.Add(this.Label7);
            this.GroupBox2.Location = new System.Drawing.Point(19, 403);
            this.GroupBox2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Padding = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.GroupBox2.Size = new System.Drawing.Size(674, 166);
            this.GroupBox2.TabIndex = 13;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Test";
            //
            // dgvPreview
            //
            this.dgvPreview.AllowUserToAddRows = false;
            this.dgvPreview.AllowUserToDeleteRows = false;
            this.dgvPreview.AutoGenerateColumns = false;
            this.dgvPreview.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPreview.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.UserIdDataGridViewTextBoxColumn,
                this.PasswordDataGridViewTextBoxColumn,
                this.FirstNameDataGridViewTextBoxColumn,
                this.MIDataGridViewTextBoxColumn,
                this.LastNameDataGridViewTextBoxColumn,
                this.HomePhoneDataGridViewTextBoxColumn,
                this.WorkPhoneDataGridViewTextBoxColumn,
                this.CellPhoneDataGridViewTextBoxColumn,
                this.OtherPhoneDataGridViewTextBoxColumn,
                this.PagerDataGridViewTextBoxColumn,
                this.FaxDataGridViewTextBoxColumn,
                this.TitleDataGridViewTextBoxColumn,
                this.CompanyNameDataGridViewTextBoxColumn,
                this.GroupingDataGridViewTextBoxColumn,
                this.SubGroupingDataGridViewTextBoxColumn,
                this.EmailDataGridViewTextBoxColumn,
                this.Email2DataGridViewTextBoxColumn,
                this.WebSiteDataGridViewTextBoxColumn,
                this.WebSite2DataGridViewTextBoxColumn,
                this.IsLoggedOnDataGridViewTextBoxColumn,
                this.IsSecurityAdminDataGridViewTextBoxColumn,
                this.IsActiveDataGridViewTextBoxColumn,
                this.DateFirstLogonDataGridViewTextBoxColumn,
                this.DateLastLogonDataGridViewTextBoxColumn,
                this.NbrTimesLogonDataGridViewTextBoxColumn,
                this.Custom1DataGridViewTextBoxColumn,
                this.Custom2DataGridViewTextBoxColumn,
                this.Custom3DataGridViewTextBoxColumn,
                this.Custom4DataGridViewTextBoxColumn,
                this.Custom5DataGridViewTextBoxColumn,
                this.Custom6DataGridViewTextBoxColumn,
                this.Custom7DataGridViewTextBoxColumn,
                this.Custom8DataGridViewTextBoxColumn,
                this.Custom9DataGridViewTextBoxColumn,
                this.Custom10DataGridViewTextBoxColumn,
                this.NewslettersDataGridViewTextBoxColumn,
                this.ContactPersonDataGridViewTextBoxColumn,
                this.SpouseNameDataGridViewTextBoxColumn,
                this.DateOfAnnivDataGridViewTextBoxColumn,
                this.IsSelectedDataGridViewTextBoxColumn,
                this.CommentsDataGridViewTextBoxColumn,
                this.TimeZoneCodeDataGridViewTextBoxColumn,
                this.UpdateUserIdDataGridViewTextBoxColumn,
                this.DateCreatedDataGridViewTextBoxColumn,
                this.DateUpdatedDataGridViewTextBoxColumn,
                this.DiscountDataGridViewTextBoxColumn,
                this.ImportIdDataGridViewTextBoxColumn,
                this.PrimaryDeptIdDataGridViewTextBoxColumn,
                this.LogonAttemptsDataGridViewTextBoxColumn,
                this.IsADAccountDataGridViewTextBoxColumn,
                this.ADSearchValueDataGridViewTextBoxColumn});
            this.dgvPreview.DataSource = this.PersonBindingSource;
            this.dgvPreview.Location = new System.Drawing.Point(1, 99);
            this.dgvPreview.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dgvPreview.Name = "dgvPreview";
            this.dgvPreview.ReadOnly = true;
            this.dgvPreview.RowHeadersWidth = 62;
            this.dgvPreview.Size = new System.Drawing.Size(656, 91);
            this.dgvPreview.TabIndex = 3;
            //
            // UserIdDataGridViewTextBoxColumn
            //
            this.UserIdDataGridViewTextBoxColumn.DataPropertyName = "UserId";
            this.UserIdDataGridViewTextBoxColumn.HeaderText = "UserId";
            this.UserIdDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.UserIdDataGridViewTextBoxColumn.Name = "UserIdDataGridViewTextBoxColumn";
            this.UserIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.UserIdDataGridViewTextBoxColumn.Width = 70;
            //
            // PasswordDataGridViewTextBoxColumn
            //
            this.PasswordDataGridViewTextBoxColumn.DataPropertyName = "Password";
            this.PasswordDataGridViewTextBoxColumn.HeaderText = "Password";
            this.PasswordDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.PasswordDataGridViewTextBoxColumn.Name = "PasswordDataGridViewTextBoxColumn";
            this.PasswordDataGridViewTextBoxColumn.ReadOnly = true;
            this.PasswordDataGridViewTextBoxColumn.Width = 150;
            //
            // FirstNameDataGridViewTextBoxColumn
            //
            this.FirstNameDataGridViewTextBoxColumn.DataPropertyName = "FirstName";
            this.FirstNameDataGridViewTextBoxColumn.HeaderText = "FirstName";
            this.FirstNameDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.FirstNameDataGridViewTextBoxColumn.Name = "FirstNameDataGridViewTextBoxColumn";
            this.FirstNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.FirstNameDataGridViewTextBoxColumn.Visible = false;
            this.FirstNameDataGridViewTextBoxColumn.Width = 150;
            //
            // MIDataGridViewTextBoxColumn
            //
            this.MIDataGridViewTextBoxColumn.DataPropertyName = "MI";
            this.MIDataGridViewTextBoxColumn.HeaderText = "MI";
            this.MIDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.MIDataGridViewTextBoxColumn.Name = "MIDataGridViewTextBoxColumn";
            this.MIDataGridViewTextBoxColumn.ReadOnly = true;
            this.MIDataGridViewTextBoxColumn.Visible = false;
            this.MIDataGridViewTextBoxColumn.Width = 150;
            //
            // LastNameDataGridViewTextBoxColumn
            //
            this.LastNameDataGridViewTextBoxColumn.DataPropertyName = "LastName";
            this.LastNameDataGridViewTextBoxColumn.HeaderText = "LastName";
            this.LastNameDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.LastNameDataGridViewTextBoxColumn.Name = "LastNameDataGridViewTextBoxColumn";
            this.LastNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.LastNameDataGridViewTextBoxColumn.Visible = false;
            this.LastNameDataGridViewTextBoxColumn.Width = 150;
            //
            // HomePhoneDataGridViewTextBoxColumn
            //
            this.HomePhoneDataGridViewTextBoxColumn.DataPropertyName = "HomePhone";
            this.HomePhoneDataGridViewTextBoxColumn.HeaderText = "HomePhone";
            this.HomePhoneDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.HomePhoneDataGridViewTextBoxColumn.Name = "HomePhoneDataGridViewTextBoxColumn";
            this.HomePhoneDataGridViewTextBoxColumn.ReadOnly = true;
            this.HomePhoneDataGridViewTextBoxColumn.Visible = false;
            this.HomePhoneDataGridViewTextBoxColumn.Width = 150;
            //
            // WorkPhoneDataGridViewTextBoxColumn
            //
            this.WorkPhoneDataGridViewTextBoxColumn.DataPropertyName = "WorkPhone";
            this.WorkPhoneDataGridViewTextBoxColumn.HeaderText = "WorkPhone";
            this.WorkPhoneDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.WorkPhoneDataGridViewTextBoxColumn.Name = "WorkPhoneDataGridViewTextBoxColumn";
            this.WorkPhoneDataGridViewTextBoxColumn.ReadOnly = true;
            this.WorkPhoneDataGridViewTextBoxColumn.Visible = false;
            this.WorkPhoneDataGridViewTextBoxColumn.Width = 150;
            //
            // CellPhoneDataGridViewTextBoxColumn
            //
            this.CellPhoneDataGridViewTextBoxColumn.DataPropertyName = "CellPhone";
            this.CellPhoneDataGridViewTextBoxColumn.HeaderText = "CellPhone";
            this.CellPhoneDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.CellPhoneDataGridViewTextBoxColumn.Name = "CellPhoneDataGridViewTextBoxColumn";
            this.CellPhoneDataGridViewTextBoxColumn.ReadOnly = true;
            this.CellPhoneDataGridViewTextBoxColumn.Visible = false;
            this.CellPhoneDataGridViewTextBoxColumn.Width = 150;
            //
            // OtherPhoneDataGridViewTextBoxColumn
            //
            this.OtherPhoneDataGridViewTextBoxColumn.DataPropertyName = "OtherPhone";
            this.OtherPhoneDataGridViewTextBoxColumn.HeaderText = "OtherPhone";
            this.OtherPhoneDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.OtherPhoneDataGridViewTextBoxColumn.Name = "OtherPhoneDataGridViewTextBoxColumn";
            this.OtherPhoneDataGridViewTextBoxColumn.ReadOnly = true;
            this.OtherPhoneDataGridViewTextBoxColumn.Visible = false;
            this.OtherPhoneDataGridViewTextBoxColumn.Width = 150;
            //
            // PagerDataGridViewTextBoxColumn
            //
            this.PagerDataGridViewTextBoxColumn.DataPropertyName = "Pager";
            this.PagerDataGridViewTextBoxColumn.HeaderText = "Pager";
            this.PagerDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.PagerDataGridViewTextBoxColumn.Name = "PagerDataGridViewTextBoxColumn";
            this.PagerDataGridViewTextBoxColumn.ReadOnly = true;
            this.PagerDataGridViewTextBoxColumn.Visible = false;
            this.PagerDataGridViewTextBoxColumn.Width = 150;
            //
            // FaxDataGridViewTextBoxColumn
            //
            this.FaxDataGridViewTextBoxColumn.DataPropertyName = "Fax";
            this.FaxDataGridViewTextBoxColumn.HeaderText = "Fax";
            this.FaxDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.FaxDataGridViewTextBoxColumn.Name = "FaxDataGridViewTextBoxColumn";
            this.FaxDataGridViewTextBoxColumn.ReadOnly = true;
            this.FaxDataGridViewTextBoxColumn.Visible = false;
            this.FaxDataGridViewTextBoxColumn.Width = 150;
            //
            // TitleDataGridViewTextBoxColumn
            //
            this.TitleDataGridViewTextBoxColumn.DataPropertyName = "Title";
            this.TitleDataGridViewTextBoxColumn.HeaderText = "Title";
            this.TitleDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.TitleDataGridViewTextBoxColumn.Name = "TitleDataGridViewTextBoxColumn";
            this.TitleDataGridViewTextBoxColumn.ReadOnly = true;
            this.TitleDataGridViewTextBoxColumn.Visible = false;
            this.TitleDataGridViewTextBoxColumn.Width = 150;
            //
            // CompanyNameDataGridViewTextBoxColumn
            //
            this.CompanyNameDataGridViewTextBoxColumn.DataPropertyName = "CompanyName";
            this.CompanyNameDataGridViewTextBoxColumn.HeaderText = "CompanyName";
            this.CompanyNameDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.CompanyNameDataGridViewTextBoxColumn.Name = "CompanyNameDataGridViewTextBoxColumn";
            this.CompanyNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.CompanyNameDataGridViewTextBoxColumn.Visible = false;
            this.CompanyNameDataGridViewTextBoxColumn.Width = 150;
            //
            // GroupingDataGridViewTextBoxColumn
            //
            this.GroupingDataGridViewTextBoxColumn.DataPropertyName = "Grouping";
            this.GroupingDataGridViewTextBoxColumn.HeaderText = "Grouping";
            this.GroupingDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.GroupingDataGridViewTextBoxColumn.Name = "GroupingDataGridViewTextBoxColumn";
            this.GroupingDataGridViewTextBoxColumn.ReadOnly = true;
            this.GroupingDataGridViewTextBoxColumn.Visible = false;
            this.GroupingDataGridViewTextBoxColumn.Width = 150;
            //
            // SubGroupingDataGridViewTextBoxColumn
            //
            this.SubGroupingDataGridViewTextBoxColumn.DataPropertyName = "SubGrouping";
            this.SubGroupingDataGridViewTextBoxColumn.HeaderText = "SubGrouping";
            this.SubGroupingDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.SubGroupingDataGridViewTextBoxColumn.Name = "SubGroupingDataGridViewTextBoxColumn";
            this.SubGroupingDataGridViewTextBoxColumn.ReadOnly = true;
            this.SubGroupingDataGridViewTextBoxColumn.Visible = false;
            this.SubGroupingDataGridViewTextBoxColumn.Width = 150;
            //
            // EmailDataGridViewTextBoxColumn
            //
            this.EmailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.EmailDataGridViewTextBoxColumn.HeaderText = "Email";
            this.EmailDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.EmailDataGridViewTextBoxColumn.Name = "EmailDataGridViewTextBoxColumn";
            this.EmailDataGridViewTextBoxColumn.ReadOnly = true;
            this.EmailDataGridViewTextBoxColumn.Width = 150;
            //
            // Email2DataGridViewTextBoxColumn
            //
            this.Email2DataGridViewTextBoxColumn.DataPropertyName = "Email2";
            this.Email2DataGridViewTextBoxColumn.HeaderText = "Email2";
            this.Email2DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Email2DataGridViewTextBoxColumn.Name = "Email2DataGridViewTextBoxColumn";
            this.Email2DataGridViewTextBoxColumn.ReadOnly = true;
            this.Email2DataGridViewTextBoxColumn.Visible = false;
            this.Email2DataGridViewTextBoxColumn.Width = 150;
            //
            // WebSiteDataGridViewTextBoxColumn
            //
            this.WebSiteDataGridViewTextBoxColumn.DataPropertyName = "WebSite";
            this.WebSiteDataGridViewTextBoxColumn.HeaderText = "WebSite";
            this.WebSiteDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.WebSiteDataGridViewTextBoxColumn.Name = "WebSiteDataGridViewTextBoxColumn";
            this.WebSiteDataGridViewTextBoxColumn.ReadOnly = true;
            this.WebSiteDataGridViewTextBoxColumn.Visible = false;
            this.WebSiteDataGridViewTextBoxColumn.Width = 150;
            //
            // WebSite2DataGridViewTextBoxColumn
            //
            this.WebSite2DataGridViewTextBoxColumn.DataPropertyName = "WebSite2";
            this.WebSite2DataGridViewTextBoxColumn.HeaderText = "WebSite2";
            this.WebSite2DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.WebSite2DataGridViewTextBoxColumn.Name = "WebSite2DataGridViewTextBoxColumn";
            this.WebSite2DataGridViewTextBoxColumn.ReadOnly = true;
            this.WebSite2DataGridViewTextBoxColumn.Visible = false;
            this.WebSite2DataGridViewTextBoxColumn.Width = 150;
            //
            // IsLoggedOnDataGridViewTextBoxColumn
            //
            this.IsLoggedOnDataGridViewTextBoxColumn.DataPropertyName = "IsLoggedOn";
            this.IsLoggedOnDataGridViewTextBoxColumn.HeaderText = "IsLoggedOn";
            this.IsLoggedOnDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.IsLoggedOnDataGridViewTextBoxColumn.Name = "IsLoggedOnDataGridViewTextBoxColumn";
            this.IsLoggedOnDataGridViewTextBoxColumn.ReadOnly = true;
            this.IsLoggedOnDataGridViewTextBoxColumn.Visible = false;
            this.IsLoggedOnDataGridViewTextBoxColumn.Width = 150;
            //
            // IsSecurityAdminDataGridViewTextBoxColumn
            //
            this.IsSecurityAdminDataGridViewTextBoxColumn.DataPropertyName = "IsSecurityAdmin";
            this.IsSecurityAdminDataGridViewTextBoxColumn.HeaderText = "IsSecurityAdmin";
            this.IsSecurityAdminDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.IsSecurityAdminDataGridViewTextBoxColumn.Name = "IsSecurityAdminDataGridViewTextBoxColumn";
            this.IsSecurityAdminDataGridViewTextBoxColumn.ReadOnly = true;
            this.IsSecurityAdminDataGridViewTextBoxColumn.Visible = false;
            this.IsSecurityAdminDataGridViewTextBoxColumn.Width = 150;
            //
            // IsActiveDataGridViewTextBoxColumn
            //
            this.IsActiveDataGridViewTextBoxColumn.DataPropertyName = "IsActive";
            this.IsActiveDataGridViewTextBoxColumn.HeaderText = "IsActive";
            this.IsActiveDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.IsActiveDataGridViewTextBoxColumn.Name = "IsActiveDataGridViewTextBoxColumn";
            this.IsActiveDataGridViewTextBoxColumn.ReadOnly = true;
            this.IsActiveDataGridViewTextBoxColumn.Visible = false;
            this.IsActiveDataGridViewTextBoxColumn.Width = 150;
            //
            // DateFirstLogonDataGridViewTextBoxColumn
            //
            this.DateFirstLogonDataGridViewTextBoxColumn.DataPropertyName = "DateFirstLogon";
            this.DateFirstLogonDataGridViewTextBoxColumn.HeaderText = "DateFirstLogon";
            this.DateFirstLogonDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.DateFirstLogonDataGridViewTextBoxColumn.Name = "DateFirstLogonDataGridViewTextBoxColumn";
            this.DateFirstLogonDataGridViewTextBoxColumn.ReadOnly = true;
            this.DateFirstLogonDataGridViewTextBoxColumn.Visible = false;
            this.DateFirstLogonDataGridViewTextBoxColumn.Width = 150;
            //
            // DateLastLogonDataGridViewTextBoxColumn
            //
            this.DateLastLogonDataGridViewTextBoxColumn.DataPropertyName = "DateLastLogon";
            this.DateLastLogonDataGridViewTextBoxColumn.HeaderText = "DateLastLogon";
            this.DateLastLogonDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.DateLastLogonDataGridViewTextBoxColumn.Name = "DateLastLogonDataGridViewTextBoxColumn";
            this.DateLastLogonDataGridViewTextBoxColumn.ReadOnly = true;
            this.DateLastLogonDataGridViewTextBoxColumn.Visible = false;
            this.DateLastLogonDataGridViewTextBoxColumn.Width = 150;
            //
            // NbrTimesLogonDataGridViewTextBoxColumn
            //
            this.NbrTimesLogonDataGridViewTextBoxColumn.DataPropertyName = "NbrTimesLogon";
            this.NbrTimesLogonDataGridViewTextBoxColumn.HeaderText = "NbrTimesLogon";
            this.NbrTimesLogonDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.NbrTimesLogonDataGridViewTextBoxColumn.Name = "NbrTimesLogonDataGridViewTextBoxColumn";
            this.NbrTimesLogonDataGridViewTextBoxColumn.ReadOnly = true;
            this.NbrTimesLogonDataGridViewTextBoxColumn.Visible = false;
            this.NbrTimesLogonDataGridViewTextBoxColumn.Width = 150;
            //
            // Custom1DataGridViewTextBoxColumn
            //
            this.Custom1DataGridViewTextBoxColumn.DataPropertyName = "Custom1";
            this.Custom1DataGridViewTextBoxColumn.HeaderText = "Custom1";
            this.Custom1DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom1DataGridViewTextBoxColumn.Name = "Custom1DataGridViewTextBoxColumn";
            this.Custom1DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom1DataGridViewTextBoxColumn.Visible = false;
            this.Custom1DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom2DataGridViewTextBoxColumn
            //
            this.Custom2DataGridViewTextBoxColumn.DataPropertyName = "Custom2";
            this.Custom2DataGridViewTextBoxColumn.HeaderText = "Custom2";
            this.Custom2DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom2DataGridViewTextBoxColumn.Name = "Custom2DataGridViewTextBoxColumn";
            this.Custom2DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom2DataGridViewTextBoxColumn.Visible = false;
            this.Custom2DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom3DataGridViewTextBoxColumn
            //
            this.Custom3DataGridViewTextBoxColumn.DataPropertyName = "Custom3";
            this.Custom3DataGridViewTextBoxColumn.HeaderText = "Custom3";
            this.Custom3DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom3DataGridViewTextBoxColumn.Name = "Custom3DataGridViewTextBoxColumn";
            this.Custom3DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom3DataGridViewTextBoxColumn.Visible = false;
            this.Custom3DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom4DataGridViewTextBoxColumn
            //
            this.Custom4DataGridViewTextBoxColumn.DataPropertyName = "Custom4";
            this.Custom4DataGridViewTextBoxColumn.HeaderText = "Custom4";
            this.Custom4DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom4DataGridViewTextBoxColumn.Name = "Custom4DataGridViewTextBoxColumn";
            this.Custom4DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom4DataGridViewTextBoxColumn.Visible = false;
            this.Custom4DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom5DataGridViewTextBoxColumn
            //
            this.Custom5DataGridViewTextBoxColumn.DataPropertyName = "Custom5";
            this.Custom5DataGridViewTextBoxColumn.HeaderText = "Custom5";
            this.Custom5DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom5DataGridViewTextBoxColumn.Name = "Custom5DataGridViewTextBoxColumn";
            this.Custom5DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom5DataGridViewTextBoxColumn.Visible = false;
            this.Custom5DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom6DataGridViewTextBoxColumn
            //
            this.Custom6DataGridViewTextBoxColumn.DataPropertyName = "Custom6";
            this.Custom6DataGridViewTextBoxColumn.HeaderText = "Custom6";
            this.Custom6DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom6DataGridViewTextBoxColumn.Name = "Custom6DataGridViewTextBoxColumn";
            this.Custom6DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom6DataGridViewTextBoxColumn.Visible = false;
            this.Custom6DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom7DataGridViewTextBoxColumn
            //
            this.Custom7DataGridViewTextBoxColumn.DataPropertyName = "Custom7";
            this.Custom7DataGridViewTextBoxColumn.HeaderText = "Custom7";
            this.Custom7DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom7DataGridViewTextBoxColumn.Name = "Custom7DataGridViewTextBoxColumn";
            this.Custom7DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom7DataGridViewTextBoxColumn.Visible = false;
            this.Custom7DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom8DataGridViewTextBoxColumn
            //
            this.Custom8DataGridViewTextBoxColumn.DataPropertyName = "Custom8";
            this.Custom8DataGridViewTextBoxColumn.HeaderText = "Custom8";
            this.Custom8DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom8DataGridViewTextBoxColumn.Name = "Custom8DataGridViewTextBoxColumn";
            this.Custom8DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom8DataGridViewTextBoxColumn.Visible = false;
            this.Custom8DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom9DataGridViewTextBoxColumn
            //
            this.Custom9DataGridViewTextBoxColumn.DataPropertyName = "Custom9";
            this.Custom9DataGridViewTextBoxColumn.HeaderText = "Custom9";
            this.Custom9DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom9DataGridViewTextBoxColumn.Name = "Custom9DataGridViewTextBoxColumn";
            this.Custom9DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom9DataGridViewTextBoxColumn.Visible = false;
            this.Custom9DataGridViewTextBoxColumn.Width = 150;
            //
            // Custom10DataGridViewTextBoxColumn
            //
            this.Custom10DataGridViewTextBoxColumn.DataPropertyName = "Custom10";
            this.Custom10DataGridViewTextBoxColumn.HeaderText = "Custom10";
            this.Custom10DataGridViewTextBoxColumn.MinimumWidth = 8;
            this.Custom10DataGridViewTextBoxColumn.Name = "Custom10DataGridViewTextBoxColumn";
            this.Custom10DataGridViewTextBoxColumn.ReadOnly = true;
            this.Custom10DataGridViewTextBoxColumn.Visible = false;
            this.Custom10DataGridViewTextBoxColumn.Width = 150;
            //
            // NewslettersDataGridViewTextBoxColumn
            //
            this.NewslettersDataGridViewTextBoxColumn.DataPropertyName = "Newsletters";
            this.NewslettersDataGridViewTextBoxColumn.HeaderText = "Newsletters";
            this.NewslettersDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.NewslettersDataGridViewTextBoxColumn.Name = "NewslettersDataGridViewTextBoxColumn";
            this.NewslettersDataGridViewTextBoxColumn.ReadOnly = true;
            this.NewslettersDataGridViewTextBoxColumn.Visible = false;
            this.NewslettersDataGridViewTextBoxColumn.Width = 150;
            //
            // ContactPersonDataGridViewTextBoxColumn
            //
            this.ContactPersonDataGridViewTextBoxColumn.DataPropertyName = "ContactPerson";
            this.ContactPersonDataGridViewTextBoxColumn.HeaderText = "ContactPerson";
            this.ContactPersonDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.ContactPersonDataGridViewTextBoxColumn.Name = "ContactPersonDataGridViewTextBoxColumn";
            this.ContactPersonDataGridViewTextBoxColumn.ReadOnly = true;
            this.ContactPersonDataGridViewTextBoxColumn.Visible = false;
            this.ContactPersonDataGridViewTextBoxColumn.Width = 150;
            //
            // SpouseNameDataGridViewTextBoxColumn
            //
            this.SpouseNameDataGridViewTextBoxColumn.DataPropertyName = "SpouseName";
            this.SpouseNameDataGridViewTextBoxColumn.HeaderText = "SpouseName";
            this.SpouseNameDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.SpouseNameDataGridViewTextBoxColumn.Name = "SpouseNameDataGridViewTextBoxColumn";
            this.SpouseNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.SpouseNameDataGridViewTextBoxColumn.Visible = false;
            this.SpouseNameDataGridViewTextBoxColumn.Width = 150;
            //
            // DateOfAnnivDataGridViewTextBoxColumn
            //
            this.DateOfAnnivDataGridViewTextBoxColumn.DataPropertyName = "DateOfAnniv";
            this.DateOfAnnivDataGridViewTextBoxColumn.HeaderText = "DateOfAnniv";
            this.DateOfAnnivDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.DateOfAnnivDataGridViewTextBoxColumn.Name = "DateOfAnnivDataGridViewTextBoxColumn";
            this.DateOfAnnivDataGridViewTextBoxColumn.ReadOnly = true;
            this.DateOfAnnivDataGridViewTextBoxColumn.Visible = false;
            this.DateOfAnnivDataGridViewTextBoxColumn.Width = 150;
            //
            // IsSelectedDataGridViewTextBoxColumn
            //
            this.IsSelectedDataGridViewTextBoxColumn.DataPropertyName = "IsSelected";
            this.IsSelectedDataGridViewTextBoxColumn.HeaderText = "IsSelected";
            this.IsSelectedDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.IsSelectedDataGridViewTextBoxColumn.Name = "IsSelectedDataGridViewTextBoxColumn";
            this.IsSelectedDataGridViewTextBoxColumn.ReadOnly = true;
            this.IsSelectedDataGridViewTextBoxColumn.Visible = false;
            this.IsSelectedDataGridViewTextBoxColumn.Width = 150;
            //
            // CommentsDataGridViewTextBoxColumn
            //
            this.CommentsDataGridViewTextBoxColumn.DataPropertyName = "Comments";
            this.CommentsDataGridViewTextBoxColumn.HeaderText = "Comments";
            this.CommentsDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.CommentsDataGridViewTextBoxColumn.Name = "CommentsDataGridViewTextBoxColumn";
            this.CommentsDataGridViewTextBoxColumn.ReadOnly = true;
            this.CommentsDataGridViewTextBoxColumn.Visible = false;
            this.CommentsDataGridViewTextBoxColumn.Width = 150;
            //
            // TimeZoneCodeDataGridViewTextBoxColumn
            //
            this.TimeZoneCodeDataGridViewTextBoxColumn.DataPropertyName = "TimeZoneCode";
            this.TimeZoneCodeDataGridViewTextBoxColumn.HeaderText = "TimeZoneCode";
            this.TimeZoneCodeDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.TimeZoneCodeDataGridViewTextBoxColumn.Name = "TimeZoneCodeDataGridViewTextBoxColumn";
            this.TimeZoneCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.TimeZoneCodeDataGridViewTextBoxColumn.Visible = false;
            this.TimeZoneCodeDataGridViewTextBoxColumn.Width = 150;
            //
            // UpdateUserIdDataGridViewTextBoxColumn
            //
            this.UpdateUserIdDataGridViewTextBoxColumn.DataPropertyName = "UpdateUserId";
            this.UpdateUserIdDataGridViewTextBoxColumn.HeaderText = "UpdateUserId";
            this.UpdateUserIdDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.UpdateUserIdDataGridViewTextBoxColumn.Name = "UpdateUserIdDataGridViewTextBoxColumn";
            this.UpdateUserIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.UpdateUserIdDataGridViewTextBoxColumn.Visible = false;
            this.UpdateUserIdDataGridViewTextBoxColumn.Width = 150;
            //
            // DateCreatedDataGridViewTextBoxColumn
            //
            this.DateCreatedDataGridViewTextBoxColumn.DataPropertyName = "DateCreated";
            this.DateCreatedDataGridViewTextBoxColumn.HeaderText = "DateCreated";
            this.DateCreatedDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.DateCreatedDataGridViewTextBoxColumn.Name = "DateCreatedDataGridViewTextBoxColumn";
            this.DateCreatedDataGridViewTextBoxColumn.ReadOnly = true;
            this.DateCreatedDataGridViewTextBoxColumn.Visible = false;
            this.DateCreatedDataGridViewTextBoxColumn.Width = 150;
            //
            // DateUpdatedDataGridViewTextBoxColumn
            //
            this.DateUpdatedDataGridViewTextBoxColumn.DataPropertyName = "DateUpdated";
            this.DateUpdatedDataGridViewTextBoxColumn.HeaderText = "DateUpdated";
            this.DateUpdatedDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.DateUpdatedDataGridViewTextBoxColumn.Name = "DateUpdatedDataGridViewTextBoxColumn";
            this.DateUpdatedDataGridViewTextBoxColumn.ReadOnly = true;
            this.DateUpdatedDataGridViewTextBoxColumn.Visible = false;
            this.DateUpdatedDataGridViewTextBoxColumn.Width = 150;
            //
            // DiscountDataGridViewTextBoxColumn
            //
            this.DiscountDataGridViewTextBoxColumn.DataPropertyName = "Discount";
            this.DiscountDataGridViewTextBoxColumn.HeaderText = "Discount";
            this.DiscountDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.DiscountDataGridViewTextBoxColumn.Name = "DiscountDataGridViewTextBoxColumn";
            this.DiscountDataGridViewTextBoxColumn.ReadOnly = true;
            this.DiscountDataGridViewTextBoxColumn.Visible = false;
            this.DiscountDataGridViewTextBoxColumn.Width = 150;
            //
            // ImportIdDataGridViewTextBoxColumn
            //
            this.ImportIdDataGridViewTextBoxColumn.DataPropertyName = "ImportId";
            this.ImportIdDataGridViewTextBoxColumn.HeaderText = "ImportId";
            this.ImportIdDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.ImportIdDataGridViewTextBoxColumn.Name = "ImportIdDataGridViewTextBoxColumn";
            this.ImportIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.ImportIdDataGridViewTextBoxColumn.Visible = false;
            this.ImportIdDataGridViewTextBoxColumn.Width = 150;
            //
            // PrimaryDeptIdDataGridViewTextBoxColumn
            //
            this.PrimaryDeptIdDataGridViewTextBoxColumn.DataPropertyName = "PrimaryDeptId";
            this.PrimaryDeptIdDataGridViewTextBoxColumn.HeaderText = "PrimaryDeptId";
            this.PrimaryDeptIdDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.PrimaryDeptIdDataGridViewTextBoxColumn.Name = "PrimaryDeptIdDataGridViewTextBoxColumn";
            this.PrimaryDeptIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.PrimaryDeptIdDataGridViewTextBoxColumn.Visible = false;
            this.PrimaryDeptIdDataGridViewTextBoxColumn.Width = 150;
            //
            // LogonAttemptsDataGridViewTextBoxColumn
            //
            this.LogonAttemptsDataGridViewTextBoxColumn.DataPropertyName = "LogonAttempts";
            this.LogonAttemptsDataGridViewTextBoxColumn.HeaderText = "LogonAttempts";
            this.LogonAttemptsDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.LogonAttemptsDataGridViewTextBoxColumn.Name = "LogonAttemptsDataGridViewTextBoxColumn";
            this.LogonAttemptsDataGridViewTextBoxColumn.ReadOnly = true;
            this.LogonAttemptsDataGridViewTextBoxColumn.Visible = false;
            this.LogonAttemptsDataGridViewTextBoxColumn.Width = 150;
            //
            // IsADAccountDataGridViewTextBoxColumn
            //
            this.IsADAccountDataGridViewTextBoxColumn.DataPropertyName = "IsADAccount";
            this.IsADAccountDataGridViewTextBoxColumn.HeaderText = "IsADAccount";
            this.IsADAccountDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.IsADAccountDataGridViewTextBoxColumn.Name = "IsADAccountDataGridViewTextBoxColumn";
            this.IsADAccountDataGridViewTextBoxColumn.ReadOnly = true;
            this.IsADAccountDataGridViewTextBoxColumn.Visible = false;
            this.IsADAccountDataGridViewTextBoxColumn.Width = 150;
            //
            // ADSearchValueDataGridViewTextBoxColumn
            //
            this.ADSearchValueDataGridViewTextBoxColumn.DataPropertyName = "ADSearchValue";
            this.ADSearchValueDataGridViewTextBoxColumn.HeaderText = "ADSearchValue";
            this.ADSearchValueDataGridViewTextBoxColumn.MinimumWidth = 8;
            this.ADSearchValueDataGridViewTextBoxColumn.Name = "ADSearchValueDataGridViewTextBoxColumn";
            this.ADSearchValueDataGridViewTextBoxColumn.ReadOnly = true;
            this.ADSearchValueDataGridViewTextBoxColumn.Visible = false;
            this.ADSearchValueDataGridViewTextBoxColumn.Width = 150;
            //
            // PersonBindingSource
            //
            this.PersonBindingSource.DataSource = typeof(Person);
            //
            // btnTest
            //
            this.btnTest.Location = new System.Drawing.Point(444, 22);
            this.btnTest.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(112, 35);
            this.btnTest.TabIndex = 2;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            //
            // tbUserId
            //
            this.tbUserId.Location = new System.Drawing.Point(83, 31);
            this.tbUserId.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.tbUserId.Name = "tbUserId";
            this.tbUserId.Size = new System.Drawing.Size(250, 26);
            this.tbUserId.TabIndex = 1;
            this.tbUserId.Text = "24661";
            //
            // Label7
            //
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(14, 31);
            this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(61, 20);
            this.Label7.TabIndex = 0;
            this.Label7.Text = "User Id";
            //
            // passwordEncryptor
            //
            this.passwordEncryptor.WorkerReportsProgress = true;
            //
            // btnStartLdap
            //
            this.btnStartLdap.Location = new System.Drawing.Point(268, 758);
            this.btnStartLdap.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnStartLdap.Name = "btnStartLdap";
            this.btnStartLdap.Size = new System.Drawing.Size(112, 35);
            this.btnStartLdap.TabIndex = 17;
            this.btnStartLdap.Text = "Start";
            this.btnStartLdap.UseVisualStyleBackColor = true;
            //
            // pbLdapPasswords
            //
            this.pbLdapPasswords.Location = new System.Drawing.Point(19, 713);
            this.pbLdapPasswords.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pbLdapPasswords.Name = "pbLdapPasswords";
            this.pbLdapPasswords.Size = new System.Drawing.Size(675, 35);
            this.pbLdapPasswords.TabIndex = 16;
            //
            // lblLdapPasswords
            //
            this.lblLdapPasswords.AutoSize = true;
            this.lblLdapPasswords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblLdapPasswords.Location = new System.Drawing.Point(16, 673);
            this.lblLdapPasswords.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblLdapPasswords.Name = "lblLdapPasswords";
            this.lblLdapPasswords.Size = new System.Drawing.Size(226, 20);
            this.lblLdapPasswords.TabIndex = 15;
            this.lblLdapPasswords.Text = "Encrypt LDAP Passwords";
            //
            // ldapPasswordsEncryptor
            //
            this.ldapPasswordsEncryptor.WorkerReportsProgress = true;
            //
            // Decrypt
            //
            this.Decrypt.Location = new System.Drawing.Point(251, 269);
            this.Decrypt.Name = "Decrypt";
            this.Decrypt.Size = new System.Drawing.Size(169, 33);
            this.Decrypt.TabIndex = 18;
            this.Decrypt.Text = "Decrypt";
            this.Decrypt.UseVisualStyleBackColor = true;
            //
            // ConnectionInfo
            //
            this.ConnectionInfo.Location = new System.Drawing.Point(18, 5);
            this.ConnectionInfo.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.ConnectionInfo.Name = "ConnectionInfo";
            this.ConnectionInfo.Size = new System.Drawing.Size(675, 262);
            this.ConnectionInfo.TabIndex = 14;
            //
            // Decrypt_MasterPassword
            //
            this.Decrypt_MasterPassword.Location = new System.Drawing.Point(20, 321);
            this.Decrypt_MasterPassword.Name = "Decrypt_MasterPassword";
            this.Decrypt_MasterPassword.Size = new System.Drawing.Size(318, 33);
            this.Decrypt_MasterPassword.TabIndex = 19;
            this.Decrypt_MasterPassword.Text = "Decrypt MasterPassword";
            this.Decrypt_MasterPassword.UseVisualStyleBackColor = true;
            //
            // txtPass
            //
            this.txtPass.Location = new System.Drawing.Point(370, 324);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new System.Drawing.Size(324, 26);
            this.txtPass.TabIndex = 20;
            //
            // Form1
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(711, 797);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.Decrypt_MasterPassword);
            this.Controls.Add(this.Decrypt);
            this.Controls.Add(this.btnStartLdap);
            this.Controls.Add(this.pbLdapPasswords);
            this.Controls.Add(this.lblLdapPasswords);
            this.Controls.Add(this.ConnectionInfo);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.tbNewPassword);
            this.Controls.Add(this.Label5);
            this.Controls.Add(this.tbOldPassword);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.pbPasswords);
            this.Controls.Add(this.lblPasswords);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Encrypt Persons Info";
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PersonBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private global::System.Windows.Forms.Label _lblPasswords;
        internal virtual System.Windows.Forms.Label lblPasswords
        {
            get => _lblPasswords;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _lblPasswords = value;
        }

        private global::System.Windows.Forms.ProgressBar _pbPasswords;
        internal virtual System.Windows.Forms.ProgressBar pbPasswords
        {
            get => _pbPasswords;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _pbPasswords = value;
        }

        private global::System.Windows.Forms.Button _btnStart;
        internal virtual System.Windows.Forms.Button btnStart
        {
            get => _btnStart;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnStart_Click;
                if (_btnStart != null)
                {
                    _btnStart.Click -= eventHandler;
                }

                _btnStart = value;
                if (_btnStart != null)
                {
                    _btnStart.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.TextBox _tbOldPassword;
        internal virtual System.Windows.Forms.TextBox tbOldPassword
        {
            get => _tbOldPassword;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _tbOldPassword = value;
        }

        private global::System.Windows.Forms.Label _Label5;
        internal virtual System.Windows.Forms.Label Label5
        {
            get => _Label5;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Label5 = value;
        }

        private global::System.Windows.Forms.Label _Label6;
        internal virtual System.Windows.Forms.Label Label6
        {
            get => _Label6;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Label6 = value;
        }

        private global::System.Windows.Forms.TextBox _tbNewPassword;
        internal virtual System.Windows.Forms.TextBox tbNewPassword
        {
            get => _tbNewPassword;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _tbNewPassword = value;
        }

        private global::System.Windows.Forms.GroupBox _GroupBox2;
        internal virtual System.Windows.Forms.GroupBox GroupBox2
        {
            get => _GroupBox2;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _GroupBox2 = value;
        }

        private global::System.Windows.Forms.DataGridView _dgvPreview;
        internal virtual System.Windows.Forms.DataGridView dgvPreview
        {
            get => _dgvPreview;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _dgvPreview = value;
        }

        private global::System.Windows.Forms.Button _btnTest;
        internal virtual System.Windows.Forms.Button btnTest
        {
            get => _btnTest;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnTest_Click;
                if (_btnTest != null)
                {
                    _btnTest.Click -= eventHandler;
                }

                _btnTest = value;
                if (_btnTest != null)
                {
                    _btnTest.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.TextBox _tbUserId;
        internal virtual System.Windows.Forms.TextBox tbUserId
        {
            get => _tbUserId;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _tbUserId = value;
        }

        private global::System.Windows.Forms.Label _Label7;
        internal virtual System.Windows.Forms.Label Label7
        {
            get => _Label7;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Label7 = value;
        }

        private global::System.Windows.Forms.BindingSource _PersonBindingSource;
        internal virtual System.Windows.Forms.BindingSource PersonBindingSource
        {
            get => _PersonBindingSource;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _PersonBindingSource = value;
            }
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _IsEncryptedDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn IsEncryptedDataGridViewTextBoxColumn
        {
            get => _IsEncryptedDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _IsEncryptedDataGridViewTextBoxColumn = value;
        }

        [AccessedThroughProperty("passwordEncryptor")]
        private global::System.ComponentModel.BackgroundWorker _passwordEncryptor;

        internal virtual global::System.ComponentModel.BackgroundWorker passwordEncryptor
        {
            get => _passwordEncryptor;

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DoWorkEventHandler value2 = passwordEncryptor_DoWork;
                ProgressChangedEventHandler value3 = passwordEncryptor_ProgressChanged;
                RunWorkerCompletedEventHandler value4 = passwordEncryptor_RunWorkerCompleted;
                global::System.ComponentModel.BackgroundWorker backgroundWorker = _passwordEncryptor;
                if (backgroundWorker != null)
                {
                    backgroundWorker.DoWork -= value2;
                    backgroundWorker.ProgressChanged -= value3;
                    backgroundWorker.RunWorkerCompleted -= value4;
                }

                _passwordEncryptor = value;
                backgroundWorker = _passwordEncryptor;
                if (backgroundWorker != null)
                {
                    backgroundWorker.DoWork += value2;
                    backgroundWorker.ProgressChanged += value3;
                    backgroundWorker.RunWorkerCompleted += value4;
                }
            }
        }


        private global::System.Windows.Forms.DataGridViewTextBoxColumn _UserIdDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn UserIdDataGridViewTextBoxColumn
        {
            get => _UserIdDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _UserIdDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _PasswordDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn PasswordDataGridViewTextBoxColumn
        {
            get => _PasswordDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _PasswordDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _FirstNameDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn FirstNameDataGridViewTextBoxColumn
        {
            get => _FirstNameDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _FirstNameDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _MIDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn MIDataGridViewTextBoxColumn
        {
            get => _MIDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _MIDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _LastNameDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn LastNameDataGridViewTextBoxColumn
        {
            get => _LastNameDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _LastNameDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _HomePhoneDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn HomePhoneDataGridViewTextBoxColumn
        {
            get => _HomePhoneDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _HomePhoneDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _WorkPhoneDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn WorkPhoneDataGridViewTextBoxColumn
        {
            get => _WorkPhoneDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _WorkPhoneDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _CellPhoneDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn CellPhoneDataGridViewTextBoxColumn
        {
            get => _CellPhoneDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _CellPhoneDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _OtherPhoneDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn OtherPhoneDataGridViewTextBoxColumn
        {
            get => _OtherPhoneDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _OtherPhoneDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _PagerDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn PagerDataGridViewTextBoxColumn
        {
            get => _PagerDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _PagerDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _FaxDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn FaxDataGridViewTextBoxColumn
        {
            get => _FaxDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _FaxDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _TitleDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn TitleDataGridViewTextBoxColumn
        {
            get => _TitleDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _TitleDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _CompanyNameDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn CompanyNameDataGridViewTextBoxColumn
        {
            get => _CompanyNameDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _CompanyNameDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _GroupingDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn GroupingDataGridViewTextBoxColumn
        {
            get => _GroupingDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _GroupingDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _SubGroupingDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn SubGroupingDataGridViewTextBoxColumn
        {
            get => _SubGroupingDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _SubGroupingDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _EmailDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn EmailDataGridViewTextBoxColumn
        {
            get => _EmailDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _EmailDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Email2DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Email2DataGridViewTextBoxColumn
        {
            get => _Email2DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Email2DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _WebSiteDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn WebSiteDataGridViewTextBoxColumn
        {
            get => _WebSiteDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _WebSiteDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _WebSite2DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn WebSite2DataGridViewTextBoxColumn
        {
            get => _WebSite2DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _WebSite2DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _IsLoggedOnDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn IsLoggedOnDataGridViewTextBoxColumn
        {
            get => _IsLoggedOnDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _IsLoggedOnDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _IsSecurityAdminDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn IsSecurityAdminDataGridViewTextBoxColumn
        {
            get => _IsSecurityAdminDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _IsSecurityAdminDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _IsActiveDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn IsActiveDataGridViewTextBoxColumn
        {
            get => _IsActiveDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _IsActiveDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _DateFirstLogonDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn DateFirstLogonDataGridViewTextBoxColumn
        {
            get => _DateFirstLogonDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DateFirstLogonDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _DateLastLogonDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn DateLastLogonDataGridViewTextBoxColumn
        {
            get => _DateLastLogonDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DateLastLogonDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _NbrTimesLogonDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn NbrTimesLogonDataGridViewTextBoxColumn
        {
            get => _NbrTimesLogonDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _NbrTimesLogonDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom1DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom1DataGridViewTextBoxColumn
        {
            get => _Custom1DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom1DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom2DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom2DataGridViewTextBoxColumn
        {
            get => _Custom2DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom2DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom3DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom3DataGridViewTextBoxColumn
        {
            get => _Custom3DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom3DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom4DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom4DataGridViewTextBoxColumn
        {
            get => _Custom4DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom4DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom5DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom5DataGridViewTextBoxColumn
        {
            get => _Custom5DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom5DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom6DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom6DataGridViewTextBoxColumn
        {
            get => _Custom6DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom6DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom7DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom7DataGridViewTextBoxColumn
        {
            get => _Custom7DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom7DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom8DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom8DataGridViewTextBoxColumn
        {
            get => _Custom8DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom8DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom9DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom9DataGridViewTextBoxColumn
        {
            get => _Custom9DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom9DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _Custom10DataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn Custom10DataGridViewTextBoxColumn
        {
            get => _Custom10DataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _Custom10DataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _NewslettersDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn NewslettersDataGridViewTextBoxColumn
        {
            get => _NewslettersDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _NewslettersDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _ContactPersonDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn ContactPersonDataGridViewTextBoxColumn
        {
            get => _ContactPersonDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ContactPersonDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _SpouseNameDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn SpouseNameDataGridViewTextBoxColumn
        {
            get => _SpouseNameDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _SpouseNameDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _DateOfAnnivDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn DateOfAnnivDataGridViewTextBoxColumn
        {
            get => _DateOfAnnivDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DateOfAnnivDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _IsSelectedDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn IsSelectedDataGridViewTextBoxColumn
        {
            get => _IsSelectedDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _IsSelectedDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _CommentsDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn CommentsDataGridViewTextBoxColumn
        {
            get => _CommentsDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _CommentsDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _TimeZoneCodeDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn TimeZoneCodeDataGridViewTextBoxColumn
        {
            get => _TimeZoneCodeDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _TimeZoneCodeDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _UpdateUserIdDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn UpdateUserIdDataGridViewTextBoxColumn
        {
            get => _UpdateUserIdDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _UpdateUserIdDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _DateCreatedDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn DateCreatedDataGridViewTextBoxColumn
        {
            get => _DateCreatedDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DateCreatedDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _DateUpdatedDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn DateUpdatedDataGridViewTextBoxColumn
        {
            get => _DateUpdatedDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DateUpdatedDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _DiscountDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn DiscountDataGridViewTextBoxColumn
        {
            get => _DiscountDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _DiscountDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _ImportIdDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn ImportIdDataGridViewTextBoxColumn
        {
            get => _ImportIdDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ImportIdDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _PrimaryDeptIdDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn PrimaryDeptIdDataGridViewTextBoxColumn
        {
            get => _PrimaryDeptIdDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _PrimaryDeptIdDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _LogonAttemptsDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn LogonAttemptsDataGridViewTextBoxColumn
        {
            get => _LogonAttemptsDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _LogonAttemptsDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _IsADAccountDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn IsADAccountDataGridViewTextBoxColumn
        {
            get => _IsADAccountDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _IsADAccountDataGridViewTextBoxColumn = value;
        }

        private global::System.Windows.Forms.DataGridViewTextBoxColumn _ADSearchValueDataGridViewTextBoxColumn;
        internal virtual System.Windows.Forms.DataGridViewTextBoxColumn ADSearchValueDataGridViewTextBoxColumn
        {
            get => _ADSearchValueDataGridViewTextBoxColumn;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _ADSearchValueDataGridViewTextBoxColumn = value;
        }

        private global::ConnectionStringControl.ConnectionInfoContorl _ConnectionInfo;
        internal virtual global::ConnectionStringControl.ConnectionInfoContorl ConnectionInfo
        {
            get
            {
                return _ConnectionInfo;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ConnectionInfo = value;
            }
        }

        private global::System.Windows.Forms.Button _btnStartLdap;
        internal virtual System.Windows.Forms.Button btnStartLdap
        {
            get => _btnStartLdap;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = btnStartLdap_Click;
                if (_btnStartLdap != null)
                {
                    _btnStartLdap.Click -= eventHandler;
                }

                _btnStartLdap = value;
                if (_btnStartLdap != null)
                {
                    _btnStartLdap.Click += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("pbLdapPasswords")]
        private global::System.Windows.Forms.ProgressBar _pbLdapPasswords;

        internal virtual System.Windows.Forms.ProgressBar pbLdapPasswords
        {
            get
            {
                return _pbLdapPasswords;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _pbLdapPasswords = value;
            }
        }

        [AccessedThroughProperty("lblLdapPasswords")]
        private global::System.Windows.Forms.Label _lblLdapPasswords;

        internal virtual System.Windows.Forms.Label lblLdapPasswords
        {
            get
            {
                return _lblLdapPasswords;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _lblLdapPasswords = value;
            }
        }

        private global::System.ComponentModel.BackgroundWorker _ldapPasswordsEncryptor;
        internal virtual System.ComponentModel.BackgroundWorker ldapPasswordsEncryptor
        {
            get => _ldapPasswordsEncryptor;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                DoWorkEventHandler eventHandler = ldapPasswordsEncryptor_DoWork;
                ProgressChangedEventHandler eventHandler2 = ldapPasswordsEncryptor_ProgressChanged;
                RunWorkerCompletedEventHandler eventHandler3 = ldapPasswordsEncryptor_RunWorkerCompleted;
                BackgroundWorker backgroundWorker = _ldapPasswordsEncryptor;
                if (backgroundWorker != null)
                {
                    backgroundWorker.DoWork -= eventHandler;
                    backgroundWorker.ProgressChanged -= eventHandler2;
                    backgroundWorker.RunWorkerCompleted -= eventHandler3;
                }

                _ldapPasswordsEncryptor = value;
                backgroundWorker = _ldapPasswordsEncryptor;
                if (backgroundWorker != null)
                {
                    backgroundWorker.DoWork += eventHandler;
                    backgroundWorker.ProgressChanged += eventHandler2;
                    backgroundWorker.RunWorkerCompleted += eventHandler3;
                }
            }
        }

        private global::System.Windows.Forms.Button _Decrypt;
        internal virtual System.Windows.Forms.Button Decrypt
        {
            get => _Decrypt;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = Decrypt_Click;
                if (_Decrypt != null)
                {
                    _Decrypt.Click -= eventHandler;
                }

                _Decrypt = value;
                if (_Decrypt != null)
                {
                    _Decrypt.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.Button _Decrypt_MasterPassword;
        internal virtual System.Windows.Forms.Button Decrypt_MasterPassword
        {
            get => _Decrypt_MasterPassword;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler eventHandler = Decrypt_MasterPassword_Click;
                if (_Decrypt_MasterPassword != null)
                {
                    _Decrypt_MasterPassword.Click -= eventHandler;
                }

                _Decrypt_MasterPassword = value;
                if (_Decrypt_MasterPassword != null)
                {
                    _Decrypt_MasterPassword.Click += eventHandler;
                }
            }
        }

        private global::System.Windows.Forms.TextBox _txtPass;
        internal virtual System.Windows.Forms.TextBox txtPass
        {
            get => _txtPass;
            [MethodImpl(MethodImplOptions.Synchronized)]
            set => _txtPass = value;
        }
    }
}
