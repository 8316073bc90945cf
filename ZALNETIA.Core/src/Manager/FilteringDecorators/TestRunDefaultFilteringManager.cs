/*
 * Limits TestRun entities seen through the wrapped manager to the current user's pending runs on
 * the current test host, by supplying ManagerDecoratorBase with a Filter predicate.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager.FilteringDecorators
{
    [Obsolete("Biz rules and filters should be used instead, all filtering decorators should be removed eventually")]
    public class TestRunDefaultFilteringManager : ManagerDecoratorBase<TestRun, int>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public TestRunDefaultFilteringManager(IManagerContract<TestRun, int> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<TestRun, bool>> Filter
        {
            get
            {
                var userId = _lorbevelRequestContext.UserId;
                var testHostId = _lorbevelRequestContext.TestHostId;
                // All four conditions must hold. The status is compared as the exact text
                // "Awaiting Run". Runs with zero tests are excluded. User and host come from the
                // captured locals above.
                return t => t.StatusCode == "Awaiting Run" && t.CreateUserId == userId && t.NbrTests > 0 && t.HostId == testHostId;
            }
        }
   }
}
