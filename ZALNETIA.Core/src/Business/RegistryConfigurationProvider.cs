/*
 * Reads and writes string settings under SOFTWARE\{CompanyName} in the 32-bit view of either the
 * LocalMachine or the CurrentUser hive. Each app code's values are cached in memory the first time
 * that app code is read. A lookup falls back to the default app code's section when the requested
 * one lacks the key. Three connection-string keys get their pwd part decrypted with a fixed
 * password. Writes go to the registry and then to the cache under one process-wide lock, and app
 * codes and keys compare case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    public class RegistryConfigurationProvider : IConfigProvider
    {
        private static readonly IEqualityComparer<string> Comparer = StringComparer.InvariantCultureIgnoreCase;
        private const string DefaultCompanyName = "Pragmatic Software";
        private const string DefaultAppCode = "Server Information";
        private const string ConnectionStringMasterPassword = "<master-password>";
        /// <summary>
        /// Maps each app code to its values. Both levels use the case-insensitive comparer, so
        /// "Sales" and "SALES" share one entry.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, string>> _appCodeLevels = new Dictionary<string, IDictionary<string, string>>(Comparer);
        // Mono's registry is not safe across threads, and each container has its own provider: one lock for the process.
        private static readonly object RegistryLock = new object();

        private string RootKeyPath => $@"SOFTWARE\{CompanyName}";

        public RegistryConfigurationProvider() : this(DefaultCompanyName)
        { }

        public RegistryConfigurationProvider(string companyName)
            : this(companyName, false)
        { }

        public RegistryConfigurationProvider(string companyName, bool useCurrentUserHive)
        {
            UseCurrentUserHive = useCurrentUserHive;
            CompanyName = companyName;
        }

        public bool UseCurrentUserHive { get; private set; }

        public string CompanyName { get; private set; }

        /// <summary>
        /// The default section loads lazily through the same path as any other app code.
        /// </summary>
        private IDictionary<string, string> DefaultAppConfig => GetOrCreateAppCodeLevel(DefaultAppCode);

        private IDictionary<string, string> GetOrCreateAppCodeLevel(string appCode)
        {
            lock (RegistryLock)
            {
                // Each app code loads only once. Later calls return the cached dictionary, so
                // registry changes made elsewhere afterwards are not seen.
                if (!_appCodeLevels.ContainsKey(appCode))
                {
                    // The empty dictionary is stored before reading, so a missing root or subkey
                    // still caches an empty section that is never read again.
                    _appCodeLevels[appCode] = new Dictionary<string, string>(Comparer);
                    // Registry32 selects the 32-bit view. OpenSubKey returns null when the root
                    // path does not exist.
                    using (RegistryKey key = RegistryKey.OpenBaseKey(this.UseCurrentUserHive ? RegistryHive.CurrentUser : RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(this.RootKeyPath))
                    {
                        if (key != null)
                        {
                            using (RegistryKey appCodeKey = key.OpenSubKey(appCode))
                            {
                                var acl = _appCodeLevels[appCode];
                                if (appCodeKey != null)
                                {
                                    foreach (string valuename in appCodeKey.GetValueNames())
                                    {
                                        object val = appCodeKey.GetValue(valuename);
                                        // Every value kind is stored through ToString, so a DWORD
                                        // of 5 becomes "5".
                                        acl[valuename] = val.ToString();
                                    }
                                }
                            }
                        }
                    }
                }
                return _appCodeLevels[appCode];
            }
        }

        private void SetValueToRegistry(string appCode, string valueName, string value)
        {
            using (RegistryKey key = RegistryKey.OpenBaseKey(this.UseCurrentUserHive ? RegistryHive.CurrentUser : RegistryHive.LocalMachine, RegistryView.Registry32))
            {
                if (key != null)
                {
                    // CreateSubKey opens the key or creates any missing keys along the path.
                    RegistryKey appConfig = key.CreateSubKey(Path.Combine(this.RootKeyPath, appCode));
                    if (appConfig != null)
                    {
                        // Always stored as a string value, whatever the caller meant.
                        appConfig.SetValue(valueName, value, RegistryValueKind.String);
                    }
                }
            }
        }

        private void SetValueToCache(string appCode, string valueName, string value)
        {
            // Loading the section first keeps the cache from holding only the new value. Taking
            // RegistryLock again here is allowed because Monitor locks are reentrant.
            IDictionary<string, string> appCodeLevel = GetOrCreateAppCodeLevel(appCode);
            appCodeLevel[valueName] = value;
        }

        /// <summary>
        /// Rebuilds every section from all subkeys of the root, replacing any cached entries, and
        /// throws when the root key is absent.
        /// </summary>
        private void InitializeCache()
        {
            using (RegistryKey root = this.UseCurrentUserHive ? Registry.CurrentUser.OpenSubKey(this.RootKeyPath) : Registry.LocalMachine.OpenSubKey(this.RootKeyPath))
            {
                if (root == null)
                {
                    throw new NullReferenceException("The root key was not found.");
                }
                foreach (string appCode in root.GetSubKeyNames())
                {
                    using (RegistryKey appKey = root.OpenSubKey(appCode))
                    {
                        var existingDict = new Dictionary<string, string>(Comparer);
                        _appCodeLevels[appCode] = existingDict;
                        // A subkey that cannot be opened is still recorded as an empty section.
                        if (appKey == null)
                        {
                            continue;
                        }
                        foreach (string valueName in appKey.GetValueNames())
                        {
                            var val = appKey.GetValue(valueName);
                            existingDict[valueName] = val.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The count of app codes loaded
        /// </summary>
        public int AppCodesCount => this._appCodeLevels.Count;

        /// <summary>
        /// Config value retrieval
        /// </summary>
        /// <param name="appCode">The app code for the app that you want to retrieve the setting for.</param>
        /// <param name="key">The key for the required setting.</param>
        /// <returns>The setting for the provided key</returns>
        public string GetValue(string appCode, string key)
        {
            // Throws ApplicationException when neither the requested section nor the default
            // section has the key.
            if (TryGetValue(appCode, key, out var retVal))
            {
                return retVal;
            }
            throw new ApplicationException($"No value with the key '{key}' was found.");
        }

        private bool IsEncryptedConnectionStringKey(string key)
        {
            // Key names are matched ordinally, ignoring case.
            return new[] {"WebServer-SQL Server Connection String", "WebServer-SQL Server Connection String DataWriter", "WebServer-SQL Server Connection String SysReader"}.Contains(key, StringComparer.OrdinalIgnoreCase);
        }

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

            // The requested section is checked first, then the default section. If "Sales" lacks
            // the key but the default section has it, the default's value is returned.
            if (this.GetOrCreateAppCodeLevel(appCode).TryGetValue(key, out value) || this.DefaultAppConfig.TryGetValue(key, out value))
            {
                if (IsEncryptedConnectionStringKey(key))
                {
                    try
                    {
                        var conn = new DbConnectionStringBuilder();
                        conn.ConnectionString = value;
                        // DbConnectionStringBuilder matches keys case-insensitively, so "PWD="
                        // also matches; "Password=" does not.
                        if (conn.ContainsKey("pwd"))
                        {
                            var cryptoObject = new LorbevelCryptoObject();
                            // Decrypt returns its input when decryption fails, so a pwd stored in
                            // plain text stays as it is. Rebuilding ConnectionString re-serializes
                            // every pair.
                            conn["pwd"] = cryptoObject.Decrypt("AES", conn["pwd"].ToString(), ConnectionStringMasterPassword);
                            value = conn.ConnectionString;
                        }
                    }
                    catch
                    {
                        // do nothing.
                    }
                }
                // Returns true even when parsing or decryption failed, with value left as read.
                return true;
            }
            return false;
        }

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
            // Null, empty or whitespace values are rejected with ArgumentNullException, so such
            // values can never be stored.
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentNullException(nameof(value));
            }

            // The registry write comes first, so if it throws the cache is left unchanged and
            // still matches the registry.
            lock (RegistryLock)
            {
                this.SetValueToRegistry(appCode, key, value);
                this.SetValueToCache(appCode, key, value);
            }
        }
    }
}
