/*
 * Limits test run results to the TestRunItemId held in the request context, and returns no filter
 * expression when the context has none.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Filter
{
    public class CurrentTestRunItemIdFilter : IBizFilterRule<ZALNETIA.Common.Domain.TestRunResult>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public CurrentTestRunItemIdFilter(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        public Expression<Func<ZALNETIA.Common.Domain.TestRunResult, bool>> Filter()
        {
            var testRunItemId = _lorbevelRequestContext.TestRunItemId;

            if (testRunItemId == null)
                return null;

            // The id is read once when Filter runs, and the expression compares against that
            // captured value.
            return entity => entity.TestRunItemId == testRunItemId;
        }
    }
}
