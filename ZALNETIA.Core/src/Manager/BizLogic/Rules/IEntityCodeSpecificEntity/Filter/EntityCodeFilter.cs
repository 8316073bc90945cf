using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter
{
    /// <summary>
    /// Limits queries to records of the entity code in the request context; without a code no
    /// restriction is applied.
    /// </summary>
    public class EntityCodeFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IEntityCodeSpecificEntity
    {
        private readonly ILorbevelRequestContext _context;

        public EntityCodeFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            if (_context.EntityCode == EntityCode.Unknown)
            {
                return null;
            }

            var entityCode = _context.EntityCode.ToString();

            return entity => entity.EntityCode == entityCode;
        }
    }
}
