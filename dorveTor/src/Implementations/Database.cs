using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace dorveTor.Implementations
{
	/// <summary>
	/// The three OLE DB connection strings of the hive (psUser, psDataWriter, psSysReader) and the
	/// values shown apart from them: server instance, database name and each login's password, plus
	/// the session database name and timeout. Instance, database and passwords are parsed out of
	/// the connection strings on load; editing one of them is written back into the strings, so the
	/// strings stay the only stored form.
	/// </summary>
	public class Database : INotifyPropertyChanged, Interfaces.IRegistryDataObject
	{
		private Objects.RegistryManager m_objRegistryManager;

		private string m_AppCode;

		private string m_strCommonConnectionString;

		private string m_strDataWriterConnectionString;

		private string m_strSysReaderConnectionString;

		private string m_strUserPassword;

		private string m_strDataWriterPassword;

		private string m_strSysReaderPassword;

		private string m_strSqlServerInstance;

		private string m_strJalvaToDB;

		private string m_strSessionDB;

		private decimal m_decSessionDbTimeout;

		public const string CommonConnectionStringProperty = "CommonConnectionString";

		public const string DataWriterConnectionStringProperty = "DataWriterConnectionString";

		public const string SysReaderConnectionStringProperty = "SysReaderConnectionString";

		public const string UserPasswordProperty = "UserPassword";

		public const string DataWriterPasswordProperty = "DataWriterPassword";

		public const string SysReaderPasswordProperty = "SysReaderPassword";

		public const string SqlServerInstanceProperty = "SqlServerInstance";

		public const string JalvaToDBProperty = "JalvaToDB";

		public const string SessionDBProperty = "SessionDB";

		public const string SessionDbTimeoutProperty = "SessionDbTimeout";

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// A string typed in directly may change only the user id and the connect timeout; the
		/// provider, address, password and catalog are kept from the current string. A string that
		/// cannot be merged that way is rejected and the current one stays.
		/// </summary>
		public string CommonConnectionString
		{
			get
			{
				return this.m_strCommonConnectionString;
			}
			set
			{
				string strNewValue = this.CheckConnectionString(value, this.m_strCommonConnectionString);
				if (Operators.CompareString(this.m_strCommonConnectionString, strNewValue, false) != 0)
				{
					this.m_strCommonConnectionString = strNewValue;
					this.NotifyPropertyChanged(CommonConnectionStringProperty);
				}
			}
		}

		/// <summary>
		/// A string typed in directly may change only the user id and the connect timeout; the
		/// provider, address, password and catalog are kept from the current string. A string that
		/// cannot be merged that way is rejected and the current one stays.
		/// </summary>
		public string DataWriterConnectionString
		{
			get
			{
				return this.m_strDataWriterConnectionString;
			}
			set
			{
				string strNewValue = this.CheckConnectionString(value, this.m_strDataWriterConnectionString);
				if (Operators.CompareString(this.m_strDataWriterConnectionString, strNewValue, false) != 0)
				{
					this.m_strDataWriterConnectionString = strNewValue;
					this.NotifyPropertyChanged(DataWriterConnectionStringProperty);
				}
			}
		}

		/// <summary>
		/// A string typed in directly may change only the user id and the connect timeout; the
		/// provider, address, password and catalog are kept from the current string. A string that
		/// cannot be merged that way is rejected and the current one stays.
		/// </summary>
		public string SysReaderConnectionString
		{
			get
			{
				return this.m_strSysReaderConnectionString;
			}
			set
			{
				string strNewValue = this.CheckConnectionString(value, this.m_strSysReaderConnectionString);
				if (Operators.CompareString(this.m_strSysReaderConnectionString, strNewValue, false) != 0)
				{
					this.m_strSysReaderConnectionString = strNewValue;
					this.NotifyPropertyChanged(SysReaderConnectionStringProperty);
				}
			}
		}

		public string UserPassword
		{
			get
			{
				return this.m_strUserPassword;
			}
			set
			{
				if (Operators.CompareString(this.m_strUserPassword, value, false) != 0)
				{
					this.m_strUserPassword = value;
					this.NotifyPropertyChanged(UserPasswordProperty);
					this.m_strCommonConnectionString = this.ApplyParameters(this.m_strCommonConnectionString, My.Resources.Resources.psUser, this.m_strUserPassword);
					this.NotifyPropertyChanged(CommonConnectionStringProperty);
				}
			}
		}

		public string DataWriterPassword
		{
			get
			{
				return this.m_strDataWriterPassword;
			}
			set
			{
				if (Operators.CompareString(this.m_strDataWriterPassword, value, false) != 0)
				{
					this.m_strDataWriterPassword = value;
					this.NotifyPropertyChanged(DataWriterPasswordProperty);
					this.m_strDataWriterConnectionString = this.ApplyParameters(this.m_strDataWriterConnectionString, My.Resources.Resources.psDataWriter, this.m_strDataWriterPassword);
					this.NotifyPropertyChanged(DataWriterConnectionStringProperty);
				}
			}
		}

		public string SysReaderPassword
		{
			get
			{
				return this.m_strSysReaderPassword;
			}
			set
			{
				if (Operators.CompareString(this.m_strSysReaderPassword, value, false) != 0)
				{
					this.m_strSysReaderPassword = value;
					this.NotifyPropertyChanged(SysReaderPasswordProperty);
					this.m_strSysReaderConnectionString = this.ApplyParameters(this.m_strSysReaderConnectionString, My.Resources.Resources.psSysReader, this.m_strSysReaderPassword);
					this.NotifyPropertyChanged(SysReaderConnectionStringProperty);
				}
			}
		}

		/// <summary>
		/// Shared by all three logins, so a change is written into every connection string.
		/// </summary>
		public string SqlServerInstance
		{
			get
			{
				return this.m_strSqlServerInstance;
			}
			set
			{
				if (Operators.CompareString(this.m_strSqlServerInstance, value, false) != 0)
				{
					this.m_strSqlServerInstance = value;
					this.NotifyPropertyChanged(SqlServerInstanceProperty);
					this.ApplyParametersToAllConnectionStrings();
				}
			}
		}

		/// <summary>
		/// Shared by all three logins, so a change is written into every connection string.
		/// </summary>
		public string JalvaToDB
		{
			get
			{
				return this.m_strJalvaToDB;
			}
			set
			{
				if (Operators.CompareString(this.m_strJalvaToDB, value, false) != 0)
				{
					this.m_strJalvaToDB = value;
					this.NotifyPropertyChanged(JalvaToDBProperty);
					this.ApplyParametersToAllConnectionStrings();
				}
			}
		}

		public string SessionDB
		{
			get
			{
				return this.m_strSessionDB;
			}
			set
			{
				if (Operators.CompareString(this.m_strSessionDB, value, false) != 0)
				{
					this.m_strSessionDB = value;
					this.NotifyPropertyChanged(SessionDBProperty);
				}
			}
		}

		/// <summary>
		/// Bound to a NumericUpDown, hence decimal; stored in the registry as its text.
		/// </summary>
		public decimal SessionDbTimeout
		{
			get
			{
				return this.m_decSessionDbTimeout;
			}
			set
			{
				if (decimal.Compare(this.m_decSessionDbTimeout, value) != 0)
				{
					this.m_decSessionDbTimeout = value;
					this.NotifyPropertyChanged(SessionDbTimeoutProperty);
				}
			}
		}

		public Database(ref Objects.RegistryManager RegistryManager)
		{
			this.m_objRegistryManager = RegistryManager;
			this.m_AppCode = this.m_objRegistryManager.HiveName;
			this.ReadPropertiesValueFromRegistry();
		}

		/// <summary>
		/// Fills the backing fields directly, so loading raises no change events. For the
		/// session-database hive nothing is read, as in the other groups.
		/// </summary>
		private void ReadPropertiesValueFromRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_strCommonConnectionString = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.WebServerSQLServerConnectionString));
				this.m_strDataWriterConnectionString = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.WebServerSQLServerConnectionStringDataWriter));
				this.m_strSysReaderConnectionString = Conversions.ToString(this.m_objRegistryManager.ReadKeyValue(My.Resources.Resources.WebServerSQLServerConnectionStringSysReader));

				// Instance and database are taken from the common string; the three strings are
				// kept pointing at the same server and database by the setters.
				this.m_strSqlServerInstance = Utils.Utils.GetConnectionStringParameterValue(this.m_strCommonConnectionString, My.Resources.Resources.NetworkAddress);
				this.m_strJalvaToDB = Utils.Utils.GetConnectionStringParameterValue(this.m_strCommonConnectionString, My.Resources.Resources.InitialCatalog);
				this.m_strUserPassword = Utils.Utils.GetConnectionStringParameterValue(this.m_strCommonConnectionString, My.Resources.Resources.Pwd);
				this.m_strDataWriterPassword = Utils.Utils.GetConnectionStringParameterValue(this.m_strDataWriterConnectionString, My.Resources.Resources.Pwd);
				this.m_strSysReaderPassword = Utils.Utils.GetConnectionStringParameterValue(this.m_strSysReaderConnectionString, My.Resources.Resources.Pwd);

				this.m_strSessionDB = Conversions.ToString(this.m_objRegistryManager.ReadSessionDBKeyValue(My.Resources.Resources.Database));
				// A missing or non-numeric value reads as 0.
				decimal.TryParse(Conversions.ToString(this.m_objRegistryManager.ReadSessionDBKeyValue(My.Resources.Resources.Timeout)), out this.m_decSessionDbTimeout);
			}
		}

		/// <summary>
		/// The connection strings always go to the current hive (see RegistryManager.EditKeyValue);
		/// the session database values go to the session-database key.
		/// </summary>
		public void SaveKeysValueToRegistry()
		{
			if (Operators.CompareString(this.m_AppCode.ToLower(), My.Resources.Resources.SessionDB.ToLower(), false) != 0)
			{
				this.m_objRegistryManager.EditKeyValue(My.Resources.Resources.WebServerSQLServerConnectionString, this.m_strCommonConnectionString);
				this.m_objRegistryManager.EditKeyValue(My.Resources.Resources.WebServerSQLServerConnectionStringDataWriter, this.m_strDataWriterConnectionString);
				this.m_objRegistryManager.EditKeyValue(My.Resources.Resources.WebServerSQLServerConnectionStringSysReader, this.m_strSysReaderConnectionString);
				this.m_objRegistryManager.EditSessionDBKeyValue(My.Resources.Resources.Database, this.m_strSessionDB);
				this.m_objRegistryManager.EditSessionDBKeyValue(My.Resources.Resources.Timeout, Conversions.ToString(this.m_decSessionDbTimeout));
			}
		}

		private void ApplyParametersToAllConnectionStrings()
		{
			this.m_strCommonConnectionString = this.ApplyParameters(this.m_strCommonConnectionString, My.Resources.Resources.psUser, this.m_strUserPassword);
			this.NotifyPropertyChanged(CommonConnectionStringProperty);
			this.m_strDataWriterConnectionString = this.ApplyParameters(this.m_strDataWriterConnectionString, My.Resources.Resources.psDataWriter, this.m_strDataWriterPassword);
			this.NotifyPropertyChanged(DataWriterConnectionStringProperty);
			this.m_strSysReaderConnectionString = this.ApplyParameters(this.m_strSysReaderConnectionString, My.Resources.Resources.psSysReader, this.m_strSysReaderPassword);
			this.NotifyPropertyChanged(SysReaderConnectionStringProperty);
		}

		/// <summary>
		/// Writes instance, database and password into a connection string. An empty string is
		/// created from the standard format with the login's default user id; an existing one keeps
		/// its other parameters, and only parameters it already has are replaced.
		/// </summary>
		private string ApplyParameters(string ConnectionString, string DefaultUserId, string Password)
		{
			if (string.IsNullOrEmpty(ConnectionString))
			{
				return Utils.Utils.CreateConnectionString(this.m_strSqlServerInstance, DefaultUserId, Password, this.m_strJalvaToDB);
			}

			string strResult = Utils.Utils.SetConnectionStringParameterValue(ConnectionString, My.Resources.Resources.NetworkAddress, this.m_strSqlServerInstance ?? string.Empty);
			strResult = Utils.Utils.SetConnectionStringParameterValue(strResult, My.Resources.Resources.InitialCatalog, this.m_strJalvaToDB ?? string.Empty);
			strResult = Utils.Utils.SetConnectionStringParameterValue(strResult, My.Resources.Resources.Pwd, Password ?? string.Empty);
			return strResult;
		}

		/// <summary>
		/// With no current string the typed one is taken as it is. Otherwise it is merged by
		/// Utils.CheckConnectionStringParameters; when the current string lacks one of the kept
		/// parameters the merge throws and the current string is kept.
		/// </summary>
		private string CheckConnectionString(string NewConnectionString, string OldConnectionString)
		{
			if (string.IsNullOrEmpty(OldConnectionString) || string.IsNullOrEmpty(NewConnectionString))
			{
				return NewConnectionString;
			}

			try
			{
				return Utils.Utils.CheckConnectionStringParameters(NewConnectionString, OldConnectionString);
			}
			catch (ArgumentException)
			{
				return OldConnectionString;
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
