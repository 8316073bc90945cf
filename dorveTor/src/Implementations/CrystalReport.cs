/*
 * Loads one report-object version string from the registry manager's hive when the object is
 * built, and writes it back when SaveKeysValueToRegistry is called. Both steps are skipped for the
 * SessionDB hive, regardless of case. The ObjectVersion setter raises PropertyChanged only on an
 * actual change, while the constructor load writes the field directly and raises nothing.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dorveTor.Implementations
{
	public class CrystalReport : INotifyPropertyChanged, Interfaces.IRegistryDataObject
	{
		private Objects.RegistryManager m_objRegistryManager;

		private string m_AppCode;

		private string m_strObjectVersion;

		public const string ObjectVersionProperty = "ObjectVersion";

		public string ObjectVersion
		{
			get
			{
				return this.m_strObjectVersion;
			}
			set
			{
				// A null field and an empty value compare equal here, so that assignment is
				// ignored.
				if (Operators.CompareString(this.m_strObjectVersion, value, false) != 0)
				{
					this.m_strObjectVersion = value;
					this.NotifyPropertyChanged("ObjectVersion");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public CrystalReport(ref Objects.RegistryManager RegistryManager)
		{
			this.m_objRegistryManager = RegistryManager;
			this.m_AppCode = this.m_objRegistryManager.HiveName;
			this.ReadPropertiesValueFromRegistry();
		}

		private void ReadPropertiesValueFromRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_strObjectVersion = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.CrystalReportsVersion));
			}
		}

		public void SaveKeysValueToRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				// Saves under the same resource key name the constructor read, so a read, edit and
				// save cycle round-trips ObjectVersion.
				this.m_objRegistryManager.EditServerInformationKeyValue(My.Resources.Resources.CrystalReportsVersion, this.m_strObjectVersion);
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
