/*
 * Decorates a manager so that its reads are restricted by the request's FKId and entity code.
 * Filter combines whichever of the two the context holds into a single predicate, and rebuilds it
 * on every read.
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
    public class FKIdAndEntityCodeFilteringManager<TEntity> : ManagerDecoratorBase<TEntity, int>
        where TEntity : class, IEntity, IIdentifiableEntity<int>, IEntityCodeSpecificEntity, IHasFKId, new()
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public FKIdAndEntityCodeFilteringManager(IManagerContract<TEntity, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<TEntity, bool>> Filter
        {
            get
            {
                // Limits records to one parent: the FKId and entity code of the request. Each part
                // is left out when the context does not carry it.
                var param = Expression.Parameter(typeof(TEntity), "x");
                Expression body = null;

                var fkId = _lorbevelRequestContext.FKId;
                if (fkId.HasValue)
                {
                    // The constant takes the type of fkId.Value, so the FKId property must have
                    // exactly that type for Expression.Equal to accept the pair.
                    body = Expression.Equal(Expression.Property(param, "FKId"), Expression.Constant(fkId.Value));
                }

                if (_lorbevelRequestContext.EntityCode != EntityCode.Unknown)
                {
                    var byCode = Expression.Equal(Expression.Property(param, "EntityCode"), Expression.Constant(_lorbevelRequestContext.EntityCode.ToString()));
                    // Example: FKId 42 with a known code gives x => x.FKId == 42 && x.EntityCode
                    // == the code's name. With only one of the two present, only that comparison
                    // is used. With neither, body stays null and the property returns null,
                    // meaning no filter.
                    body = body == null ? byCode : Expression.AndAlso(body, byCode);
                }

                return body == null ? null : Expression.Lambda<Func<TEntity, bool>>(body, param);
            }
        }
    }
}
