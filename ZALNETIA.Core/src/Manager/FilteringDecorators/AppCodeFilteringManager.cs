using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    /// <summary>
    /// Limits the wrapped manager to the rows of the running application (AppCode of the global
    /// settings), as TestHostDeptIdFilteringManager does by department.
    /// </summary>
    public class AppCodeFilteringManager<TEntity, TId> : ManagerDecoratorBase<TEntity, TId>, IManagerContract<TEntity, TId>
        where TEntity : class, IEntity, IIdentifiableEntity<TId>, IAppCodeSpecificEntity, new()
        where TId : IEquatable<TId>
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public AppCodeFilteringManager(IManagerContract<TEntity, TId> baseManager, IGlobalSettingsProvider globalSettingsProvider)
            : base(baseManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
        }

        protected override Expression<Func<TEntity, bool>> Filter
        {
            get
            {
                // Copied into a local so the lambda captures the value, not the provider.
                var appCode = _globalSettingsProvider.AppCode;
                return entity => entity.AppCode == appCode;
            }
        }
    }
}
