/*
 * Holds the front-end and inetpub directory settings for one registry hive. It loads them through
 * a RegistryManager when constructed and writes them back when SaveKeysValueToRegistry is called.
 * Each setter stores a new value and raises PropertyChanged only when the value differs, so bound
 * views follow edits. On save, the single InetpubFullCommonPath is split into root and common
 * parts, and only those parts are written. Edits made directly to InetpubRootDir or
 * InetpubCommonDir are therefore replaced by that split. When the hive name matches SessionDB,
 * ignoring case, neither loading nor saving touches the registry, and every field stays null.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static dorveTor.My.Resources.Resources;
using static dorveTor.Utils.Utils;
using dorveTor.Interfaces;
using dorveTor.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace dorveTor.Implementations
{


    public class Path : INotifyPropertyChanged, IRegistryDataObject
    {

        /// <summary>
        /// Shared registry access. Its HiveName is captured into m_AppCode at construction, and
        /// that name decides whether reads and writes happen at all.
        /// </summary>
        private RegistryManager m_objRegistryManager;
        private string m_AppCode;
        private string m_strFEDir;
        private string m_strInetpubRootDir;
        private string m_strInetpubCommonDir;
        /// <summary>
        /// Built at load by plain concatenation of root and common, for example "D:\" +
        /// "Sites\Common\" gives "D:\Sites\Common\". On save it is the single source the other two
        /// fields are split from.
        /// </summary>
        private string m_strInetpubFullCommonPath;
        public const string FEDirProperty = "FEDir";
        public const string InetpubRootDirProperty = "InetpubRootDir";
        public const string InetpubCommonDirProperty = "InetpubCommonDir";
        public const string InetpubFullCommonPathProperty = "InetpubFullCommonPath";

        private PropertyChangedEventHandler PropertyChangedEvent;

        public string FEDir
        {
            get
            {
                return m_strFEDir;
            }

            set
            {
                // Operators.CompareString with a binary, case-sensitive comparison treats null and
                // "" as equal. Changing null to "" therefore stores nothing and raises no event,
                // while any real difference, including one of case only, is stored and announced.
                if (Operators.CompareString(m_strFEDir, value, false) != 0)
                {
                    m_strFEDir = value;
                    NotifyPropertyChanged(FEDirProperty);
                }
            }
        }

        public string InetpubRootDir
        {
            get
            {
                return m_strInetpubRootDir;
            }

            set
            {
                if (Operators.CompareString(m_strInetpubRootDir, value, false) != 0)
                {
                    m_strInetpubRootDir = value;
                    NotifyPropertyChanged(InetpubRootDirProperty);
                }
            }
        }

        public string InetpubCommonDir
        {
            get
            {
                return m_strInetpubCommonDir;
            }

            set
            {
                if (Operators.CompareString(m_strInetpubCommonDir, value, false) != 0)
                {
                    m_strInetpubCommonDir = value;
                    NotifyPropertyChanged(InetpubCommonDirProperty);
                }
            }
        }

        public string InetpubFullCommonPath
        {
            get
            {
                return m_strInetpubFullCommonPath;
            }

            set
            {
                if (Operators.CompareString(m_strInetpubFullCommonPath, value, false) != 0)
                {
                    m_strInetpubFullCommonPath = value;
                    NotifyPropertyChanged(InetpubFullCommonPathProperty);
                }
            }
        }

        /// <summary>
        /// Only the reference to the manager is kept, even though it arrives by ref. The registry
        /// is read right away, so the hive named by HiveName at this moment is the one loaded, and
        /// m_AppCode keeps that name for later saves.
        /// </summary>
        public Path(ref RegistryManager RegistryManager)
        {
            m_objRegistryManager = RegistryManager;
            m_AppCode = m_objRegistryManager.HiveName;
            ReadPropertiesValueFromRegistry();
        }

        /// <summary>
        /// Fields are assigned directly rather than through the properties, so loading raises no
        /// PropertyChanged. The full path is built only after both of its parts have been read.
        /// </summary>
        private void ReadPropertiesValueFromRegistry()
        {
            if (Operators.CompareString(m_AppCode.ToLower(), SessionDB.ToLower(), false) != 0)
            {
                m_strInetpubRootDir = Conversions.ToString(m_objRegistryManager.ReadKeyValue(My.Resources.Resources.InetpubRootDir));
                m_strFEDir = Conversions.ToString(m_objRegistryManager.ReadKeyValue(My.Resources.Resources.FEDir));
                m_strInetpubCommonDir = Conversions.ToString(m_objRegistryManager.ReadKeyValue(My.Resources.Resources.InetpubCommonDir));
                m_strInetpubFullCommonPath = m_strInetpubRootDir + m_strInetpubCommonDir;
            }
        }

        /// <summary>
        /// Writes three keys, FEDir then InetpubRootDir then InetpubCommonDir.
        /// InetpubFullCommonPath has no key of its own and survives only through its split parts.
        /// The SessionDB guard is the same one used when reading.
        /// </summary>
        public void SaveKeysValueToRegistry()
        {
            if (Operators.CompareString(m_AppCode.ToLower(), SessionDB.ToLower(), false) != 0)
            {
                // FEDir is written first.
                m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.FEDir, m_strFEDir);
                // The first three characters are taken as the root; a shorter or missing full path
                // is kept whole as the root with an empty remainder. "D:\Sites\Common" gives root
                // "D:\". Both split fields change here without raising PropertyChanged.
                string strFullCommonPath = m_strInetpubFullCommonPath ?? string.Empty;
                m_strInetpubRootDir = strFullCommonPath.Length >= 3 ? strFullCommonPath.Substring(0, 3) : strFullCommonPath;
                m_strInetpubCommonDir = strFullCommonPath.Length >= 3 ? strFullCommonPath.Substring(3, checked(strFullCommonPath.Length - 3)) : string.Empty;
                // A non-empty common part gets a trailing separator, so "Sites\Common" becomes
                // "Sites\Common\". Concatenating root and common on the next load then yields a
                // path that ends in a separator, and an empty remainder stays empty.
                if (m_strInetpubCommonDir.Length > 0 && m_strInetpubCommonDir.Last() != System.IO.Path.DirectorySeparatorChar)
                    m_strInetpubCommonDir += Conversions.ToString(System.IO.Path.DirectorySeparatorChar);

                m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.InetpubRootDir, m_strInetpubRootDir);

                m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.InetpubCommonDir, m_strInetpubCommonDir);
            }
        }


        /// <summary>
        /// The delegate is copied to a local before the null check. A handler removed on another
        /// thread between the check and the call then cannot cause a call through a null field.
        /// </summary>
        private void NotifyPropertyChanged(string FieldName)
        {
            var ProperyChangedEvent = PropertyChangedEvent;
            if (ProperyChangedEvent != null)
            {
                ProperyChangedEvent(this, new PropertyChangedEventArgs(FieldName));
            }
        }

        /// <summary>
        /// Lock-free accessors: each pass combines or removes the handler on a snapshot and
        /// publishes it only if the field still holds that snapshot. If another thread changed the
        /// field first, the loop retries with the value that thread stored.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler propertyChangedEventHandler = PropertyChangedEvent;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, value2, propertyChangedEventHandler2);
                }
                while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
            }
            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = PropertyChangedEvent;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
                    propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref PropertyChangedEvent, value2, propertyChangedEventHandler2);
                }
                while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }
    }

}
