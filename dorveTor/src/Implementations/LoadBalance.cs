/*
 * Holds the logon-server flag, the force-SSL flag and the logon-server URL for the registry
 * manager's hive. The constructor records the manager and its HiveName and reads the three values
 * directly into fields, raising no events. Public setters then fire PropertyChanged only when a
 * value actually changes. SaveKeysValueToRegistry writes the current fields back. Loading and
 * saving are both skipped when the hive name equals the SessionDB resource, ignoring case.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dorveTor.Implementations
{
	public class LoadBalance : INotifyPropertyChanged, Interfaces.IRegistryDataObject
	{
		private Objects.RegistryManager m_objRegistryManager;

		private string m_AppCode;

		private bool m_blnIsLogonServer;

		private bool m_blnForceSSL;

		private string m_strLogonServerURL;

		/// <summary>
		/// These constants match the names the setters raise, so handlers can compare PropertyName
		/// to them instead of repeating literals.
		/// </summary>
		public const string IsLogonServerProperty = "IsLogonServer";

		public const string ForceSSLProperty = "ForceSSL";

		public const string LogonServerURLProperty = "LogonServerURL";

		public bool IsLogonServer
		{
			get
			{
				return this.m_blnIsLogonServer;
			}
			set
			{
				if (this.m_blnIsLogonServer != value)
				{
					this.m_blnIsLogonServer = value;
					this.NotifyPropertyChanged("IsLogonServer");
				}
			}
		}

		public bool ForceSSL
		{
			get
			{
				return this.m_blnForceSSL;
			}
			set
			{
				if (this.m_blnForceSSL != value)
				{
					this.m_blnForceSSL = value;
					this.NotifyPropertyChanged("ForceSSL");
				}
			}
		}

		public string LogonServerURL
		{
			get
			{
				return this.m_strLogonServerURL;
			}
			set
			{
				// Binary CompareString treats null and empty as equal, so setting "" on a null URL
				// neither stores nor notifies.
				if (Operators.CompareString(this.m_strLogonServerURL, value, false) != 0)
				{
					this.m_strLogonServerURL = value;
					this.NotifyPropertyChanged("LogonServerURL");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public LoadBalance(ref Objects.RegistryManager RegistryManager)
		{
			this.m_objRegistryManager = RegistryManager;
			this.m_AppCode = this.m_objRegistryManager.HiveName;
			this.ReadPropertiesValueFromRegistry();
		}

		private void ReadPropertiesValueFromRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				// Both flags go through Utils.SetBooleanPropertyValue with "Y" as the marker, and
				// saving writes them back as "Y" or "N".
				Utils.Utils.SetBooleanPropertyValue(ref this.m_blnIsLogonServer, RuntimeHelpers.GetObjectValue(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.IsLogonServer)), "Y");
				Utils.Utils.SetBooleanPropertyValue(ref this.m_blnForceSSL, RuntimeHelpers.GetObjectValue(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.ForceSSL)), "Y");
				this.m_strLogonServerURL = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.LogonServerURL));
			}
		}

		public void SaveKeysValueToRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_objRegistryManager.EditServerInformationKeyValueBoolean(My.Resources.Resources.IsLogonServer, this.m_blnIsLogonServer, "Y", "N");
				this.m_objRegistryManager.EditServerInformationKeyValueBoolean(My.Resources.Resources.ForceSSL, this.m_blnForceSSL, "Y", "N");
				this.m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.LogonServerURL, this.m_strLogonServerURL);
			}
		}

		private void NotifyPropertyChanged(string FieldName)
		{
			// The local copy keeps a handler removed on another thread, between the null check and
			// the call, from causing a null invocation.
			PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
			if (propertyChangedEvent != null)
			{
				propertyChangedEvent(this, new PropertyChangedEventArgs(FieldName));
			}
		}
	}
}
