using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestId.Filter
{
    /// <summary>
    /// Restricts lists to the test named by the request context (a request made under a test); in
    /// any other request no restriction is applied.
    /// </summary>
    public class CurrentTestIdFilter<TEntity> : IBizFilterRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IHasTestId
    {
        private readonly ILorbevelRequestContext _context;

        public CurrentTestIdFilter(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            if (_context.EntityCode != EntityCode.Test || !_context.FKId.HasValue)
            {
                return null;
            }

            var testId = _context.FKId.Value;

            return entity => entity.TestId == testId;
        }
    }
}
