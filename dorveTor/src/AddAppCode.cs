using System;
using System.Windows.Forms;

namespace dorveTor
{
    /// <summary>
    /// Asks for the code of a new application hive. Only reachable as My.Forms.AddAppCode; the
    /// caller reads AppCode after an OK result.
    /// </summary>
    public partial class AddAppCode
    {
        public AddAppCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The code as typed, without surrounding spaces.
        /// </summary>
        public string AppCode
        {
            get
            {
                return txbNewAppCode.Text.Trim();
            }
            set
            {
                txbNewAppCode.Text = value;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty code would name the product hive itself, so the dialog stays open.
            if (AppCode.Length == 0)
            {
                MessageBox.Show("Please enter the AppCode.");
                txbNewAppCode.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
