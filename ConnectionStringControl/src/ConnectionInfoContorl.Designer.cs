using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace ConnectionStringControl
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class ConnectionInfoContorl : UserControl
    {

        // UserControl overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is not null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            GroupBox1 = new GroupBox();
            tbPassword = new TextBox();
            Label3 = new Label();
            tbLogin = new TextBox();
            Label4 = new Label();
            cbWinAuth = new CheckBox();
            tbDatabaseName = new TextBox();
            Label2 = new Label();
            tbServerName = new TextBox();
            Label1 = new Label();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // GroupBox1
            // 
            GroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            GroupBox1.Controls.Add(tbPassword);
            GroupBox1.Controls.Add(Label3);
            GroupBox1.Controls.Add(tbLogin);
            GroupBox1.Controls.Add(Label4);
            GroupBox1.Controls.Add(cbWinAuth);
            GroupBox1.Controls.Add(tbDatabaseName);
            GroupBox1.Controls.Add(Label2);
            GroupBox1.Controls.Add(tbServerName);
            GroupBox1.Controls.Add(Label1);
            GroupBox1.Location = new System.Drawing.Point(4, 4);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(365, 163);
            GroupBox1.TabIndex = 0;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Connection Info";
            // 
            // tbPassword
            // 
            tbPassword.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            tbPassword.Location = new System.Drawing.Point(103, 134);
            tbPassword.Name = "tbPassword";
            tbPassword.Size = new System.Drawing.Size(256, 20);
            tbPassword.TabIndex = 28;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(6, 137);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(53, 13);
            Label3.TabIndex = 27;
            Label3.Text = "Password";
            // 
            // tbLogin
            // 
            tbLogin.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            tbLogin.Location = new System.Drawing.Point(103, 108);
            tbLogin.Name = "tbLogin";
            tbLogin.Size = new System.Drawing.Size(256, 20);
            tbLogin.TabIndex = 26;
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Location = new System.Drawing.Point(6, 111);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(33, 13);
            Label4.TabIndex = 25;
            Label4.Text = "Login";
            // 
            // cbWinAuth
            // 
            cbWinAuth.AutoSize = true;
            cbWinAuth.Checked = true;
            cbWinAuth.CheckState = CheckState.Checked;
            cbWinAuth.Location = new System.Drawing.Point(9, 85);
            cbWinAuth.Name = "cbWinAuth";
            cbWinAuth.Size = new System.Drawing.Size(169, 17);
            cbWinAuth.TabIndex = 24;
            cbWinAuth.Text = "Use Windows Authentication?";
            cbWinAuth.UseVisualStyleBackColor = true;
            // 
            // tbDatabaseName
            // 
            tbDatabaseName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbDatabaseName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            tbDatabaseName.Location = new System.Drawing.Point(103, 59);
            tbDatabaseName.Name = "tbDatabaseName";
            tbDatabaseName.Size = new System.Drawing.Size(256, 20);
            tbDatabaseName.TabIndex = 23;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(6, 62);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(84, 13);
            Label2.TabIndex = 22;
            Label2.Text = "Database Name";
            // 
            // tbServerName
            // 
            tbServerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            tbServerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            tbServerName.Location = new System.Drawing.Point(103, 33);
            tbServerName.Name = "tbServerName";
            tbServerName.Size = new System.Drawing.Size(256, 20);
            tbServerName.TabIndex = 21;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new System.Drawing.Point(6, 36);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(66, 13);
            Label1.TabIndex = 20;
            Label1.Text = "Sever Name";
            // 
            // ConnectionInfoContorl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(GroupBox1);
            Name = "ConnectionInfoContorl";
            Size = new System.Drawing.Size(372, 170);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);

        }

        internal GroupBox GroupBox1 { get; set; }
        internal TextBox tbPassword { get; set; }
        internal Label Label3 { get; set; }
        internal TextBox tbLogin { get; set; }
        internal Label Label4 { get; set; }

        private CheckBox _cbWinAuth;

        internal CheckBox cbWinAuth
        {
            get
            {
                return _cbWinAuth;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = cbWinAuth_CheckedChanged;
                if (_cbWinAuth is not null)
                {
                    _cbWinAuth.CheckedChanged -= value1;
                }

                _cbWinAuth = value;
                if (_cbWinAuth is not null)
                {
                    _cbWinAuth.CheckedChanged += value1;
                }
            }
        }

        internal TextBox tbDatabaseName { get; set; }
        internal Label Label2 { get; set; }
        internal TextBox tbServerName { get; set; }
        internal Label Label1 { get; set; }
    }
}
