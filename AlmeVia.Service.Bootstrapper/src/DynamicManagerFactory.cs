namespace AlmeVia.Service.Bootstrapper
{
    using ZALNETIA.Common.Constants;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Contracts.Manager;
    using ZALNETIA.Core.Contracts.Manager.Utils;
    using ZALNETIA.Core.Manager;

    /// <summary>
    /// Be used to create an instance of IDynamicManagerContract
    /// </summary>
    /// <seealso cref="ZALNETIA.Core.Contracts.Manager.IDynamicManagerFactory" />
    public class DynamicManagerFactory : IDynamicManagerFactory
    {
        /// <summary>
        /// The scope support provider
        /// </summary>
        private readonly IScopeSupportProvider _scopeSupportProvider = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicManagerFactory"/> class.
        /// </summary>
        /// <param name="scopeSupportProvider">The scope support provider.</param>
        public DynamicManagerFactory(IScopeSupportProvider scopeSupportProvider)
        {
            // Instances are resolved per call through this provider, so the factory holds no
            // managers itself.
            this._scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// Creates the specified entity code.
        /// </summary>
        /// <param name="entityCode">The entity code.</param>
        /// <returns></returns>
        public IDynamicManagerContract Create(EntityCode entityCode)
        {
            // An entity code with no mapped manager type is reported as null rather than an
            // exception, so callers must check the result.
            var managerType = ManagerContractHelper.ManagerTypeByEntityCode(entityCode);
            if (managerType == null)
            {
                return null;
            }
            // The cast yields null both when the scope has no instance and when the resolved
            // object does not implement IManagerContract, so either case returns null instead of
            // throwing.
            var entityManager = _scopeSupportProvider.TryGetInstance(managerType) as IManagerContract;
            if (entityManager == null)
            {
                return null;
            }

            return new DynamicManager(entityManager);
        }
    }
}
