/*
 * Exposes directory lookups to COM callers by passing each call, with its arguments and out
 * parameters unchanged, to the injected provider. The manager keeps no state of its own. Return
 * codes, log messages, attribute values and error details all come from the provider, and
 * GetLastError simply returns what the provider reports.
 */
using System.Runtime.InteropServices;
using ZALNETIA.Core.Contracts.Business.legacy;

namespace Lorbevel.ActiveDirectoryAuth
{
	/// <summary>
	/// Marked visible to COM, unlike the factory class, which COM clients can reach only through
	/// its COM-visible interface.
	/// </summary>
	[ComVisible(true)]
	public class ActiveDirectoryAuthManager : IActiveDirectoryAuthManager
	{
		private readonly IActiveDirectoryAuthProvider _adProvider;

		public ActiveDirectoryAuthManager(IActiveDirectoryAuthProvider adProvider)
		{
			_adProvider = adProvider;
		}

		public int CheckExisting(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword, string queryAttribute, string email, string adSearchValue, out string logMessage)
		{
			return _adProvider.CheckExisting(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, adSearchValue, out logMessage);
		}

		public int CheckAuthenticationData(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword, string queryAttribute, string email, string password, string adSearchValue, out string logMessage)
		{
			return _adProvider.CheckAuthenticationData(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, password, adSearchValue, out logMessage);
		}

		/// <summary>
		/// Both attributeValue and logMessage are filled by the provider together with the int code
		/// it returns.
		/// </summary>
		public int GetAttributeValue(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword, string queryAttribute, string email, string adSearchValue, string attributeName, out string attributeValue, out string logMessage)
		{
			return _adProvider.GetAttributeValue(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, adSearchValue, attributeName, out attributeValue, out logMessage);
		}

		public void GetLastError(out string stackTrace, out string message)
		{
			_adProvider.GetLastError(out stackTrace, out message);
		}
	}
}
