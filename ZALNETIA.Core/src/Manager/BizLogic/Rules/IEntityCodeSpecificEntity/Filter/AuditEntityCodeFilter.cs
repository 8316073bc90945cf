using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IEntityCodeSpecificEntity.Filter
{
    /// <summary>
    /// Limits audit rows to the entity code in the request context. When the request is made under
    /// an embedded entity, the rows of that embedded code are listed instead of the parent's.
    /// </summary>
    public class AuditEntityCodeFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IEntityCodeSpecificEntity
    {
        private readonly ILorbevelRequestContext _context;

        public AuditEntityCodeFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            var entityCode = _context.EmbeddedEntityCode != EntityCode.Unknown
                ? _context.EmbeddedEntityCode
                : _context.EntityCode;
            if (entityCode == EntityCode.Unknown)
            {
                return null;
            }

            var code = entityCode.ToString();

            return entity => entity.EntityCode == code;
        }
    }
}
