/*
 * Builds a DynamicManager wrapper for an entity code. The code is mapped to a manager type, and
 * that type is resolved through the scope provider without throwing. Null is returned when no type
 * is known, nothing is registered for it, or the resolved object isn't an IManagerContract.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Utils;
using ZALNETIA.Core.Manager;

namespace evsaRio.Bootstrapper
{
	public class DynamicManagerFactory : IDynamicManagerFactory
	{
		private readonly IScopeSupportProvider _scopeSupportProvider;

		public DynamicManagerFactory(IScopeSupportProvider scopeSupportProvider)
		{
			_scopeSupportProvider = scopeSupportProvider;
		}

		public IDynamicManagerContract Create(EntityCode entityCode)
		{
			var managerType = ManagerContractHelper.ManagerTypeByEntityCode(entityCode);
			if (managerType == null)
			{
				return null;
			}

			var manager = _scopeSupportProvider.TryGetInstance(managerType) as IManagerContract;
			if (manager == null)
			{
				return null;
			}

			return new DynamicManager(manager);
		}
	}
}
