/*
 * Holds the mail server settings for one registry hive: address, credentials, default sender,
 * recipient restriction, timeout and two on/off flags. The values are loaded through a
 * RegistryManager when the object is constructed and written back when SaveKeysValueToRegistry is
 * called. The two flags exist as bools in memory but are exchanged with the registry as "Y"/"N"
 * text. Every setter raises PropertyChanged only when the value actually changes. A hive whose
 * name equals SessionDB, ignoring case, is neither read nor written, so all strings stay null and
 * both flags stay false.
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

namespace dorveTor.Implementations
{

    public class SMTP : INotifyPropertyChanged, IRegistryDataObject
    {
        /// <summary>
        /// Shared registry access. Its HiveName, copied to m_AppCode, is compared with SessionDB
        /// before every read or write.
        /// </summary>
        private RegistryManager m_objRegistryManager;
        private string m_AppCode;
        private string m_strMailServerAddress;
        private string m_strMailServerPassword;
        private string m_strMailServerSendEmailFromDefault;
        /// <summary>
        /// This flag and m_blnMailServerSendEmails are the only non-string settings. They are
        /// written through the Boolean edit call with "Y" for true and "N" for false.
        /// </summary>
        private bool m_blnMailServerSendEmailFromDefaultAlways;
        private bool m_blnMailServerSendEmails;
        private string m_strMailServerSendEmailToOnly;
        /// <summary>
        /// The timeout is kept as text and passed between registry and property unparsed, so
        /// nothing here checks that it is a number or within any range.
        /// </summary>
        private string m_strMailServerTimeOut;
        private string m_strMailServerUserName;

        public const string MailServerAddressProperty = "MailServerAddress";
        public const string MailServerPasswordProperty = "MailServerPassword";
        public const string MailServerSendEmailFromDefaultProperty = "MailServerSendEmailFromDefault";
        public const string MailServerSendEmailFromDefaultAlwaysProperty = "MailServerSendEmailFromDefaultAlways";
        public const string MailServerSendEmailsProperty = "MailServerSendEmails";
        public const string MailServerSendEmailToOnlyProperty = "MailServerSendEmailToOnly";
        public const string MailServerTimeOutProperty = "MailServerTimeOut";
        public const string MailServerUserNameProperty = "MailServerUserName";

        /// <summary>
        /// Backing delegate for PropertyChanged. It is only replaced through the compare-and-swap
        /// accessors and only read through NotifyPropertyChanged.
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;

        public string MailServerAddress
        {
            get
            {
                return m_strMailServerAddress;
            }

            set
            {
                // CompareString in binary mode treats null and "" as equal, so assigning "" over a
                // never-loaded null value neither stores nor notifies. Differences of case do
                // count as changes.
                if (Operators.CompareString(m_strMailServerAddress, value, false) != 0)
                {
                    m_strMailServerAddress = value;
                    NotifyPropertyChanged(MailServerAddressProperty);
                }
            }
        }

        public string MailServerPassword
        {
            get
            {
                return m_strMailServerPassword;
            }

            set
            {
                if (Operators.CompareString(m_strMailServerPassword, value, false) != 0)
                {
                    m_strMailServerPassword = value;
                    NotifyPropertyChanged(MailServerPasswordProperty);
                }
            }
        }

        public string MailServerSendEmailFromDefault
        {
            get
            {
                return m_strMailServerSendEmailFromDefault;
            }

            set
            {
                if (Operators.CompareString(m_strMailServerSendEmailFromDefault, value, false) != 0)
                {
                    m_strMailServerSendEmailFromDefault = value;
                    NotifyPropertyChanged(MailServerSendEmailFromDefaultProperty);
                }
            }
        }

        public bool MailServerSendEmailFromDefaultAlways
        {
            get
            {
                return m_blnMailServerSendEmailFromDefaultAlways;
            }

            set
            {
                // Boolean setters compare directly and notify only on a real flip, so assigning
                // the current value raises no event.
                if (m_blnMailServerSendEmailFromDefaultAlways != value)
                {
                    m_blnMailServerSendEmailFromDefaultAlways = value;
                    NotifyPropertyChanged(MailServerSendEmailFromDefaultAlwaysProperty);
                }
            }
        }

        public bool MailServerSendEmails
        {
            get
            {
                return m_blnMailServerSendEmails;
            }

            set
            {
                if (m_blnMailServerSendEmails != value)
                {
                    m_blnMailServerSendEmails = value;
                    NotifyPropertyChanged(MailServerSendEmailsProperty);
                }
            }
        }

        public string MailServerSendEmailToOnly
        {
            get
            {
                return m_strMailServerSendEmailToOnly;
            }

            set
            {
                if (Operators.CompareString(m_strMailServerSendEmailToOnly, value, false) != 0)
                {
                    m_strMailServerSendEmailToOnly = value;
                    NotifyPropertyChanged(MailServerSendEmailToOnlyProperty);
                }
            }
        }

        public string MailServerTimeOut
        {
            get
            {
                return m_strMailServerTimeOut;
            }

            set
            {
                if (Operators.CompareString(m_strMailServerTimeOut, value, false) != 0)
                {
                    m_strMailServerTimeOut = value;
                    NotifyPropertyChanged(MailServerTimeOutProperty);
                }
            }
        }

        public string MailServerUserName
        {
            get
            {
                return m_strMailServerUserName;
            }

            set
            {
                if (Operators.CompareString(m_strMailServerUserName, value, false) != 0)
                {
                    m_strMailServerUserName = value;
                    NotifyPropertyChanged(MailServerUserNameProperty);
                }
            }
        }

        /// <summary>
        /// Only the reference to the manager is kept, despite the ref parameter. The hive it names
        /// at this moment is loaded immediately and remembered for later saves.
        /// </summary>
        public SMTP(ref RegistryManager RegistryManager)
        {
            m_objRegistryManager = RegistryManager;
            m_AppCode = m_objRegistryManager.HiveName;
            ReadPropertiesValueFromRegistry();
        }

        // Use registry object to set keys' value.
        // Parameters: None
        // Returns: None
        public void SaveKeysValueToRegistry()
        {
            // Strings are written exactly as held, with no trimming or checks here. The hive name
            // is lowered before comparison, so a name differing from SessionDB only in case is
            // still skipped.
            if (Operators.CompareString(m_AppCode.ToLower(), SessionDB.ToLower(), false) != 0)
            {
                m_objRegistryManager.EditServerInformationKeyValue(SMTPMailServerAddress, m_strMailServerAddress);
                m_objRegistryManager.EditServerInformationKeyValue(SMTPMailServerPassword, m_strMailServerPassword);
                m_objRegistryManager.EditServerInformationKeyValue(SMTPMailServerSendEmailFromDefault, m_strMailServerSendEmailFromDefault);
                // The Boolean edit receives the flag together with the texts for true and false,
                // so the registry sees "Y" or "N" rather than a .NET bool.
                m_objRegistryManager.EditServerInformationKeyValueBoolean(SMTPMailServerSendEmailFromDefaultAlways, m_blnMailServerSendEmailFromDefaultAlways, "Y", "N");
                m_objRegistryManager.EditServerInformationKeyValueBoolean(SMTPMailServerSendEmails, m_blnMailServerSendEmails, "Y", "N");
                m_objRegistryManager.EditServerInformationKeyValue(SMTPMailServerSendEmailToOnly, m_strMailServerSendEmailToOnly);
                m_objRegistryManager.EditServerInformationKeyValue(SMTPMailServerTimeOut, m_strMailServerTimeOut);
                m_objRegistryManager.EditServerInformationKeyValue(SMTPMailServerUserName, m_strMailServerUserName);
            }
        }

        private void ReadPropertiesValueFromRegistry()
        {
            // The same SessionDB guard as in saving. A skipped hive leaves every string null and
            // both flags false, which is the state the property setters then compare against.
            if (Operators.CompareString(m_AppCode.ToLower(), SessionDB.ToLower(), false) != 0)
            {
                // Fields are assigned directly rather than through the properties, so loading
                // raises no PropertyChanged for any setting.
                m_strMailServerAddress = Conversions.ToString(m_objRegistryManager.ReadKeyValue(SMTPMailServerAddress));
                m_strMailServerPassword = Conversions.ToString(m_objRegistryManager.ReadKeyValue(SMTPMailServerPassword));
                m_strMailServerSendEmailFromDefault = Conversions.ToString(m_objRegistryManager.ReadKeyValue(SMTPMailServerSendEmailFromDefault));
                m_strMailServerSendEmailToOnly = Conversions.ToString(m_objRegistryManager.ReadKeyValue(SMTPMailServerSendEmailToOnly));
                m_strMailServerTimeOut = Conversions.ToString(m_objRegistryManager.ReadKeyValue(SMTPMailServerTimeOut));
                m_strMailServerUserName = Conversions.ToString(m_objRegistryManager.ReadKeyValue(SMTPMailServerUserName));
                // Each flag field is passed by reference together with the raw registry value and
                // "Y". "Y" is the same text the save path writes for true.
                SetBooleanPropertyValue(ref m_blnMailServerSendEmailFromDefaultAlways, m_objRegistryManager.ReadKeyValue(SMTPMailServerSendEmailFromDefaultAlways), "Y");
                SetBooleanPropertyValue(ref m_blnMailServerSendEmails, m_objRegistryManager.ReadKeyValue(SMTPMailServerSendEmails), "Y");
            }
        }
        /// <summary>
        /// The delegate is copied to a local before the null check. A concurrent unsubscribe that
        /// empties the field after the check therefore does not turn into a call through null.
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
        /// Subscribing and unsubscribing use a compare-and-swap loop instead of a lock. A new
        /// delegate is built from a snapshot and stored only if the field still holds that
        /// snapshot, otherwise the loop rebuilds from the value another thread stored.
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
