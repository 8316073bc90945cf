/*
 * Wraps the data connection dialog, configured once in the constructor with the standard data
 * sources plus an "other" source. ConnectionString can be set before ShowDialog to prefill the
 * dialog and read afterwards for the user's choice.
 */
using Microsoft.Data.ConnectionUI;
using System.Windows.Forms;

namespace dorveTor.Utils
{
    public class ConnectionStringDialog
    {
        private DataConnectionDialog m_objDataConnectionDialog;

        public string ConnectionString
        {
            get
            {
                return m_objDataConnectionDialog.ConnectionString;
            }
            set
            {
                m_objDataConnectionDialog.ConnectionString = value;
            }
        }

        public ConnectionStringDialog()
        {
            m_objDataConnectionDialog = new DataConnectionDialog();

            LoadConfiguration(m_objDataConnectionDialog);
        }

        /// <summary>
        /// The "other" source offers SQL Server, Oracle, OLE DB and ODBC providers. It becomes
        /// selectable only once it is added to DataSources at the end.
        /// </summary>
        private void LoadConfiguration(DataConnectionDialog dialog)
        {
            // Populate the sample source with the standard data sources
            DataSource.AddStandardDataSources(dialog);

            // Specify the supported providers for the other data sources
            dialog.UnspecifiedDataSource.Providers.Add(DataProvider.SqlDataProvider);
            dialog.UnspecifiedDataSource.Providers.Add(DataProvider.OracleDataProvider);
            dialog.UnspecifiedDataSource.Providers.Add(DataProvider.OleDBDataProvider);
            dialog.UnspecifiedDataSource.Providers.Add(DataProvider.OdbcDataProvider);

            dialog.DataSources.Add(dialog.UnspecifiedDataSource);
        }

        /// <summary>
        /// Goes through the dialog's static Show, which displays the configured instance and
        /// returns the user's result.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog()
        {
            return DataConnectionDialog.Show(m_objDataConnectionDialog);
        }
    }
}
