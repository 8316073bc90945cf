/*
 * Builds a query filter that limits entities to the test run named in the request context, and
 * returns null instead of an expression when the context has no test run.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasTestRunId.Filter
{
    public class CurrentTestRunIdFilter<TEntity> : IBizFilterRule<TEntity>
        where TEntity : class, IEntity, ZALNETIA.Common.Domain.Interface.IHasTestRunId
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CurrentTestRunIdFilter(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Expression<Func<TEntity, bool>> Filter()
        {
            // The test run id is read once into a local, so the expression compares against the
            // value current when Filter is called.
            var testRunId = _lorbevelRequestContext.TestRunId;
            if (!testRunId.HasValue)
            {
                return null;
            }

            return entity => entity.TestRunId == testRunId;
        }
    }
}
