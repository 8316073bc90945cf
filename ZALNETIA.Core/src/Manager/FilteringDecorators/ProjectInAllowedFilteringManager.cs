/*
 * Restricts what a wrapped manager works with to entities whose ProjectId is among the current
 * request's allowed projects. It does this by giving ManagerDecoratorBase a Filter predicate. The
 * predicate is rebuilt from the request context each time the property is read, so it follows the
 * context's current AllowedProjects.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    [Obsolete("Biz rules and filters should be used instead, all filtering decorators should be removed eventually")]
    public class ProjectInAllowedFilteringManager<TEntity> : ManagerDecoratorBase<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, new()
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public ProjectInAllowedFilteringManager(IManagerContract<TEntity, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<TEntity, bool>> Filter
        {
            get
            {
                // The ids are copied into a list so the expression captures a fixed set of values
                // rather than the context.
                var allowedList = _lorbevelRequestContext.AllowedProjects.Select(x => x.ProjectId).ToList();

                // When the request has no allowed projects, the filter matches no entity at all.
                if (!allowedList.Any())
                {
                    return x => false;
                }

                // Builds x => Enumerable.Contains(allowedList, x.ProjectId) by hand because
                // TEntity is generic. For example, allowed projects 3 and 7 give a predicate that
                // is true only for ProjectId 3 or 7. ProjectId is found by name at runtime.
                // Expression.Property throws ArgumentException if TEntity has no such property.
                // Expression.Call throws if the list's element type differs from ProjectId's type.
                var param = Expression.Parameter(typeof(TEntity), "x");
                var memberAccess = Expression.Property(param, "ProjectId");
                var containsExpr = Expression.Call(typeof(Enumerable), "Contains", new[] { memberAccess.Type }, Expression.Constant(allowedList), memberAccess);
                return Expression.Lambda<Func<TEntity, bool>>(containsExpr, param);
            }
        }
    }
}
