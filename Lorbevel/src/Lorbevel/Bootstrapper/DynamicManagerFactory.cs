/*
 * Maps an entity code to a manager type, resolves that type from the container through the scope
 * provider, and wraps the result in a DynamicManager that can be used without knowing the concrete
 * manager.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Utils;
using ZALNETIA.Core.Manager;

namespace Lorbevel.Bootstrapper
{
    public class DynamicManagerFactory : IDynamicManagerFactory
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;

        public DynamicManagerFactory(IScopeSupportProvider scopeSupportProvider)
        {
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// Returns null rather than throwing when the entity code has no manager type, the type has
        /// no registration, or the resolved object is not an IManagerContract.
        /// </summary>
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
