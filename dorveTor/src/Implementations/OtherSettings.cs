/*
 * Holds five miscellaneous settings for the registry manager's hive: an IP address, a
 * performance-logging flag, a support-ticket URL, and a Memcached on/off flag with its connection
 * string. The constructor stores the manager and HiveName and reads every value straight into
 * fields, so no events fire during load. Setters raise PropertyChanged only on a real change, and
 * two of them trim a trailing slash first. The Memcached pair is read and saved through the
 * manager's SessionDB methods, the rest through ReadKeyValue and the ServerInformation edit
 * methods. The SessionDB hive itself, matched ignoring case, skips all reads and saves.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace dorveTor.Implementations
{
	public class OtherSettings : INotifyPropertyChanged, Interfaces.IRegistryDataObject
	{
		private Objects.RegistryManager m_objRegistryManager;

		/// <summary>
		/// Must be non-null, because each load and save calls ToLower on it.
		/// </summary>
		private string m_AppCode;

		private string m_strIPAddress;

		private bool m_blnPerformanceLoggingEnabled;

		private string m_strSupportTicketURL;

		private string m_strMemcachedConnectionString;

		private bool m_blnMemcachedUse;

		/// <summary>
		/// Each constant matches the name its setter passes to NotifyPropertyChanged, letting
		/// listeners avoid literal strings.
		/// </summary>
		public const string IPAddressProperty = "IPAddress";

		public const string PerformanceLoggingEnabledProperty = "PerformanceLoggingEnabled";

		public const string SupportTicketURLProperty = "SupportTicketURL";

		public const string MemcachedConnectionStringProperty = "MemcachedConnectionString";

		public const string MemcachedUseProperty = "MemcachedUse";

		public string IPAddress
		{
			get
			{
				return this.m_strIPAddress;
			}
			set
			{
				if (Operators.CompareString(this.m_strIPAddress, value, false) != 0)
				{
					this.m_strIPAddress = value;
					this.NotifyPropertyChanged("IPAddress");
				}
			}
		}

		public bool PerformanceLoggingEnabled
		{
			get
			{
				return this.m_blnPerformanceLoggingEnabled;
			}
			set
			{
				if (this.m_blnPerformanceLoggingEnabled != value)
				{
					this.m_blnPerformanceLoggingEnabled = value;
					this.NotifyPropertyChanged("PerformanceLoggingEnabled");
				}
			}
		}

		public string SupportTicketURL
		{
			get
			{
				return this.m_strSupportTicketURL;
			}
			set
			{
				if (Operators.CompareString(this.m_strSupportTicketURL, value, false) != 0)
				{
					if (value.Length > 0 && Operators.CompareString(Conversions.ToString(value.Last<char>()), "/", false) == 0)
					{
						value = value.Remove(value.Length - 1);
					}
					this.m_strSupportTicketURL = value;
					this.NotifyPropertyChanged("SupportTicketURL");
				}
			}
		}

		public string MemcachedConnectionString
		{
			get
			{
				return this.m_strMemcachedConnectionString;
			}
			set
			{
				if (Operators.CompareString(this.m_strMemcachedConnectionString, value, false) != 0)
				{
					// Same single-slash trim as SupportTicketURL: "cache-host/" is stored as
					// "cache-host", and an empty string is stored unchanged.
					if (value.Length > 0 && Operators.CompareString(Conversions.ToString(value.Last<char>()), "/", false) == 0)
					{
						value = value.Remove(value.Length - 1);
					}
					this.m_strMemcachedConnectionString = value;
					this.NotifyPropertyChanged("MemcachedConnectionString");
				}
			}
		}

		public bool MemcachedUse
		{
			get
			{
				return this.m_blnMemcachedUse;
			}
			set
			{
				if (this.m_blnMemcachedUse != value)
				{
					this.m_blnMemcachedUse = value;
					this.NotifyPropertyChanged("MemcachedUse");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public OtherSettings(ref Objects.RegistryManager RegistryManager)
		{
			this.m_objRegistryManager = RegistryManager;
			this.m_AppCode = this.m_objRegistryManager.HiveName;
			this.ReadPropertiesValueFromRegistry();
		}

		private void ReadPropertiesValueFromRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_strIPAddress = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.IPAddress));
				Utils.Utils.SetBooleanPropertyValue(ref this.m_blnPerformanceLoggingEnabled, RuntimeHelpers.GetObjectValue(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.PerformanceLoggingEnabled)), "Y");
				this.m_strSupportTicketURL = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.SupportTicketURL));
				// The Memcached flag uses Utils.SetBooleanPropertyValue with "Y" as the marker,
				// and is saved back as "Y" or "N", so its stored form stays a Y/N string like the
				// performance-logging flag.
				Utils.Utils.SetBooleanPropertyValue(ref this.m_blnMemcachedUse, RuntimeHelpers.GetObjectValue(this.m_objRegistryManager.ReadSessionDBKeyValue(My.Resources.Resources.MemcachedUse)), "Y");
				this.m_strMemcachedConnectionString = Conversions.ToString(this.m_objRegistryManager.ReadSessionDBKeyValue(My.Resources.Resources.MemcachedConnectionString));
			}
		}

		/// <summary>
		/// Writes the fields as they stand, including the slash-trimmed URL and connection string,
		/// under the same resource key names ReadPropertiesValueFromRegistry uses.
		/// </summary>
		public void SaveKeysValueToRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.IPAddress, this.m_strIPAddress);
				this.m_objRegistryManager.EditServerInformationKeyValueBoolean(My.Resources.Resources.PerformanceLoggingEnabled, this.m_blnPerformanceLoggingEnabled, "Y", "N");
				this.m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.SupportTicketURL, this.m_strSupportTicketURL);
				this.m_objRegistryManager.EditSessionDBKeyValueBoolean(My.Resources.Resources.MemcachedUse, this.m_blnMemcachedUse, "Y", "N");
				this.m_objRegistryManager.EditSessionDBKeyValue(My.Resources.Resources.MemcachedConnectionString, this.m_strMemcachedConnectionString);
			}
		}

		private void NotifyPropertyChanged(string FieldName)
		{
			// Copying to a local guards against a handler being removed between the null check and
			// the invocation.
			PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
			if (propertyChangedEvent != null)
			{
				propertyChangedEvent(this, new PropertyChangedEventArgs(FieldName));
			}
		}
	}
}
