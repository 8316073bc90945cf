/*
 * Builds a SQL Server connection string from the server and database boxes plus either Windows
 * authentication or a typed login and password. The cbWinAuth checkbox picks the mode in
 * GetConnectionString and enables or disables the login and password boxes, both on Load and on
 * each change.
 */
using System;
using System.Data.SqlClient;
using ConnectionStringControl.My;

namespace ConnectionStringControl
{
    public partial class ConnectionInfoContorl
    {
        public ConnectionInfoContorl()
        {
            Load += new EventHandler(ConnectionInfoContorl_Load);
            InitializeComponent();
        }

        public string GetConnectionString()
        {
            var connBuilder = new SqlConnectionStringBuilder();
            connBuilder.DataSource = tbServerName.Text;
            connBuilder.InitialCatalog = tbDatabaseName.Text;
            // The builder takes this in seconds, so 3600 is one hour.
            connBuilder.ConnectTimeout = 3600;

            if (cbWinAuth.Checked)
            {
                connBuilder.IntegratedSecurity = true;
            }
            else
            {
                connBuilder.UserID = tbLogin.Text;
                connBuilder.Password = tbPassword.Text;
            }

            return connBuilder.ToString();
        }

        public void SetValues(string ServerName, string DatabaseName, string UserName, string Password)
        {
            tbServerName.Text = ServerName;
            tbDatabaseName.Text = DatabaseName;
            // If either value is null or empty, the checkbox and login boxes stay as they were.
            // For example, ("srv", "db", "sa", "") keeps Windows authentication on.
            if (!(string.IsNullOrEmpty(UserName) | string.IsNullOrEmpty(Password)))
            {
                cbWinAuth.Checked = false;
                tbLogin.Text = UserName;
                tbPassword.Text = Password;
            }
        }

        private void ConnectionInfoContorl_Load(object sender, EventArgs e)
        {
            // CheckedChanged fires only on a change, so Load applies the initial checkbox state
            // here.
            if (cbWinAuth.Checked)
            {
                tbLogin.Enabled = false;
                tbPassword.Enabled = false;
            }
            else
            {
                tbLogin.Enabled = true;
                tbPassword.Enabled = true;
            }
        }

        private void cbWinAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWinAuth.Checked)
            {
                tbLogin.Enabled = false;
                tbPassword.Enabled = false;
            }
            else
            {
                tbLogin.Enabled = true;
                tbPassword.Enabled = true;
            }
        }

        public object GetVal()
        {
            // Returns the login text only, typed as object.
            return tbLogin.Text;
        }
    }

}
