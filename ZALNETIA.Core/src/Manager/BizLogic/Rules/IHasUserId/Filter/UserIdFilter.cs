/*
 * Supplies the predicate that limits queries of user-bound entities to rows whose UserId is the
 * requesting user's.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasUserId.Filter
{
    /// <summary>
    /// Limits queries to the records of the requesting user.
    /// </summary>
    public class UserIdFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasUserId
    {
        private readonly ILorbevelRequestContext _context;

        public UserIdFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            // Read once into a local, so the expression carries the value instead of reading the
            // context on each evaluation.
            var userId = _context.UserId;

            return entity => entity.UserId == userId;
        }
    }
}
