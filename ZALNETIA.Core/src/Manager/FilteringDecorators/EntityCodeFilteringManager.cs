/*
 * Decorates a manager so that its reads only return entities carrying the request's entity code.
 * Filter rebuilds the predicate from the request context on every read and returns null when the
 * context names no code.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    [Obsolete("Biz rules and filters should be used instead, all filtering decorators should be removed eventually")]
    public class EntityCodeFilteringManager<TEntity> : ManagerDecoratorBase<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, new()
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public EntityCodeFilteringManager(IManagerContract<TEntity, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<TEntity, bool>> Filter
        {
            get
            {
                // As the EntityCode biz filter: without an entity code in the context no
                // restriction is applied.
                if (_lorbevelRequestContext.EntityCode == EntityCode.Unknown)
                {
                    return null;
                }

                var param = Expression.Parameter(typeof(TEntity), "x");
                // The enum is compared by its name as text, so EntityCode on TEntity must be a
                // string property holding that name. A request code named X matches only rows
                // whose EntityCode is the string "X".
                var body = Expression.Equal(Expression.Property(param, "EntityCode"), Expression.Constant(_lorbevelRequestContext.EntityCode.ToString()));
                return Expression.Lambda<Func<TEntity, bool>>(body, param);
            }
        }
    }
}
