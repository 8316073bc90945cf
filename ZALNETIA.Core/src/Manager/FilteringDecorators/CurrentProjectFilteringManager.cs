/*
 * Decorates a manager so that its reads are limited to the request's current project. The Filter
 * property builds a predicate on the entity's ProjectId from the request context each time it is
 * read, or returns null for no restriction.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    [Obsolete("Biz rules and filters should be used instead, all filtering decorators should be removed eventually")]
    public class CurrentProjectFilteringManager<TEntity> : ManagerDecoratorBase<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, new()
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CurrentProjectFilteringManager(IManagerContract<TEntity, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<TEntity, bool>> Filter
        {
            get
            {
                // As the CurrentProject biz filter: a ProjId of -1 means all projects.
                var projId = _lorbevelRequestContext.ProjId;
                if (projId == -1)
                {
                    return null;
                }

                // Built by hand so ProjectId is read from TEntity itself, as in
                // ProjectInAllowedFilteringManager; it reads as x => x.ProjectId == projId.
                var param = Expression.Parameter(typeof(TEntity), "x");
                // Expression.Property throws if TEntity has no ProjectId property. The constant is
                // created with the property's own type because Expression.Equal needs both sides
                // to have the same type. For example, an int? ProjectId gets projId converted to
                // int?.
                var memberAccess = Expression.Property(param, "ProjectId");
                var body = Expression.Equal(memberAccess, Expression.Constant(projId, memberAccess.Type));
                return Expression.Lambda<Func<TEntity, bool>>(body, param);
            }
        }
    }
}
