using Microsoft.VisualBasic.CompilerServices;

namespace dorveTor
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
	public partial class RegistryEditor : global::System.Windows.Forms.Form
	{
		//Form overrides dispose to clean up the component list.
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistryEditor));
            this.lblAppCode = new System.Windows.Forms.Label();
            this.RegistryTabControl = new System.Windows.Forms.TabControl();
            this.tabDatabase = new System.Windows.Forms.TabPage();
            this.Label54 = new System.Windows.Forms.Label();
            this.txbSysReaderConnectionString = new System.Windows.Forms.TextBox();
            this.Label53 = new System.Windows.Forms.Label();
            this.txbDataWriterConnectionString = new System.Windows.Forms.TextBox();
            this.Label52 = new System.Windows.Forms.Label();
            this.txbSqlServerInstance = new System.Windows.Forms.TextBox();
            this.Label50 = new System.Windows.Forms.Label();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.txbSessionDbTimeout = new System.Windows.Forms.NumericUpDown();
            this.Label2 = new System.Windows.Forms.Label();
            this.txbSessionDB = new System.Windows.Forms.TextBox();
            this.Label47 = new System.Windows.Forms.Label();
            this.txbJalvaToDB = new System.Windows.Forms.TextBox();
            this.Label49 = new System.Windows.Forms.Label();
            this.txbUserConnectionString = new System.Windows.Forms.TextBox();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.txbSysReaderPassword = new System.Windows.Forms.TextBox();
            this.Label46 = new System.Windows.Forms.Label();
            this.txbDataWriterPassword = new System.Windows.Forms.TextBox();
            this.Label45 = new System.Windows.Forms.Label();
            this.txbUserPassword = new System.Windows.Forms.TextBox();
            this.Label44 = new System.Windows.Forms.Label();
            this.tabSMTP = new System.Windows.Forms.TabPage();
            this.txbSMTPMailServerTimeOut = new System.Windows.Forms.NumericUpDown();
            this.chbSMTPMailServerSendEmails = new System.Windows.Forms.CheckBox();
            this.chbSMTPMailServerSendEmailFromDefaultAlways = new System.Windows.Forms.CheckBox();
            this.txbSMTPMailServerUserName = new System.Windows.Forms.TextBox();
            this.Label18 = new System.Windows.Forms.Label();
            this.Label17 = new System.Windows.Forms.Label();
            this.txbSMTPMailServerSendEmailToOnly = new System.Windows.Forms.TextBox();
            this.Label16 = new System.Windows.Forms.Label();
            this.txbSMTPMailServerSendEmailFromDefault = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.txbSMTPMailServerPassword = new System.Windows.Forms.TextBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.txbSMTPMailServerAddress = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.Button8 = new System.Windows.Forms.Button();
            this.tabPsBatchJobs = new System.Windows.Forms.TabPage();
            this.Button3 = new System.Windows.Forms.Button();
            this.txbBatchJobsEmailFromAddress = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.cbxBatchJobsEmailMethod = new System.Windows.Forms.ComboBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.tabLoadBalance = new System.Windows.Forms.TabPage();
            this.txbLogonServerURL = new System.Windows.Forms.TextBox();
            this.Label42 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.chbIsLogonServer = new System.Windows.Forms.CheckBox();
            this.Button12 = new System.Windows.Forms.Button();
            this.tabPath = new System.Windows.Forms.TabPage();
            this.btnSetInetpubCommonDir = new System.Windows.Forms.Button();
            this.txbInetpubFullCommonPath = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.btnSetFEDir = new System.Windows.Forms.Button();
            this.txbFEDir = new System.Windows.Forms.TextBox();
            this.Label24 = new System.Windows.Forms.Label();
            this.Button7 = new System.Windows.Forms.Button();
            this.tabCrystalReport = new System.Windows.Forms.TabPage();
            this.txbCrystalReportsVersion = new System.Windows.Forms.TextBox();
            this.Label27 = new System.Windows.Forms.Label();
            this.tabOtherSettings = new System.Windows.Forms.TabPage();
            this.chbMemcachedUse = new System.Windows.Forms.CheckBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtMemcachedConnectionString = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.txbSupportTicketURL = new System.Windows.Forms.TextBox();
            this.Label32 = new System.Windows.Forms.Label();
            this.txbIPAddress = new System.Windows.Forms.TextBox();
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB = new System.Windows.Forms.CheckBox();
            this.chbForceSSL = new System.Windows.Forms.CheckBox();
            this.chbPerformanceLoggingEnabled = new System.Windows.Forms.CheckBox();
            this.Label38 = new System.Windows.Forms.Label();
            this.Label43 = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txbAppCode = new System.Windows.Forms.TextBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.RegistryTabControl.SuspendLayout();
            this.tabDatabase.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.txbSessionDbTimeout).BeginInit();
            this.GroupBox3.SuspendLayout();
            this.tabSMTP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.txbSMTPMailServerTimeOut).BeginInit();
            this.tabPsBatchJobs.SuspendLayout();
            this.tabLoadBalance.SuspendLayout();
            this.tabPath.SuspendLayout();
            this.tabCrystalReport.SuspendLayout();
            this.tabOtherSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblAppCode
            // 
            this.lblAppCode.AutoSize = true;
            this.lblAppCode.Location = new System.Drawing.Point(24, 15);
            this.lblAppCode.Name = "lblAppCode";
            this.lblAppCode.Size = new System.Drawing.Size(51, 13);
            this.lblAppCode.TabIndex = 1;
            this.lblAppCode.Text = "AppCode";
            // 
            // RegistryTabControl
            // 
            this.RegistryTabControl.Controls.Add(this.tabDatabase);
            this.RegistryTabControl.Controls.Add(this.tabSMTP);
            this.RegistryTabControl.Controls.Add(this.tabPsBatchJobs);
            this.RegistryTabControl.Controls.Add(this.tabLoadBalance);
            this.RegistryTabControl.Controls.Add(this.tabPath);
            this.RegistryTabControl.Controls.Add(this.tabCrystalReport);
            this.RegistryTabControl.Controls.Add(this.tabOtherSettings);
            this.RegistryTabControl.HotTrack = true;
            this.RegistryTabControl.Location = new System.Drawing.Point(0, 51);
            this.RegistryTabControl.Name = "RegistryTabControl";
            this.RegistryTabControl.SelectedIndex = 0;
            this.RegistryTabControl.Size = new System.Drawing.Size(594, 356);
            this.RegistryTabControl.TabIndex = 2;
            // 
            // tabDatabase
            // 
            this.tabDatabase.BackColor = System.Drawing.SystemColors.Control;
            this.tabDatabase.Controls.Add(this.Label54);
            this.tabDatabase.Controls.Add(this.txbSysReaderConnectionString);
            this.tabDatabase.Controls.Add(this.Label53);
            this.tabDatabase.Controls.Add(this.txbDataWriterConnectionString);
            this.tabDatabase.Controls.Add(this.Label52);
            this.tabDatabase.Controls.Add(this.txbSqlServerInstance);
            this.tabDatabase.Controls.Add(this.Label50);
            this.tabDatabase.Controls.Add(this.GroupBox4);
            this.tabDatabase.Controls.Add(this.txbUserConnectionString);
            this.tabDatabase.Controls.Add(this.GroupBox3);
            this.tabDatabase.Location = new System.Drawing.Point(4, 22);
            this.tabDatabase.Name = "tabDatabase";
            this.tabDatabase.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatabase.Size = new System.Drawing.Size(586, 330);
            this.tabDatabase.TabIndex = 8;
            this.tabDatabase.Text = "Database";
            // 
            // Label54
            // 
            this.Label54.AutoSize = true;
            this.Label54.Location = new System.Drawing.Point(8, 260);
            this.Label54.Name = "Label54";
            this.Label54.Size = new System.Drawing.Size(152, 13);
            this.Label54.TabIndex = 15;
            this.Label54.Text = "Sys Reader Connection String:";
            // 
            // txbSysReaderConnectionString
            // 
            this.txbSysReaderConnectionString.Location = new System.Drawing.Point(11, 276);
            this.txbSysReaderConnectionString.Multiline = true;
            this.txbSysReaderConnectionString.Name = "txbSysReaderConnectionString";
            this.txbSysReaderConnectionString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbSysReaderConnectionString.Size = new System.Drawing.Size(562, 36);
            this.txbSysReaderConnectionString.TabIndex = 14;
            // 
            // Label53
            // 
            this.Label53.AutoSize = true;
            this.Label53.Location = new System.Drawing.Point(8, 202);
            this.Label53.Name = "Label53";
            this.Label53.Size = new System.Drawing.Size(151, 13);
            this.Label53.TabIndex = 13;
            this.Label53.Text = "Data Writer Connection String:";
            // 
            // txbDataWriterConnectionString
            // 
            this.txbDataWriterConnectionString.Location = new System.Drawing.Point(11, 218);
            this.txbDataWriterConnectionString.Multiline = true;
            this.txbDataWriterConnectionString.Name = "txbDataWriterConnectionString";
            this.txbDataWriterConnectionString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbDataWriterConnectionString.Size = new System.Drawing.Size(562, 36);
            this.txbDataWriterConnectionString.TabIndex = 12;
            // 
            // Label52
            // 
            this.Label52.AutoSize = true;
            this.Label52.Location = new System.Drawing.Point(8, 145);
            this.Label52.Name = "Label52";
            this.Label52.Size = new System.Drawing.Size(138, 13);
            this.Label52.TabIndex = 11;
            this.Label52.Text = "Common Connection String:";
            // 
            // txbSqlServerInstance
            // 
            this.txbSqlServerInstance.Location = new System.Drawing.Point(126, 12);
            this.txbSqlServerInstance.Name = "txbSqlServerInstance";
            this.txbSqlServerInstance.Size = new System.Drawing.Size(218, 20);
            this.txbSqlServerInstance.TabIndex = 0;
            // 
            // Label50
            // 
            this.Label50.AutoSize = true;
            this.Label50.Location = new System.Drawing.Point(8, 15);
            this.Label50.Name = "Label50";
            this.Label50.Size = new System.Drawing.Size(111, 13);
            this.Label50.TabIndex = 8;
            this.Label50.Text = "SQL Server\\Instance:";
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.txbSessionDbTimeout);
            this.GroupBox4.Controls.Add(this.Label2);
            this.GroupBox4.Controls.Add(this.txbSessionDB);
            this.GroupBox4.Controls.Add(this.Label47);
            this.GroupBox4.Controls.Add(this.txbJalvaToDB);
            this.GroupBox4.Controls.Add(this.Label49);
            this.GroupBox4.Location = new System.Drawing.Point(257, 39);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(318, 104);
            this.GroupBox4.TabIndex = 3;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Database Names";
            // 
            // txbSessionDbTimeout
            // 
            this.txbSessionDbTimeout.Location = new System.Drawing.Point(121, 72);
            this.txbSessionDbTimeout.Name = "txbSessionDbTimeout";
            this.txbSessionDbTimeout.Size = new System.Drawing.Size(73, 20);
            this.txbSessionDbTimeout.TabIndex = 6;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(9, 74);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(106, 13);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "Session DB Timeout:";
            // 
            // txbSessionDB
            // 
            this.txbSessionDB.Location = new System.Drawing.Point(121, 46);
            this.txbSessionDB.Name = "txbSessionDB";
            this.txbSessionDB.Size = new System.Drawing.Size(180, 20);
            this.txbSessionDB.TabIndex = 2;
            // 
            // Label47
            // 
            this.Label47.AutoSize = true;
            this.Label47.Location = new System.Drawing.Point(50, 49);
            this.Label47.Name = "Label47";
            this.Label47.Size = new System.Drawing.Size(65, 13);
            this.Label47.TabIndex = 4;
            this.Label47.Text = "Session DB:";
            // 
            // txbJalvaToDB
            // 
            this.txbJalvaToDB.Location = new System.Drawing.Point(121, 20);
            this.txbJalvaToDB.Name = "txbJalvaToDB";
            this.txbJalvaToDB.Size = new System.Drawing.Size(180, 20);
            this.txbJalvaToDB.TabIndex = 0;
            // 
            // Label49
            // 
            this.Label49.AutoSize = true;
            this.Label49.Location = new System.Drawing.Point(6, 23);
            this.Label49.Name = "Label49";
            this.Label49.Size = new System.Drawing.Size(106, 13);
            this.Label49.TabIndex = 0;
            this.Label49.Text = "JalvaTo DB:";
            // 
            // txbUserConnectionString
            // 
            this.txbUserConnectionString.Location = new System.Drawing.Point(11, 161);
            this.txbUserConnectionString.Multiline = true;
            this.txbUserConnectionString.Name = "txbUserConnectionString";
            this.txbUserConnectionString.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txbUserConnectionString.Size = new System.Drawing.Size(562, 36);
            this.txbUserConnectionString.TabIndex = 4;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.txbSysReaderPassword);
            this.GroupBox3.Controls.Add(this.Label46);
            this.GroupBox3.Controls.Add(this.txbDataWriterPassword);
            this.GroupBox3.Controls.Add(this.Label45);
            this.GroupBox3.Controls.Add(this.txbUserPassword);
            this.GroupBox3.Controls.Add(this.Label44);
            this.GroupBox3.Location = new System.Drawing.Point(8, 38);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(243, 104);
            this.GroupBox3.TabIndex = 2;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "SQL Passwords";
            // 
            // txbSysReaderPassword
            // 
            this.txbSysReaderPassword.Location = new System.Drawing.Point(100, 72);
            this.txbSysReaderPassword.Name = "txbSysReaderPassword";
            this.txbSysReaderPassword.Size = new System.Drawing.Size(127, 20);
            this.txbSysReaderPassword.TabIndex = 2;
            // 
            // Label46
            // 
            this.Label46.AutoSize = true;
            this.Label46.Location = new System.Drawing.Point(18, 75);
            this.Label46.Name = "Label46";
            this.Label46.Size = new System.Drawing.Size(70, 13);
            this.Label46.TabIndex = 4;
            this.Label46.Text = "psSysReader";
            // 
            // txbDataWriterPassword
            // 
            this.txbDataWriterPassword.Location = new System.Drawing.Point(100, 46);
            this.txbDataWriterPassword.Name = "txbDataWriterPassword";
            this.txbDataWriterPassword.Size = new System.Drawing.Size(127, 20);
            this.txbDataWriterPassword.TabIndex = 1;
            // 
            // Label45
            // 
            this.Label45.AutoSize = true;
            this.Label45.Location = new System.Drawing.Point(18, 49);
            this.Label45.Name = "Label45";
            this.Label45.Size = new System.Drawing.Size(69, 13);
            this.Label45.TabIndex = 2;
            this.Label45.Text = "psDataWriter";
            // 
            // txbUserPassword
            // 
            this.txbUserPassword.Location = new System.Drawing.Point(100, 20);
            this.txbUserPassword.Name = "txbUserPassword";
            this.txbUserPassword.Size = new System.Drawing.Size(127, 20);
            this.txbUserPassword.TabIndex = 0;
            // 
            // Label44
            // 
            this.Label44.AutoSize = true;
            this.Label44.Location = new System.Drawing.Point(18, 23);
            this.Label44.Name = "Label44";
            this.Label44.Size = new System.Drawing.Size(40, 13);
            this.Label44.TabIndex = 0;
            this.Label44.Text = "psUser";
            // 
            // tabSMTP
            // 
            this.tabSMTP.BackColor = System.Drawing.SystemColors.Control;
            this.tabSMTP.Controls.Add(this.txbSMTPMailServerTimeOut);
            this.tabSMTP.Controls.Add(this.chbSMTPMailServerSendEmails);
            this.tabSMTP.Controls.Add(this.chbSMTPMailServerSendEmailFromDefaultAlways);
            this.tabSMTP.Controls.Add(this.txbSMTPMailServerUserName);
            this.tabSMTP.Controls.Add(this.Label18);
            this.tabSMTP.Controls.Add(this.Label17);
            this.tabSMTP.Controls.Add(this.txbSMTPMailServerSendEmailToOnly);
            this.tabSMTP.Controls.Add(this.Label16);
            this.tabSMTP.Controls.Add(this.txbSMTPMailServerSendEmailFromDefault);
            this.tabSMTP.Controls.Add(this.Label14);
            this.tabSMTP.Controls.Add(this.txbSMTPMailServerPassword);
            this.tabSMTP.Controls.Add(this.Label13);
            this.tabSMTP.Controls.Add(this.txbSMTPMailServerAddress);
            this.tabSMTP.Controls.Add(this.Label12);
            this.tabSMTP.Controls.Add(this.Button8);
            this.tabSMTP.Location = new System.Drawing.Point(4, 22);
            this.tabSMTP.Name = "tabSMTP";
            this.tabSMTP.Padding = new System.Windows.Forms.Padding(3);
            this.tabSMTP.Size = new System.Drawing.Size(586, 330);
            this.tabSMTP.TabIndex = 1;
            this.tabSMTP.Text = "SMTP";
            // 
            // txbSMTPMailServerTimeOut
            // 
            this.txbSMTPMailServerTimeOut.Location = new System.Drawing.Point(236, 192);
            this.txbSMTPMailServerTimeOut.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.txbSMTPMailServerTimeOut.Name = "txbSMTPMailServerTimeOut";
            this.txbSMTPMailServerTimeOut.Size = new System.Drawing.Size(77, 20);
            this.txbSMTPMailServerTimeOut.TabIndex = 36;
            // 
            // chbSMTPMailServerSendEmails
            // 
            this.chbSMTPMailServerSendEmails.AutoSize = true;
            this.chbSMTPMailServerSendEmails.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chbSMTPMailServerSendEmails.Location = new System.Drawing.Point(19, 15);
            this.chbSMTPMailServerSendEmails.Name = "chbSMTPMailServerSendEmails";
            this.chbSMTPMailServerSendEmails.Size = new System.Drawing.Size(231, 17);
            this.chbSMTPMailServerSendEmails.TabIndex = 29;
            this.chbSMTPMailServerSendEmails.Text = "Email Enabled                                              ";
            this.chbSMTPMailServerSendEmails.UseVisualStyleBackColor = true;
            // 
            // chbSMTPMailServerSendEmailFromDefaultAlways
            // 
            this.chbSMTPMailServerSendEmailFromDefaultAlways.AutoSize = true;
            this.chbSMTPMailServerSendEmailFromDefaultAlways.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chbSMTPMailServerSendEmailFromDefaultAlways.Location = new System.Drawing.Point(19, 142);
            this.chbSMTPMailServerSendEmailFromDefaultAlways.Name = "chbSMTPMailServerSendEmailFromDefaultAlways";
            this.chbSMTPMailServerSendEmailFromDefaultAlways.Size = new System.Drawing.Size(232, 17);
            this.chbSMTPMailServerSendEmailFromDefaultAlways.TabIndex = 34;
            this.chbSMTPMailServerSendEmailFromDefaultAlways.Text = "Force all email to come from default address";
            this.chbSMTPMailServerSendEmailFromDefaultAlways.UseVisualStyleBackColor = true;
            // 
            // txbSMTPMailServerUserName
            // 
            this.txbSMTPMailServerUserName.Location = new System.Drawing.Point(236, 65);
            this.txbSMTPMailServerUserName.Name = "txbSMTPMailServerUserName";
            this.txbSMTPMailServerUserName.Size = new System.Drawing.Size(275, 20);
            this.txbSMTPMailServerUserName.TabIndex = 31;
            // 
            // Label18
            // 
            this.Label18.AutoSize = true;
            this.Label18.Location = new System.Drawing.Point(20, 67);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(116, 13);
            this.Label18.TabIndex = 40;
            this.Label18.Text = "Mail Server User Name";
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.Location = new System.Drawing.Point(20, 194);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(97, 13);
            this.Label17.TabIndex = 38;
            this.Label17.Text = "Mail Server timeout";
            // 
            // txbSMTPMailServerSendEmailToOnly
            // 
            this.txbSMTPMailServerSendEmailToOnly.Location = new System.Drawing.Point(236, 166);
            this.txbSMTPMailServerSendEmailToOnly.Name = "txbSMTPMailServerSendEmailToOnly";
            this.txbSMTPMailServerSendEmailToOnly.Size = new System.Drawing.Size(275, 20);
            this.txbSMTPMailServerSendEmailToOnly.TabIndex = 35;
            // 
            // Label16
            // 
            this.Label16.AutoSize = true;
            this.Label16.Location = new System.Drawing.Point(20, 168);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(152, 13);
            this.Label16.TabIndex = 36;
            this.Label16.Text = "Send ALL email to this address";
            // 
            // txbSMTPMailServerSendEmailFromDefault
            // 
            this.txbSMTPMailServerSendEmailFromDefault.Location = new System.Drawing.Point(236, 117);
            this.txbSMTPMailServerSendEmailFromDefault.Name = "txbSMTPMailServerSendEmailFromDefault";
            this.txbSMTPMailServerSendEmailFromDefault.Size = new System.Drawing.Size(275, 20);
            this.txbSMTPMailServerSendEmailFromDefault.TabIndex = 33;
            // 
            // Label14
            // 
            this.Label14.AutoSize = true;
            this.Label14.Location = new System.Drawing.Point(20, 119);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(136, 13);
            this.Label14.TabIndex = 32;
            this.Label14.Text = "Default Email From Address";
            // 
            // txbSMTPMailServerPassword
            // 
            this.txbSMTPMailServerPassword.Location = new System.Drawing.Point(236, 91);
            this.txbSMTPMailServerPassword.Name = "txbSMTPMailServerPassword";
            this.txbSMTPMailServerPassword.Size = new System.Drawing.Size(275, 20);
            this.txbSMTPMailServerPassword.TabIndex = 32;
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Location = new System.Drawing.Point(20, 93);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(109, 13);
            this.Label13.TabIndex = 30;
            this.Label13.Text = "Mail Server Password";
            // 
            // txbSMTPMailServerAddress
            // 
            this.txbSMTPMailServerAddress.Location = new System.Drawing.Point(236, 39);
            this.txbSMTPMailServerAddress.Name = "txbSMTPMailServerAddress";
            this.txbSMTPMailServerAddress.Size = new System.Drawing.Size(275, 20);
            this.txbSMTPMailServerAddress.TabIndex = 30;
            // 
            // Label12
            // 
            this.Label12.AutoSize = true;
            this.Label12.Location = new System.Drawing.Point(20, 41);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(149, 13);
            this.Label12.TabIndex = 28;
            this.Label12.Text = "Mail Server Full Domain Name";
            // 
            // Button8
            // 
            this.Button8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button8.Location = new System.Drawing.Point(598, 314);
            this.Button8.Name = "Button8";
            this.Button8.Size = new System.Drawing.Size(75, 23);
            this.Button8.TabIndex = 27;
            this.Button8.Text = "Save";
            this.Button8.UseVisualStyleBackColor = true;
            // 
            // tabPsBatchJobs
            // 
            this.tabPsBatchJobs.BackColor = System.Drawing.SystemColors.Control;
            this.tabPsBatchJobs.Controls.Add(this.Button3);
            this.tabPsBatchJobs.Controls.Add(this.txbBatchJobsEmailFromAddress);
            this.tabPsBatchJobs.Controls.Add(this.Label4);
            this.tabPsBatchJobs.Controls.Add(this.cbxBatchJobsEmailMethod);
            this.tabPsBatchJobs.Controls.Add(this.Label5);
            this.tabPsBatchJobs.Location = new System.Drawing.Point(4, 22);
            this.tabPsBatchJobs.Name = "tabPsBatchJobs";
            this.tabPsBatchJobs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPsBatchJobs.Size = new System.Drawing.Size(586, 330);
            this.tabPsBatchJobs.TabIndex = 3;
            this.tabPsBatchJobs.Text = "Batch Jobs";
            // 
            // Button3
            // 
            this.Button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button3.Location = new System.Drawing.Point(589, 314);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(75, 23);
            this.Button3.TabIndex = 26;
            this.Button3.Text = "Save";
            this.Button3.UseVisualStyleBackColor = true;
            // 
            // txbBatchJobsEmailFromAddress
            // 
            this.txbBatchJobsEmailFromAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbBatchJobsEmailFromAddress.Location = new System.Drawing.Point(189, 45);
            this.txbBatchJobsEmailFromAddress.Name = "txbBatchJobsEmailFromAddress";
            this.txbBatchJobsEmailFromAddress.Size = new System.Drawing.Size(384, 20);
            this.txbBatchJobsEmailFromAddress.TabIndex = 38;
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(19, 48);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(99, 13);
            this.Label4.TabIndex = 14;
            this.Label4.Text = "Email From Address";
            // 
            // cbxBatchJobsEmailMethod
            // 
            this.cbxBatchJobsEmailMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBatchJobsEmailMethod.FormattingEnabled = true;
            this.cbxBatchJobsEmailMethod.Items.AddRange(new object[] {
            "CDONTS",
            "SMTP"});
            this.cbxBatchJobsEmailMethod.Location = new System.Drawing.Point(189, 18);
            this.cbxBatchJobsEmailMethod.Name = "cbxBatchJobsEmailMethod";
            this.cbxBatchJobsEmailMethod.Size = new System.Drawing.Size(114, 21);
            this.cbxBatchJobsEmailMethod.TabIndex = 37;
            // 
            // Label5
            // 
            this.Label5.AutoSize = true;
            this.Label5.Location = new System.Drawing.Point(19, 21);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(71, 13);
            this.Label5.TabIndex = 12;
            this.Label5.Text = "Email Method";
            // 
            // tabLoadBalance
            // 
            this.tabLoadBalance.BackColor = System.Drawing.SystemColors.Control;
            this.tabLoadBalance.Controls.Add(this.txbLogonServerURL);
            this.tabLoadBalance.Controls.Add(this.Label42);
            this.tabLoadBalance.Controls.Add(this.Label11);
            this.tabLoadBalance.Controls.Add(this.chbIsLogonServer);
            this.tabLoadBalance.Controls.Add(this.Button12);
            this.tabLoadBalance.Location = new System.Drawing.Point(4, 22);
            this.tabLoadBalance.Name = "tabLoadBalance";
            this.tabLoadBalance.Size = new System.Drawing.Size(586, 330);
            this.tabLoadBalance.TabIndex = 4;
            this.tabLoadBalance.Text = "Load Balancing";
            // 
            // txbLogonServerURL
            // 
            this.txbLogonServerURL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbLogonServerURL.Location = new System.Drawing.Point(114, 35);
            this.txbLogonServerURL.Name = "txbLogonServerURL";
            this.txbLogonServerURL.Size = new System.Drawing.Size(455, 20);
            this.txbLogonServerURL.TabIndex = 40;
            // 
            // Label42
            // 
            this.Label42.AutoSize = true;
            this.Label42.Location = new System.Drawing.Point(18, 38);
            this.Label42.Name = "Label42";
            this.Label42.Size = new System.Drawing.Size(90, 13);
            this.Label42.TabIndex = 60;
            this.Label42.Text = "LogonServerURL";
            // 
            // Label11
            // 
            this.Label11.AutoSize = true;
            this.Label11.Location = new System.Drawing.Point(18, 14);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(76, 13);
            this.Label11.TabIndex = 59;
            this.Label11.Text = "IsLogonServer";
            // 
            // chbIsLogonServer
            // 
            this.chbIsLogonServer.AutoSize = true;
            this.chbIsLogonServer.Location = new System.Drawing.Point(114, 15);
            this.chbIsLogonServer.Name = "chbIsLogonServer";
            this.chbIsLogonServer.Size = new System.Drawing.Size(15, 14);
            this.chbIsLogonServer.TabIndex = 39;
            this.chbIsLogonServer.UseVisualStyleBackColor = true;
            this.chbIsLogonServer.CheckedChanged += new System.EventHandler(this.chbIsLogonServer_CheckedChanged);
            // 
            // Button12
            // 
            this.Button12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button12.Location = new System.Drawing.Point(598, 314);
            this.Button12.Name = "Button12";
            this.Button12.Size = new System.Drawing.Size(75, 23);
            this.Button12.TabIndex = 56;
            this.Button12.Text = "Save";
            this.Button12.UseVisualStyleBackColor = true;
            // 
            // tabPath
            // 
            this.tabPath.BackColor = System.Drawing.SystemColors.Control;
            this.tabPath.Controls.Add(this.btnSetInetpubCommonDir);
            this.tabPath.Controls.Add(this.txbInetpubFullCommonPath);
            this.tabPath.Controls.Add(this.Label1);
            this.tabPath.Controls.Add(this.btnSetFEDir);
            this.tabPath.Controls.Add(this.txbFEDir);
            this.tabPath.Controls.Add(this.Label24);
            this.tabPath.Controls.Add(this.Button7);
            this.tabPath.Location = new System.Drawing.Point(4, 22);
            this.tabPath.Name = "tabPath";
            this.tabPath.Size = new System.Drawing.Size(586, 330);
            this.tabPath.TabIndex = 2;
            this.tabPath.Text = "Path";
            // 
            // btnSetInetpubCommonDir
            // 
            this.btnSetInetpubCommonDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetInetpubCommonDir.Location = new System.Drawing.Point(498, 42);
            this.btnSetInetpubCommonDir.Name = "btnSetInetpubCommonDir";
            this.btnSetInetpubCommonDir.Size = new System.Drawing.Size(75, 23);
            this.btnSetInetpubCommonDir.TabIndex = 44;
            this.btnSetInetpubCommonDir.Text = "Browse";
            this.btnSetInetpubCommonDir.UseVisualStyleBackColor = true;
            this.btnSetInetpubCommonDir.Click += new System.EventHandler(this.btnSetInetpubCommonDir_Click);
            // 
            // txbInetpubFullCommonPath
            // 
            this.txbInetpubFullCommonPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbInetpubFullCommonPath.Location = new System.Drawing.Point(167, 44);
            this.txbInetpubFullCommonPath.Name = "txbInetpubFullCommonPath";
            this.txbInetpubFullCommonPath.Size = new System.Drawing.Size(325, 20);
            this.txbInetpubFullCommonPath.TabIndex = 43;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(19, 47);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(132, 13);
            this.Label1.TabIndex = 35;
            this.Label1.Text = "Inetpub Common Directory";
            // 
            // btnSetFEDir
            // 
            this.btnSetFEDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetFEDir.Location = new System.Drawing.Point(498, 16);
            this.btnSetFEDir.Name = "btnSetFEDir";
            this.btnSetFEDir.Size = new System.Drawing.Size(75, 23);
            this.btnSetFEDir.TabIndex = 42;
            this.btnSetFEDir.Text = "Browse";
            this.btnSetFEDir.UseVisualStyleBackColor = true;
            this.btnSetFEDir.Click += new System.EventHandler(this.btnSetFEDir_Click);
            // 
            // txbFEDir
            // 
            this.txbFEDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txbFEDir.Location = new System.Drawing.Point(167, 18);
            this.txbFEDir.Name = "txbFEDir";
            this.txbFEDir.Size = new System.Drawing.Size(325, 20);
            this.txbFEDir.TabIndex = 41;
            // 
            // Label24
            // 
            this.Label24.AutoSize = true;
            this.Label24.Location = new System.Drawing.Point(19, 21);
            this.Label24.Name = "Label24";
            this.Label24.Size = new System.Drawing.Size(119, 13);
            this.Label24.TabIndex = 28;
            this.Label24.Text = "File Exchange Directory";
            // 
            // Button7
            // 
            this.Button7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button7.Location = new System.Drawing.Point(598, 314);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(75, 23);
            this.Button7.TabIndex = 27;
            this.Button7.Text = "Save";
            this.Button7.UseVisualStyleBackColor = true;
            // 
            // tabCrystalReport
            // 
            this.tabCrystalReport.BackColor = System.Drawing.SystemColors.Control;
            this.tabCrystalReport.Controls.Add(this.txbCrystalReportsVersion);
            this.tabCrystalReport.Controls.Add(this.Label27);
            this.tabCrystalReport.Location = new System.Drawing.Point(4, 22);
            this.tabCrystalReport.Name = "tabCrystalReport";
            this.tabCrystalReport.Padding = new System.Windows.Forms.Padding(3);
            this.tabCrystalReport.Size = new System.Drawing.Size(586, 330);
            this.tabCrystalReport.TabIndex = 6;
            this.tabCrystalReport.Text = "Crystal Reports";
            // 
            // txbCrystalReportsVersion
            // 
            this.txbCrystalReportsVersion.Location = new System.Drawing.Point(143, 16);
            this.txbCrystalReportsVersion.Name = "txbCrystalReportsVersion";
            this.txbCrystalReportsVersion.Size = new System.Drawing.Size(122, 20);
            this.txbCrystalReportsVersion.TabIndex = 45;
            // 
            // Label27
            // 
            this.Label27.AutoSize = true;
            this.Label27.Location = new System.Drawing.Point(16, 19);
            this.Label27.Name = "Label27";
            this.Label27.Size = new System.Drawing.Size(42, 13);
            this.Label27.TabIndex = 6;
            this.Label27.Text = "Version";
            // 
            // tabOtherSettings
            // 
            this.tabOtherSettings.BackColor = System.Drawing.SystemColors.Control;
            this.tabOtherSettings.Controls.Add(this.chbMemcachedUse);
            this.tabOtherSettings.Controls.Add(this.Label8);
            this.tabOtherSettings.Controls.Add(this.Label7);
            this.tabOtherSettings.Controls.Add(this.txtMemcachedConnectionString);
            this.tabOtherSettings.Controls.Add(this.Label6);
            this.tabOtherSettings.Controls.Add(this.Label3);
            this.tabOtherSettings.Controls.Add(this.txbSupportTicketURL);
            this.tabOtherSettings.Controls.Add(this.Label32);
            this.tabOtherSettings.Controls.Add(this.txbIPAddress);
            this.tabOtherSettings.Controls.Add(this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB);
            this.tabOtherSettings.Controls.Add(this.chbForceSSL);
            this.tabOtherSettings.Controls.Add(this.chbPerformanceLoggingEnabled);
            this.tabOtherSettings.Controls.Add(this.Label38);
            this.tabOtherSettings.Controls.Add(this.Label43);
            this.tabOtherSettings.Location = new System.Drawing.Point(4, 22);
            this.tabOtherSettings.Name = "tabOtherSettings";
            this.tabOtherSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabOtherSettings.Size = new System.Drawing.Size(586, 330);
            this.tabOtherSettings.TabIndex = 5;
            this.tabOtherSettings.Text = "Other";
            // 
            // chbMemcachedUse
            // 
            this.chbMemcachedUse.AutoSize = true;
            this.chbMemcachedUse.Location = new System.Drawing.Point(203, 124);
            this.chbMemcachedUse.Name = "chbMemcachedUse";
            this.chbMemcachedUse.Size = new System.Drawing.Size(15, 14);
            this.chbMemcachedUse.TabIndex = 77;
            this.chbMemcachedUse.UseVisualStyleBackColor = true;
            this.chbMemcachedUse.CheckedChanged += new System.EventHandler(this.chbMemcachedUse_CheckedChanged);
            // 
            // Label8
            // 
            this.Label8.AutoSize = true;
            this.Label8.Location = new System.Drawing.Point(16, 125);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(88, 13);
            this.Label8.TabIndex = 78;
            this.Label8.Text = "Memcached Use";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(16, 144);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(153, 13);
            this.Label7.TabIndex = 76;
            this.Label7.Text = "Memcached Connection String";
            // 
            // txtMemcachedConnectionString
            // 
            this.txtMemcachedConnectionString.Location = new System.Drawing.Point(202, 141);
            this.txtMemcachedConnectionString.Name = "txtMemcachedConnectionString";
            this.txtMemcachedConnectionString.Size = new System.Drawing.Size(372, 20);
            this.txtMemcachedConnectionString.TabIndex = 75;
            // 
            // Label6
            // 
            this.Label6.AutoSize = true;
            this.Label6.Location = new System.Drawing.Point(16, 83);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(167, 13);
            this.Label6.TabIndex = 74;
            this.Label6.Text = "VALRIVIAHostedEnterpriseSeperateDB";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(16, 104);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(102, 13);
            this.Label3.TabIndex = 73;
            this.Label3.Text = "Support Ticket URL";
            this.Label3.Visible = false;
            // 
            // txbSupportTicketURL
            // 
            this.txbSupportTicketURL.Location = new System.Drawing.Point(202, 101);
            this.txbSupportTicketURL.Name = "txbSupportTicketURL";
            this.txbSupportTicketURL.Size = new System.Drawing.Size(372, 20);
            this.txbSupportTicketURL.TabIndex = 72;
            this.txbSupportTicketURL.Visible = false;
            // 
            // Label32
            // 
            this.Label32.AutoSize = true;
            this.Label32.Location = new System.Drawing.Point(16, 19);
            this.Label32.Name = "Label32";
            this.Label32.Size = new System.Drawing.Size(55, 13);
            this.Label32.TabIndex = 58;
            this.Label32.Text = "IPAddress";
            // 
            // txbIPAddress
            // 
            this.txbIPAddress.Location = new System.Drawing.Point(203, 16);
            this.txbIPAddress.Name = "txbIPAddress";
            this.txbIPAddress.Size = new System.Drawing.Size(108, 20);
            this.txbIPAddress.TabIndex = 46;
            // 
            // chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB
            // 
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.AutoSize = true;
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.Location = new System.Drawing.Point(202, 82);
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.Name = "chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB";
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.Size = new System.Drawing.Size(15, 14);
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.TabIndex = 49;
            this.chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB.UseVisualStyleBackColor = true;
            // 
            // chbForceSSL
            // 
            this.chbForceSSL.AutoSize = true;
            this.chbForceSSL.Location = new System.Drawing.Point(203, 61);
            this.chbForceSSL.Name = "chbForceSSL";
            this.chbForceSSL.Size = new System.Drawing.Size(15, 14);
            this.chbForceSSL.TabIndex = 48;
            this.chbForceSSL.UseVisualStyleBackColor = true;
            // 
            // chbPerformanceLoggingEnabled
            // 
            this.chbPerformanceLoggingEnabled.AutoSize = true;
            this.chbPerformanceLoggingEnabled.Location = new System.Drawing.Point(203, 42);
            this.chbPerformanceLoggingEnabled.Name = "chbPerformanceLoggingEnabled";
            this.chbPerformanceLoggingEnabled.Size = new System.Drawing.Size(15, 14);
            this.chbPerformanceLoggingEnabled.TabIndex = 47;
            this.chbPerformanceLoggingEnabled.UseVisualStyleBackColor = true;
            // 
            // Label38
            // 
            this.Label38.AutoSize = true;
            this.Label38.Location = new System.Drawing.Point(16, 42);
            this.Label38.Name = "Label38";
            this.Label38.Size = new System.Drawing.Size(147, 13);
            this.Label38.TabIndex = 69;
            this.Label38.Text = "PerformanceLogging-Enabled";
            // 
            // Label43
            // 
            this.Label43.AutoSize = true;
            this.Label43.Location = new System.Drawing.Point(16, 62);
            this.Label43.Name = "Label43";
            this.Label43.Size = new System.Drawing.Size(54, 13);
            this.Label43.TabIndex = 71;
            this.Label43.Text = "ForceSSL";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(261, 413);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "Ok";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(342, 413);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Apply";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(423, 413);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Location = new System.Drawing.Point(504, 413);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(75, 23);
            this.btnHelp.TabIndex = 9;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // txbAppCode
            // 
            this.txbAppCode.Location = new System.Drawing.Point(81, 12);
            this.txbAppCode.Name = "txbAppCode";
            this.txbAppCode.ReadOnly = true;
            this.txbAppCode.Size = new System.Drawing.Size(180, 20);
            this.txbAppCode.TabIndex = 10;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(15, 413);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(124, 23);
            this.Button1.TabIndex = 11;
            this.Button1.Text = "Test DB Connections";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // RegistryEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 448);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.txbAppCode);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.RegistryTabControl);
            this.Controls.Add(this.lblAppCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 480);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 480);
            this.Name = "RegistryEditor";
            this.Text = "JalvaTo belrelor";
            this.RegistryTabControl.ResumeLayout(false);
            this.tabDatabase.ResumeLayout(false);
            this.tabDatabase.PerformLayout();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.txbSessionDbTimeout).EndInit();
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.tabSMTP.ResumeLayout(false);
            this.tabSMTP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.txbSMTPMailServerTimeOut).EndInit();
            this.tabPsBatchJobs.ResumeLayout(false);
            this.tabPsBatchJobs.PerformLayout();
            this.tabLoadBalance.ResumeLayout(false);
            this.tabLoadBalance.PerformLayout();
            this.tabPath.ResumeLayout(false);
            this.tabPath.PerformLayout();
            this.tabCrystalReport.ResumeLayout(false);
            this.tabCrystalReport.PerformLayout();
            this.tabOtherSettings.ResumeLayout(false);
            this.tabOtherSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		internal virtual System.Windows.Forms.Label lblAppCode { get; set; }

		internal virtual System.Windows.Forms.TabPage tabSMTP { get; set; }

		internal virtual System.Windows.Forms.TabPage tabPath { get; set; }

		internal virtual System.Windows.Forms.TabPage tabPsBatchJobs { get; set; }

		internal virtual System.Windows.Forms.TextBox txbBatchJobsEmailFromAddress { get; set; }

		internal virtual System.Windows.Forms.Label Label4 { get; set; }

		internal virtual System.Windows.Forms.ComboBox cbxBatchJobsEmailMethod { get; set; }

		internal virtual System.Windows.Forms.Label Label5 { get; set; }

		internal virtual System.Windows.Forms.Button Button3 { get; set; }

		internal virtual System.Windows.Forms.Button Button8 { get; set; }

		internal virtual System.Windows.Forms.Button Button7 { get; set; }

		internal virtual System.Windows.Forms.Label Label12 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSMTPMailServerUserName { get; set; }

		internal virtual System.Windows.Forms.Label Label18 { get; set; }

		internal virtual System.Windows.Forms.Label Label17 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSMTPMailServerSendEmailToOnly { get; set; }

		internal virtual System.Windows.Forms.Label Label16 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSMTPMailServerSendEmailFromDefault { get; set; }

		internal virtual System.Windows.Forms.Label Label14 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSMTPMailServerPassword { get; set; }

		internal virtual System.Windows.Forms.Label Label13 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSMTPMailServerAddress { get; set; }

		internal virtual System.Windows.Forms.CheckBox chbSMTPMailServerSendEmailFromDefaultAlways { get; set; }

		internal virtual System.Windows.Forms.NumericUpDown txbSMTPMailServerTimeOut { get; set; }

		internal virtual System.Windows.Forms.CheckBox chbSMTPMailServerSendEmails { get; set; }

		internal virtual System.Windows.Forms.TabPage tabLoadBalance { get; set; }

		internal virtual System.Windows.Forms.Label Label24 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbFEDir { get; set; }

		internal virtual System.Windows.Forms.Button btnSetFEDir { get; set; }

		internal virtual System.Windows.Forms.TabPage tabOtherSettings { get; set; }

		internal virtual System.Windows.Forms.Button Button12 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbIPAddress { get; set; }

		internal virtual System.Windows.Forms.Label Label32 { get; set; }

		internal virtual System.Windows.Forms.Label Label38 { get; set; }

		internal virtual System.Windows.Forms.CheckBox chbPerformanceLoggingEnabled { get; set; }

		internal virtual System.Windows.Forms.TabControl RegistryTabControl { get; set; }

		internal virtual System.Windows.Forms.Button btnOk { get; set; }

		internal virtual System.Windows.Forms.Button btnSave { get; set; }

		internal virtual System.Windows.Forms.Button btnCancel { get; set; }

		internal virtual System.Windows.Forms.Button btnHelp { get; set; }

		internal virtual System.Windows.Forms.TabPage tabCrystalReport { get; set; }

		internal virtual System.Windows.Forms.TextBox txbCrystalReportsVersion { get; set; }

		internal virtual System.Windows.Forms.Label Label27 { get; set; }

		internal virtual System.Windows.Forms.Label Label11 { get; set; }

		internal virtual System.Windows.Forms.CheckBox chbIsLogonServer { get; set; }

		internal virtual System.Windows.Forms.TextBox txbLogonServerURL { get; set; }

		internal virtual System.Windows.Forms.Label Label42 { get; set; }

		internal virtual System.Windows.Forms.TabPage tabDatabase { get; set; }

		internal virtual System.Windows.Forms.GroupBox GroupBox3 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSysReaderPassword { get; set; }

		internal virtual System.Windows.Forms.Label Label46 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbDataWriterPassword { get; set; }

		internal virtual System.Windows.Forms.Label Label45 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbUserPassword { get; set; }

		internal virtual System.Windows.Forms.Label Label44 { get; set; }

		internal virtual System.Windows.Forms.GroupBox GroupBox4 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSessionDB { get; set; }

		internal virtual System.Windows.Forms.Label Label47 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbJalvaToDB { get; set; }

		internal virtual System.Windows.Forms.Label Label49 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbUserConnectionString { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSqlServerInstance { get; set; }

		internal virtual System.Windows.Forms.Label Label50 { get; set; }

		internal virtual System.Windows.Forms.Label Label52 { get; set; }

		internal virtual System.Windows.Forms.Label Label53 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbDataWriterConnectionString { get; set; }

		internal virtual System.Windows.Forms.Label Label54 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSysReaderConnectionString { get; set; }

		internal virtual System.Windows.Forms.Label Label43 { get; set; }

		internal virtual System.Windows.Forms.CheckBox chbForceSSL { get; set; }

		internal virtual System.Windows.Forms.CheckBox chbBatchJobsVALRIVIAHostedEnterpriseSeperateDB { get; set; }

		internal virtual System.Windows.Forms.TextBox txbAppCode { get; set; }

        internal virtual System.Windows.Forms.NumericUpDown txbSessionDbTimeout { get; set; }

        internal virtual System.Windows.Forms.Label Label2 { get; set; }

		internal virtual System.Windows.Forms.Label Label1 { get; set; }

		internal virtual System.Windows.Forms.Button btnSetInetpubCommonDir { get; set; }

		internal virtual System.Windows.Forms.TextBox txbInetpubFullCommonPath { get; set; }

		internal virtual System.Windows.Forms.Label Label3 { get; set; }

		internal virtual System.Windows.Forms.TextBox txbSupportTicketURL { get; set; }

		internal virtual System.Windows.Forms.Label Label6 { get; set; }

		internal virtual System.Windows.Forms.Button Button1 { get; set; }

        internal virtual System.Windows.Forms.CheckBox chbMemcachedUse { get; set; }

        internal virtual System.Windows.Forms.Label Label8 { get; set; }

        internal virtual System.Windows.Forms.Label Label7 { get; set; }

        internal virtual System.Windows.Forms.TextBox txtMemcachedConnectionString { get; set; }
    }
}
