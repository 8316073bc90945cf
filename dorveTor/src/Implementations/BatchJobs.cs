/*
 * Holds three batch-job settings for the hive of the supplied RegistryManager: two strings and one
 * flag. The constructor stores the manager and its HiveName, then reads each value straight into
 * the backing fields, so loading raises no PropertyChanged events. After that, the public setters
 * change a field and notify only when the value differs. SaveKeysValueToRegistry writes the
 * current fields back. Reading and saving are both skipped when the hive name equals the SessionDB
 * resource, ignoring case.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dorveTor.Implementations
{
	public class BatchJobs : INotifyPropertyChanged, Interfaces.IRegistryDataObject
	{
		private Objects.RegistryManager m_objRegistryManager;

		/// <summary>
		/// Copied from HiveName once in the constructor and must be non-null, since every read and
		/// save calls ToLower on it.
		/// </summary>
		private string m_AppCode;

		private string m_strEmailMethodCDONTSorSMTP;

		private string m_strEmailFromAddress;

		private bool m_blnPSCHostedEnterpriseSeperateDB;

		/// <summary>
		/// Each name constant equals the string its setter passes to NotifyPropertyChanged, so
		/// listeners can match PropertyName against it; renaming only one side breaks that match.
		/// </summary>
		public const string EmailMethodCDONTSorSMTPProperty = "EmailMethodCDONTSorSMTP";

		public const string EmailFromAddressProperty = "EmailFromAddress";

		public const string PSCHostedEnterpriseSeperateDBProperty = "PSCHostedEnterpriseSeperateDB";

		public string EmailMethodCDONTSorSMTP
		{
			get
			{
				return this.m_strEmailMethodCDONTSorSMTP;
			}
			set
			{
				// CompareString with binary comparison treats null and empty as equal, so
				// assigning "" over a null field stores nothing and raises no event.
				if (Operators.CompareString(this.m_strEmailMethodCDONTSorSMTP, value, false) != 0)
				{
					this.m_strEmailMethodCDONTSorSMTP = value;
					this.NotifyPropertyChanged("EmailMethodCDONTSorSMTP");
				}
			}
		}

		public string EmailFromAddress
		{
			get
			{
				return this.m_strEmailFromAddress;
			}
			set
			{
				if (Operators.CompareString(this.m_strEmailFromAddress, value, false) != 0)
				{
					this.m_strEmailFromAddress = value;
					this.NotifyPropertyChanged("EmailFromAddress");
				}
			}
		}

		public bool PSCHostedEnterpriseSeperateDB
		{
			get
			{
				return this.m_blnPSCHostedEnterpriseSeperateDB;
			}
			set
			{
				if (this.m_blnPSCHostedEnterpriseSeperateDB != value)
				{
					this.m_blnPSCHostedEnterpriseSeperateDB = value;
					this.NotifyPropertyChanged("PSCHostedEnterpriseSeperateDB");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public BatchJobs(ref Objects.RegistryManager RegistryManager)
		{
			this.m_objRegistryManager = RegistryManager;
			this.m_AppCode = this.m_objRegistryManager.HiveName;
			this.ReadPropertiesValueFromRegistry();
		}

		private void ReadPropertiesValueFromRegistry()
		{
			// For the SessionDB hive the fields keep their defaults: null strings and false.
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_strEmailMethodCDONTSorSMTP = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.psBatchJobsEmailMethodCDONTSorSMTP));
				this.m_strEmailFromAddress = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.psBatchJobsEmailFromAddress));
				// The flag is handed to Utils.SetBooleanPropertyValue by reference, with "Y" as
				// the marker, so the helper writes the field in place.
				Utils.Utils.SetBooleanPropertyValue(ref this.m_blnPSCHostedEnterpriseSeperateDB, RuntimeHelpers.GetObjectValue(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.psBatchJobsPSCHostedEnterpriseSeperateDB)), "Y");
			}
		}

		public void SaveKeysValueToRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.psBatchJobsEmailFromAddress, this.m_strEmailFromAddress);
				this.m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.psBatchJobsEmailMethodCDONTSorSMTP, this.m_strEmailMethodCDONTSorSMTP);
				// The flag is saved with the "Y"/"N" pair through EditKeyValueBoolean, while both
				// strings go through EditServerInformationKeyValue.
				this.m_objRegistryManager.EditKeyValueBoolean(My.Resources.Resources.psBatchJobsPSCHostedEnterpriseSeperateDB, this.m_blnPSCHostedEnterpriseSeperateDB, "Y", "N");
			}
		}

		private void NotifyPropertyChanged(string FieldName)
		{
			PropertyChangedEventHandler propertyChangedEvent = this.PropertyChanged;
			if (propertyChangedEvent != null)
			{
				propertyChangedEvent(this, new PropertyChangedEventArgs(FieldName));
			}
		}
	}
}
