// Stand-in for Microsoft.Data.ConnectionUI.DataProvider (Data Connection Dialog library): the four
// standard providers, each able to make a connection string builder and a connection.
using System;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace Microsoft.Data.ConnectionUI
{
    public class DataProvider
    {
        private readonly Func<DbConnectionStringBuilder> _createBuilder;

        public DataProvider(string name, string displayName, string invariantName, Func<DbConnectionStringBuilder> createBuilder)
        {
            Name = name;
            DisplayName = displayName;
            InvariantName = invariantName;
            _createBuilder = createBuilder;
        }

        public string Name { get; }

        public string DisplayName { get; }

        /// <summary>ADO.NET provider invariant name, used to open a test connection.</summary>
        public string InvariantName { get; }

        public static DataProvider SqlDataProvider { get; } =
            new DataProvider("System.Data.SqlClient", "SqlClient", "System.Data.SqlClient", () => new SqlConnectionStringBuilder());

        public static DataProvider OracleDataProvider { get; } =
            new DataProvider("System.Data.OracleClient", "OracleClient", "System.Data.OracleClient", () => new DbConnectionStringBuilder());

        public static DataProvider OleDBDataProvider { get; } =
            new DataProvider("System.Data.OleDb", "OLE DB", "System.Data.OleDb", () => new OleDbConnectionStringBuilder());

        public static DataProvider OdbcDataProvider { get; } =
            new DataProvider("System.Data.Odbc", "ODBC", "System.Data.Odbc", () => new OdbcConnectionStringBuilder());

        /// <summary>
        /// The provider's own builder, so the property grid shows its keywords. A runtime that
        /// lacks that builder (OLE DB on some platforms) gets the general builder instead.
        /// </summary>
        public DbConnectionStringBuilder CreateConnectionStringBuilder()
        {
            try
            {
                return _createBuilder();
            }
            catch (NotImplementedException)
            {
                return new DbConnectionStringBuilder();
            }
            catch (PlatformNotSupportedException)
            {
                return new DbConnectionStringBuilder();
            }
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
