using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRunItem.Filter
{
    /// <summary>
    /// REST requests name the run either in the request's TestRunId or, for routes nested under a
    /// test run, as the parent FKId; run items are limited to that run. Without either, nothing
    /// is restricted.
    /// </summary>
    public class CurrentTestRunIdFilterForRest : IBizFilterRule<ZALNETIA.Common.Domain.TestRunItem>
    {
        private readonly ILorbevelRequestContext _context;

        public CurrentTestRunIdFilterForRest(ILorbevelRequestContext context)
        {
            _context = context;
        }

        public Expression<Func<ZALNETIA.Common.Domain.TestRunItem, bool>> Filter()
        {
            var testRunId = _context.TestRunId
                ?? (_context.EntityCode == EntityCode.TestRuns ? _context.FKId : null);
            if (!testRunId.HasValue)
            {
                return null;
            }

            var id = testRunId.Value;
            return x => x.TestRunId == id;
        }
    }
}
