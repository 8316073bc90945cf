/*
 * Follows the same registry-data pattern as the other implementations: the constructor keeps the
 * RegistryManager and its HiveName, then calls ReadPropertiesValueFromRegistry once. The class
 * declares no settings fields or properties. Its PropertyChanged raiser copies the handler to a
 * local before the null check.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dorveTor.Implementations
{
	public class Debug : INotifyPropertyChanged, Interfaces.IRegistryDataObject
	{
		private Objects.RegistryManager m_objRegistryManager;

		private string m_AppCode;

		public event PropertyChangedEventHandler PropertyChanged;

		public Debug(ref Objects.RegistryManager RegistryManager)
		{
			this.m_objRegistryManager = RegistryManager;
			// HiveName must be non-null, since both public methods call ToLower on it.
			this.m_AppCode = this.m_objRegistryManager.HiveName;
			this.ReadPropertiesValueFromRegistry();
		}

		public void ReadPropertiesValueFromRegistry()
		{
			Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false);
		}

		public void SaveKeysValueToRegistry()
		{
			Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false);
		}

		private void NotifyPropertyChanged(string FieldName)
		{
			var handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(FieldName));
			}
		}
	}
}
