using System;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace qacServiceManager.Logger
{
    /// <summary>
    /// Helpers for writing connection details to the log.
    /// </summary>
    public static class ConnectionStringExtensions
    {
        private const string Mask = "***";

        private static readonly string[] PasswordKeys = { "password", "pwd" };

        private static readonly Regex PasswordPattern =
            new Regex(@"(?<key>(?:password|pwd)\s*=\s*)(?<value>""[^""]*""|'[^']*'|[^;]*)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Returns the connection string with its password replaced by ***, for logging. Other
        /// parts are kept; a string that does not parse is masked by pattern instead.
        /// </summary>
        public static string ClearConnectionString(this string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }

            try
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
                var keys = builder.Keys.Cast<string>()
                    .Where(k => PasswordKeys.Contains(k.Trim().ToLowerInvariant()))
                    .ToList();
                foreach (var key in keys)
                {
                    builder[key] = Mask;
                }

                return builder.ConnectionString;
            }
            catch (ArgumentException)
            {
                return PasswordPattern.Replace(connectionString, m => m.Groups["key"].Value + Mask);
            }
        }
    }
}
