using System.Diagnostics;
using System.Windows.Forms;

namespace dorveTor
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class AddAppCode : Form
    {
        // Form overrides dispose to clean up the component list.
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

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.lblNewAppCode = new System.Windows.Forms.Label();
            this.txbNewAppCode = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblNewAppCode
            // 
            this.lblNewAppCode.AutoSize = true;
            this.lblNewAppCode.Location = new System.Drawing.Point(12, 15);
            this.lblNewAppCode.Name = "lblNewAppCode";
            this.lblNewAppCode.Size = new System.Drawing.Size(51, 13);
            this.lblNewAppCode.TabIndex = 0;
            this.lblNewAppCode.Text = "AppCode";
            // 
            // txbNewAppCode
            // 
            this.txbNewAppCode.Location = new System.Drawing.Point(81, 12);
            this.txbNewAppCode.Name = "txbNewAppCode";
            this.txbNewAppCode.Size = new System.Drawing.Size(180, 20);
            this.txbNewAppCode.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(105, 45);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(186, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddAppCode
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(275, 80);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.txbNewAppCode);
            this.Controls.Add(this.lblNewAppCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddAppCode";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add AppCode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal virtual System.Windows.Forms.Label lblNewAppCode { get; set; }
        internal virtual System.Windows.Forms.TextBox txbNewAppCode { get; set; }
        internal virtual System.Windows.Forms.Button btnOk { get; set; }
        internal virtual System.Windows.Forms.Button btnCancel { get; set; }
    }
}
