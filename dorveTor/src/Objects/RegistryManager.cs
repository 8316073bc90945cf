/*
 * Manages one application's settings in the 32-bit view of HKEY_LOCAL_MACHINE through four keys
 * opened once by the constructor: a main key, a Server Information key, a Session DB key and an
 * ODBC driver key. The main key works as an override layer over Server Information. ReadKeyValue
 * falls back to Server Information when the main key lacks a value. EditKeyValue keeps a main-key
 * copy only while it differs from the Server Information value. Each edit method skips a null
 * value and writes only when the stored value's string form differs, and every other member
 * depends on the keys the constructor opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Principal;
using Microsoft.Win32;
using System.IO;
using System.Security.AccessControl;
using dorveTor.My.Resources;

namespace dorveTor.Objects
{
    public class RegistryManager
    {
        /// <summary>
        /// Main key at the path passed to the constructor; the target of EditKeyValue,
        /// ReadKeyValue, DeleteKey and the sub-key methods.
        /// </summary>
        private RegistryKey m_objRegKey;
        /// <summary>
        /// Shared Server Information key under the settings hive root; the fallback read by
        /// ReadKeyValue.
        /// </summary>
        private RegistryKey m_objRegKeyServerInformation;
        private RegistryKey m_objRegKeySessionDB;
        private RegistryKey m_objRegKeyODBCDriverRegistryHive;
        /// <summary>
        /// Access rules given to every key this class creates, built once in the constructor.
        /// </summary>
        private RegistrySecurity m_objRegistrySecurity;
        /// <summary>
        /// Compared case-insensitively in EditKeyValue to decide whether values go straight to the
        /// main key.
        /// </summary>
        private string m_strHiveName;
        private SettingsManager m_objSettingsManager;

        /// <summary>
        /// Uses the settings hive root itself as the main key, so Server Information and Session DB
        /// are then sub-keys of it.
        /// </summary>
        public RegistryManager(string HiveName, SettingsManager SettingsManager) : this(HiveName, SettingsManager, SettingsManager.GetJalvaToRegistryHive())
        {
        }

        public RegistryManager(string HiveName, SettingsManager SettingsManager, string RegistryPath)
        {
            m_strHiveName = HiveName;
            m_objSettingsManager = SettingsManager;

            // Allow Administrators to write in registry.
            m_objRegistrySecurity = new RegistrySecurity();

            // Well-known SIDs are translated to account names so the rules match the local,
            // possibly localized, group names.
            SecurityIdentifier objIdentifierAdministrators = new SecurityIdentifier(WellKnownSidType.BuiltinAdministratorsSid, null);
            string strAdministratorName = objIdentifierAdministrators.Translate(typeof(NTAccount)).Value;

            m_objRegistrySecurity.AddAccessRule(new RegistryAccessRule(strAdministratorName, RegistryRights.FullControl, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));

            SecurityIdentifier objIdentifierUsers = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            string strUsersName = objIdentifierUsers.Translate(typeof(NTAccount)).Value;

            // ExecuteKey is the same right set as ReadKey, so Users may read the keys but not
            // change them.
            m_objRegistrySecurity.AddAccessRule(new RegistryAccessRule(strUsersName, RegistryRights.ExecuteKey, InheritanceFlags.None, PropagationFlags.None, AccessControlType.Allow));

            // Must run last, because the keys are created with the access rules built above.
            GetRegistryKeys32(RegistryPath);
        }

        public string HiveName
        {
            get
            {
                return m_strHiveName;
            }
        }

        private void GetRegistryKeys32(string RegistryPath)
        {
            RegistryKey objRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            // CreateSubKey opens the key if it exists and creates it otherwise; the access rules
            // apply only to a newly created key.
            m_objRegKey = objRegKey.CreateSubKey(RegistryPath, RegistryKeyPermissionCheck.ReadWriteSubTree, m_objRegistrySecurity);
            m_objRegKeyServerInformation = objRegKey.CreateSubKey(m_objSettingsManager.GetJalvaToRegistryHive() + Path.DirectorySeparatorChar + Resources.ServerInformation, RegistryKeyPermissionCheck.ReadWriteSubTree, m_objRegistrySecurity);
            // Session DB is not in the same registry than other registry keys
            m_objRegKeySessionDB = objRegKey.CreateSubKey(m_objSettingsManager.GetJalvaToRegistryHive() + Path.DirectorySeparatorChar + Resources.SessionDB, RegistryKeyPermissionCheck.ReadWriteSubTree, m_objRegistrySecurity);
            m_objRegKeyODBCDriverRegistryHive = objRegKey.CreateSubKey(m_objSettingsManager.GetODBCDriverRegistryHive(), RegistryKeyPermissionCheck.ReadWriteSubTree, m_objRegistrySecurity);
        }        
        
        /// <summary>
        /// Null values are ignored. Connection-string keys, and any key when this manager's hive is
        /// Session DB or Server Information, go straight to the main key. Other keys are balanced
        /// against Server Information. Example: if Server Information holds Timeout=30, passing
        /// "60" stores 60 in the main key. A later call with "30" deletes that copy, so
        /// ReadKeyValue returns 30 again.
        /// </summary>
        public void EditKeyValue(string Key, string Value)
        {
            
            if ((Value != null))
            {
                object objOldValue = m_objRegKey.GetValue(Key, null); // No retrieve default value. Case sensitive key.
                
                // Connection string keys are always stored in the current hive.
                if (Key.ToLower() == Resources.WebServerSQLServerConnectionString.ToLower() | Key.ToLower() == Resources.WebServerSQLServerConnectionStringDataWriter.ToLower() | Key.ToLower() == Resources.WebServerSQLServerConnectionStringSysReader.ToLower() | Key.ToLower() == Resources.psBatchJobsPSCHostedEnterpriseSeperateDB.ToLower())
                {
                    SetKeyValue(Key, Value, objOldValue);
                }
                // RegistryKey is LORBEVEL_Sessions or Server Information.
                else if (m_strHiveName.ToLower() == Resources.SessionDB.ToLower() | m_strHiveName.ToLower() == Resources.ServerInformation.ToLower())
                {
                    SetKeyValue(Key, Value, objOldValue);
                }
                else
                {
                    object objServerInformationOldValue = m_objRegKeyServerInformation.GetValue(Key, null); // No retrieve default value.
                    // A key new to Server Information is moved there as the shared value, and any
                    // main-key copy is dropped.
                    if (objServerInformationOldValue == null)
                    {
                        m_objRegKeyServerInformation.SetValue(Key, Value);
                        if (objOldValue != null)
                        {
                            // Remove value from DEFAULT section.
                            m_objRegKey.DeleteValue(Key);
                        }
                    }
                    else if (objServerInformationOldValue.ToString() != Value)
                    {
                        // Value differs from Server Information Hive value.
                        m_objRegKey.SetValue(Key, Value);
                    }
                    // Value at Server Information Hive is equal.
                    else if (objOldValue != null)
                    {
                        // An equal override is removed so that reads fall through to the shared
                        // value.
                        m_objRegKey.DeleteValue(Key);
                    }
                }
            }
        }

        /// <summary>
        /// Compares by ToString. A DWORD 1 against "1" counts as equal, so nothing is written and
        /// the value keeps its DWORD type. Any write stores a string.
        /// </summary>
        private void SetKeyValue(string Key, string NewValue, object OldValue)
        {
            if (OldValue == null)
            {
                m_objRegKey.SetValue(Key, NewValue); // Is value not found set value.
            }
            else if (OldValue.ToString() != NewValue)
            {
                m_objRegKey.SetValue(Key, NewValue);
            }
        }

        public void EditODBCDriverRegistryHiveKeyValue(string Key, string Value)
        {


            // Does nothing when the value is null or when the ODBC driver key was not obtained.
            if (Value != null & m_objRegKeyODBCDriverRegistryHive != null)
            {
                object objOldValue = m_objRegKeyODBCDriverRegistryHive.GetValue(Key, null);
                if (objOldValue == null)
                {
                    m_objRegKeyODBCDriverRegistryHive.SetValue(Key, Value);
                }
                else if (objOldValue.ToString() != Value)
                {
                    m_objRegKeyODBCDriverRegistryHive.SetValue(Key, Value);
                }
            }
        }

        /// <summary>
        /// Session DB values are written directly, with no Server Information fallback logic.
        /// </summary>
        public void EditSessionDBKeyValue(string Key, string Value)
        {
            EditSessionDBKeyValue32(Key, Value);
        }

        private void EditSessionDBKeyValue32(string Key, string Value)
        {
            
            if (Value != null)
            {
                object objOldValue = m_objRegKeySessionDB.GetValue(Key, null);
                if (objOldValue == null)
                {
                    m_objRegKeySessionDB.SetValue(Key, Value);
                }
                else if (objOldValue.ToString() != Value)
                {
                    m_objRegKeySessionDB.SetValue(Key, Value);
                }
            }
        }

        public void EditServerInformationKeyValue(string Key, string Value)
        {
            EditServerInformationKeyValue32(Key, Value);
        }

        private void EditServerInformationKeyValue32(string Key, string Value)
        {

            if (Value != null)
            {
                object objOldValue = m_objRegKeyServerInformation.GetValue(Key, null);
                if (objOldValue == null)
                {
                    m_objRegKeyServerInformation.SetValue(Key, Value);
                }
                else if (objOldValue.ToString() != Value)
                {
                    m_objRegKeyServerInformation.SetValue(Key, Value);
                }
            }
        }

        /// <summary>
        /// Stores TrueString or FalseString through EditKeyValue; Utils.SetBooleanPropertyValue
        /// reads them back with the same "Y" default.
        /// </summary>
        public void EditKeyValueBoolean(string Key, bool Value, string TrueString = "Y", string FalseString = "N")
        {
            if (Value == true)
            {
                EditKeyValue(Key, TrueString);
            }
            else
            {
                EditKeyValue(Key, FalseString);
            }
        }

        public void EditServerInformationKeyValueBoolean(string Key, bool Value, string TrueString = "Y", string FalseString = "N")
        {
            if (Value == true)
            {
                EditServerInformationKeyValue(Key, TrueString);
            }
            else
            {
                EditServerInformationKeyValue(Key, FalseString);
            }
        }

        public void EditSessionDBKeyValueBoolean(string Key, bool Value, string TrueString = "Y", string FalseString = "N")
        {
            if (Value == true)
            {
                EditSessionDBKeyValue(Key, TrueString);
            }
            else
            {
                EditSessionDBKeyValue(Key, FalseString);
            }
        }

        /// <summary>
        /// Returns the main-key value, else the Server Information value, else null.
        /// </summary>
        public object ReadKeyValue(string Key)
        {
            object objValue = m_objRegKey.GetValue(Key, null); // No retrieve default value. Case sensitive for Key.
            if (objValue == null)
            {
                return m_objRegKeyServerInformation.GetValue(Key, null);// No retrieve default value. Case sensitive for Key.
            }

            return objValue;
        }

        public object ReadSessionDBKeyValue(string Key)
        {
            return m_objRegKeySessionDB.GetValue(Key, null); // No retrieve default value. Case sensitive for Key.
        }

        public object ReadServerInformationKeyValue(string Key)
        {
            return m_objRegKeyServerInformation.GetValue(Key, null); // No retrieve default value. Case sensitive for Key.
        }
        
        /// <summary>
        /// Removes a value, not a sub-key. DeleteValue without the throw flag raises
        /// ArgumentException if the value does not exist.
        /// </summary>
        public void DeleteKey(string Key)
        {
            m_objRegKey.DeleteValue(Key);
        }

        public List<string> ReadSubKeyNames()
        {
            return m_objRegKey.GetSubKeyNames().ToList();
        }

        public List<string> ReadValueNames()
        {
            return m_objRegKey.GetValueNames().ToList();   
        }

        /// <summary>
        /// The path is relative to the main key and gets the same access rules if created. The
        /// caller receives the open key.
        /// </summary>
        public RegistryKey CreateSubKey(string RegistryPath)
        {
            return m_objRegKey.CreateSubKey(RegistryPath, RegistryKeyPermissionCheck.ReadWriteSubTree, m_objRegistrySecurity);
        }

        public void CopyKeyValueFromServerInformationHive(string Key)
        {
            // GetValue returns null for a missing name, and SetValue rejects null, so the key must
            // exist in Server Information.
            m_objRegKey.SetValue(Key, m_objRegKeyServerInformation.GetValue(Key));
        }

        /// <summary>
        /// Registers the "agSPEnt" data source name with the "SQL Server" driver in the 32-bit ODBC
        /// list. Any exception is caught and not reported to the caller.
        /// </summary>
        public void AddODBCDriverName()
        {
            try
            {
                RegistryKey objRegKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                RegistryKey objDataSources = objRegKey.CreateSubKey(@"SOFTWARE\ODBC\ODBC.INI\ODBC Data Sources");
                objDataSources.SetValue("agSPEnt", "SQL Server");
            }
            catch (Exception ex)
            {
            }
        }
    }
    
}
