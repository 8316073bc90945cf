/*
 * Maps an entity code to a manager type, resolves an instance of that type through the scope
 * provider and wraps it in a DynamicManager. An unmapped code or an unusable instance yields null
 * instead of an exception.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Utils;
using ZALNETIA.Core.Manager;

namespace ralbeRio.Bootstrapper
{
    /// <summary>
    /// Создает динамический доступ к <see cref="IManager"/> по соответствующему <see cref="IDynamicManagerContract"/> и <see cref="EntityCode"/>.
    /// </summary>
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
            // A null type means no manager is mapped to this code, so callers must handle a null
            // result.
            if (managerType == null)
            {
                return null;
            }

            // Both a null lookup and an instance not implementing IManagerContract fail this
            // pattern match and return null.
            if (!(_scopeSupportProvider.TryGetInstance(managerType) is IManagerContract managerInstance))
            {
                return null;
            }

            return new DynamicManager(managerInstance);
        }
    }
}
