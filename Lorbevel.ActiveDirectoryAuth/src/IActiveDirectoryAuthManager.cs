/*
 * COM-visible contract, with a fixed GUID, for checking that a directory entry exists, checking a
 * password, and reading a single attribute.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.ActiveDirectoryAuth
{
	[ComVisible(true)]
	[Guid("210C6C83-81A8-4F93-8588-31FD942A9B8F")]
	public interface IActiveDirectoryAuthManager
	{
		/// <summary>
		/// Each call takes the connection URL, search base, lookup credentials and search values.
		/// It returns an int code, and its other results come back through out strings.
		/// </summary>
		int CheckExisting(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword, string queryAttribute, string email, string adSearchValue, out string logMessage);

		int CheckAuthenticationData(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword, string queryAttribute, string email, string password, string adSearchValue, out string logMessage);

		int GetAttributeValue(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword, string queryAttribute, string email, string adSearchValue, string attributeName, out string attributeValue, out string logMessage);

		void GetLastError(out string stackTrace, out string message);
	}
}
