/*
 * Hands out the one manager supplied at construction; Create returns that same instance on every
 * call rather than building a new one.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.ActiveDirectoryAuth
{
	[ComVisible(false)]
	public class ActiveDirectoryAuthFactory : IActiveDirectoryAuthFactory
	{
		private readonly IActiveDirectoryAuthManager _activeDirectoryAuthManager;

		public ActiveDirectoryAuthFactory(IActiveDirectoryAuthManager activeDirectoryAuthManager)
		{
			_activeDirectoryAuthManager = activeDirectoryAuthManager;
		}

		public IActiveDirectoryAuthManager Create()
		{
			return _activeDirectoryAuthManager;
		}
	}
}
