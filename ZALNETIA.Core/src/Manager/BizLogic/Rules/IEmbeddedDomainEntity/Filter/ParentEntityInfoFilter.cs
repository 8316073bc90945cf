using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IEmbeddedDomainEntity.Filter
{
    /// <summary>
    /// Limits embedded records (notes, attachments, links ...) to the parent record named by the
    /// request context; with no parent in the context no restriction is applied.
    /// </summary>
    public class ParentEntityInfoFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IEmbeddedDomainEntity
    {
        private readonly ILorbevelRequestContext _context;

        public ParentEntityInfoFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            if (!_context.FKId.HasValue || _context.EntityCode == EntityCode.Unknown)
            {
                return null;
            }

            var fkId = _context.FKId.Value;
            var entityCode = _context.EntityCode.ToString();

            return entity => entity.FKId == fkId && entity.EntityCode == entityCode;
        }
    }
}
