using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// The file alternative of RegistryConfigurationProvider, for machines without the registry
    /// settings. The file is a plain INI text: one [section] per app code (the registry subkey),
    /// holding "name=value" lines (the registry values); the [Server Information] section is the
    /// fallback for every app code, as in the registry. An optional "CompanyName=..." line before
    /// the first section names the company; lines starting with ';' or '#' are comments.
    /// <example>
    /// [Server Information]
    /// WebServer-SQL Server Connection String=Server=localhost;Database=qa;User Id=reader;pwd=...
    /// [DEMO]
    /// ActiveStorage=Files
    /// </example>
    /// </summary>
    public class FileConfigurationProvider : IConfigProvider
    {
        private static readonly IEqualityComparer<string> Comparer = StringComparer.InvariantCultureIgnoreCase;
        private const string DefaultCompanyName = "Pragmatic Software";
        private const string DefaultAppCode = "Server Information";
        private const string DefaultFileName = "Configuration.ini";
        private const string CompanyNameKey = "CompanyName";
        private const string ConnectionStringMasterPassword = "<master-password>";

        private readonly object _sync = new object();
        private readonly IDictionary<string, IDictionary<string, string>> _appCodeLevels = new Dictionary<string, IDictionary<string, string>>(Comparer);

        /// <summary>
        /// Reads Configuration.ini in the application folder.
        /// </summary>
        public FileConfigurationProvider() : this(null)
        { }

        /// <summary>
        /// A blank path means Configuration.ini in the application folder; a relative path is taken
        /// from the application folder. A missing file reads as empty and is created by SetValue.
        /// </summary>
        public FileConfigurationProvider(string pathToConfigurationFile)
        {
            if (string.IsNullOrWhiteSpace(pathToConfigurationFile))
            {
                pathToConfigurationFile = DefaultFileName;
            }
            PathToConfigurationFile = Path.IsPathRooted(pathToConfigurationFile)
                ? pathToConfigurationFile
                : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pathToConfigurationFile);
            CompanyName = DefaultCompanyName;
            Load();
        }

        public string PathToConfigurationFile { get; private set; }

        public string CompanyName { get; private set; }

        /// <summary>
        /// The count of app codes (sections) in the file
        /// </summary>
        public int AppCodesCount
        {
            get
            {
                lock (_sync)
                {
                    return this._appCodeLevels.Count;
                }
            }
        }

        private void Load()
        {
            if (!File.Exists(PathToConfigurationFile))
            {
                return;
            }

            IDictionary<string, string> current = null;
            foreach (var rawLine in File.ReadAllLines(PathToConfigurationFile, Encoding.UTF8))
            {
                var line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith(";") || line.StartsWith("#"))
                {
                    continue;
                }

                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    current = GetOrCreateAppCodeLevel(line.Substring(1, line.Length - 2).Trim());
                    continue;
                }

                // Only the first '=' separates the name, so values such as connection strings keep theirs.
                int separator = line.IndexOf('=');
                if (separator <= 0)
                {
                    continue;
                }
                var name = line.Substring(0, separator).Trim();
                var value = line.Substring(separator + 1).Trim();

                if (current == null)
                {
                    if (Comparer.Equals(name, CompanyNameKey) && value.Length > 0)
                    {
                        CompanyName = value;
                    }
                    continue;
                }
                current[name] = value;
            }
        }

        private void Save()
        {
            var builder = new StringBuilder();
            if (!string.Equals(CompanyName, DefaultCompanyName, StringComparison.Ordinal))
            {
                builder.Append(CompanyNameKey).Append('=').AppendLine(CompanyName);
            }
            foreach (var appCode in _appCodeLevels)
            {
                builder.Append('[').Append(appCode.Key).AppendLine("]");
                foreach (var pair in appCode.Value)
                {
                    builder.Append(pair.Key).Append('=').AppendLine(pair.Value);
                }
            }

            var directory = Path.GetDirectoryName(PathToConfigurationFile);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }
            File.WriteAllText(PathToConfigurationFile, builder.ToString(), new UTF8Encoding(false));
        }

        private IDictionary<string, string> GetOrCreateAppCodeLevel(string appCode)
        {
            if (!_appCodeLevels.TryGetValue(appCode, out var level))
            {
                level = new Dictionary<string, string>(Comparer);
                _appCodeLevels[appCode] = level;
            }
            return level;
        }

        /// <summary>
        /// Config value retrieval
        /// </summary>
        /// <param name="appCode">The app code for the app that you want to retrieve the setting for.</param>
        /// <param name="key">The key for the required setting.</param>
        /// <returns>The setting for the provided key</returns>
        public string GetValue(string appCode, string key)
        {
            if (TryGetValue(appCode, key, out var retVal))
            {
                return retVal;
            }
            throw new ApplicationException($"No value with the key '{key}' was found.");
        }

        private bool IsEncryptedConnectionStringKey(string key)
        {
            return new[] {"WebServer-SQL Server Connection String", "WebServer-SQL Server Connection String DataWriter", "WebServer-SQL Server Connection String SysReader"}.Contains(key, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Looks in the app code's section, then in [Server Information]. As with the registry,
        /// the pwd of the three connection strings is decrypted when it is stored encrypted.
        /// </summary>
        public bool TryGetValue(string appCode, string key, out string value)
        {
            if (string.IsNullOrWhiteSpace(appCode))
            {
                throw new ArgumentException(nameof(appCode));
            }
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(nameof(key));
            }

            bool found;
            lock (_sync)
            {
                found = LookUp(appCode, key, out value);
            }

            if (found && IsEncryptedConnectionStringKey(key))
            {
                try
                {
                    var conn = new DbConnectionStringBuilder();
                    conn.ConnectionString = value;
                    if (conn.ContainsKey("pwd"))
                    {
                        var cryptoObject = new LorbevelCryptoObject();
                        conn["pwd"] = cryptoObject.Decrypt("AES", conn["pwd"].ToString(), ConnectionStringMasterPassword);
                        value = conn.ConnectionString;
                    }
                }
                catch
                {
                    // A pwd stored as plain text stays as it is.
                }
            }
            return found;
        }

        private bool LookUp(string appCode, string key, out string value)
        {
            if (_appCodeLevels.TryGetValue(appCode, out var level) && level.TryGetValue(key, out value))
            {
                return true;
            }
            if (_appCodeLevels.TryGetValue(DefaultAppCode, out var defaults) && defaults.TryGetValue(key, out value))
            {
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Stores the value in the app code's section and writes the whole file back.
        /// </summary>
        public void SetValue(string appCode, string key, string value)
        {
            if (string.IsNullOrWhiteSpace(appCode))
            {
                throw new ArgumentException(nameof(appCode));
            }
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException(nameof(key));
            }
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            lock (_sync)
            {
                // Values are kept on one line.
                GetOrCreateAppCodeLevel(appCode)[key.Trim()] = value.Replace("\r", " ").Replace("\n", " ");
                Save();
            }
        }
    }
}
