/*
 * Reads configuration strings from the local machine registry, trying a per-application subkey
 * first and then a shared subkey that serves as the fallback for every application. Each public
 * getter binds one fixed value name to GetInformationFromRegistry and passes the caller's appCode
 * through; only the connection-string getter adds an alternative value name. With the default
 * appCode, the per-application and shared lookups read the same subkey, so the search simply
 * repeats itself. Absent values come back as an empty string, never null.
 */
using Microsoft.Win32;

namespace BatchJobs.Manager
{
	public static class RegistryManager
	{
		/// <summary>
		/// The trailing backslash lets the application code be appended directly as a subkey name.
		/// </summary>
		private const string RegAppPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\SydeNor\";
		private const string RegAppDefault = @"Server Information";

		private const string RegAppConnectionKeyName = @"WebServer-SQL Server Connection String SysReader";
		private const string RegAppConnectionKeyDefault = @"WebServer-SQL Server Connection String";

		private const string RegAppSMTPServerAddressKeyName = @"SMTPMailServerAddress";
		private const string RegAppSMTPFromDefaultAlwaysKeyName = @"SMTPMailServerSendEmailFromDefaultAlways(Y/N)";
		private const string RegAppSMTPFromDefaultKeyName = @"SMTPMailServerSendEmailFromDefault";
		private const string RegAppSMTPToOnlyKeyName = @"SMTPMailServerSendEmailToOnly";
		private const string RegAppSMTPSendEmails = @"SMTPMailServerSendEmails";
		private const string RegAppSMTPUserName = @"SMTPMailServerUserName";
		private const string RegAppSMTPPassword = @"SMTPMailServerPassword";
		private const string RegAppSMTPTimeOut = @"SMTPMailServerTimeOut";

		private const string RegAppIPAddress = @"IPAddress";
		private const string RegAppForceSSL = @"ForceSSL";

		/// <summary>
		/// Tries up to four reads and keeps the first non-null one: appCode/key,
		/// appCode/alternativeKey, shared/key, shared/alternativeKey. For example, if appCode's
		/// subkey lacks key but holds alternativeKey, that value wins even when the shared subkey
		/// holds key itself. Registry.GetValue yields null both for a missing subkey and, with the
		/// null default given here, for a missing value name.
		/// </summary>
		public static string GetInformationFromRegistry(string nameApp, string key, string alternativeKey = null)
		{
			var keyValue = Registry.GetValue(RegAppPath + nameApp, key, null); //запрашиваем у приложения

			//если не указан дефолтный ключ, и он равен пустой строке, то похоже что у Dev не указывается дефотлный ключ, проверяем доп ключ.
			if ((keyValue == null) && (!string.IsNullOrWhiteSpace(alternativeKey)))
				keyValue = Registry.GetValue(RegAppPath + nameApp, alternativeKey, null);

			//если теперь keyValue is null, то брать из информации от сервера
			if (keyValue == null)
				keyValue = Registry.GetValue(RegAppPath + RegAppDefault, key, null); //запрашиваем информацию о сервере приложения

			//если не указан дефолтный ключ, и он равен пустой строке, то похоже что у Dev не указывается дефотлный ключ, проверяем доп ключ.
			if ((keyValue == null) && (!string.IsNullOrWhiteSpace(alternativeKey)))
				keyValue = Registry.GetValue(RegAppPath + RegAppDefault, alternativeKey, null);

			// Non-string registry data is turned into text by ToString, and callers cannot tell a
			// missing value from one stored as an empty string.
			return (keyValue != null) ? keyValue.ToString() : "";
		}

		/// <summary>
		/// The only getter with a fallback value name, so a subkey holding either connection-string
		/// name satisfies it.
		/// </summary>
		public static string GetConnectionString(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppConnectionKeyName, RegAppConnectionKeyDefault);
		}

		public static string GetSMTPServerAddress(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPServerAddressKeyName);
		}

		public static string GetSMTPFromDefaultAlways(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPFromDefaultAlwaysKeyName);
		}

		public static string GetSMTPFromDefault(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPFromDefaultKeyName);
		}

		public static string GetSMTPToOnly(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPToOnlyKeyName);
		}

		public static string GetSMTPSendEmails(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPSendEmails);
		}

		public static string GetSMTPUserName(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPUserName);
		}

		public static string GetSMTPPassword(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPPassword);
		}

		public static string GetSMTPTimeOut(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppSMTPTimeOut);
		}

		public static string GetIPAddress(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppIPAddress);
		}

		public static string GetForceSSL(string appCode = RegAppDefault)
		{
			return GetInformationFromRegistry(appCode, RegAppForceSSL);
		}
	}
}
