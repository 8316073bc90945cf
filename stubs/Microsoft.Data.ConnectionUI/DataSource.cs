// Stand-in for Microsoft.Data.ConnectionUI.DataSource (Data Connection Dialog library): a named kind
// of data source with the providers that can reach it.
using System.Collections.Generic;

namespace Microsoft.Data.ConnectionUI
{
    public class DataSource
    {
        public DataSource(string name, string displayName)
        {
            Name = name;
            DisplayName = displayName;
            Providers = new List<DataProvider>();
        }

        public string Name { get; }

        public string DisplayName { get; }

        public ICollection<DataProvider> Providers { get; }

        /// <summary>The provider used when none is chosen: the first one added.</summary>
        public DataProvider DefaultProvider
        {
            get
            {
                foreach (var provider in Providers)
                {
                    return provider;
                }
                return null;
            }
        }

        /// <summary>
        /// Adds the standard sources to the dialog: a SQL database (SqlClient, OLE DB) and an ODBC
        /// data source name.
        /// </summary>
        public static void AddStandardDataSources(DataConnectionDialog dialog)
        {
            var sql = new DataSource("SqlServer", "SQL database");
            sql.Providers.Add(DataProvider.SqlDataProvider);
            sql.Providers.Add(DataProvider.OleDBDataProvider);
            dialog.DataSources.Add(sql);

            var odbc = new DataSource("OdbcDsn", "ODBC data source");
            odbc.Providers.Add(DataProvider.OdbcDataProvider);
            dialog.DataSources.Add(odbc);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
