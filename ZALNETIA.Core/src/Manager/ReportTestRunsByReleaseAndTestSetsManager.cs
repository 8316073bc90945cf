/*
 * Wraps an inner manager for ReportTestRunsByReleaseAndTestSet rows through ManagerDecoratorBase.
 * The get-only Filter is never set in this class, so it reads null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ReportTestRunsByReleaseAndTestSetsManager : ManagerDecoratorBase<ReportTestRunsByReleaseAndTestSet, int>, IReportTestRunsByReleaseAndTestSetsManager
    {
        public ReportTestRunsByReleaseAndTestSetsManager(IManagerContract<ReportTestRunsByReleaseAndTestSet, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<ReportTestRunsByReleaseAndTestSet, bool>> Filter
        {
            get;
        }
    }
}
