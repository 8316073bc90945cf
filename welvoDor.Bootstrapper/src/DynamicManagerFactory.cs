/*
 * Builds a DynamicManager for an entity code: it maps the code to a manager type, resolves that
 * type through the scope support provider and wraps the resulting IManagerContract. If any step
 * fails, it returns null instead of throwing.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Utils;
using ZALNETIA.Core.Manager;

namespace welvoDor.Bootstrapper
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
            var mamagerType = ManagerContractHelper.ManagerTypeByEntityCode(entityCode);
            if (mamagerType == null) return null;
            var typedContract = _scopeSupportProvider.TryGetInstance(mamagerType) as IManagerContract;
            // The as cast gives null both when the type is unregistered and when the resolved
            // instance does not implement IManagerContract.
            if (typedContract == null) return null;
            return new DynamicManager(typedContract);
        }
    }
}
