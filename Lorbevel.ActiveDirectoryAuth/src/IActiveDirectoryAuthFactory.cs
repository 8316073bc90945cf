/*
 * COM-visible contract, with a fixed interface GUID, for getting a manager instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.ActiveDirectoryAuth
{
	[ComVisible(true)]
	[Guid("2E796877-C4E5-41C4-AD8D-A8023E8CCC5C")]
	public interface IActiveDirectoryAuthFactory
	{
		IActiveDirectoryAuthManager Create();
	}
}
