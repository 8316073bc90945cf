/*
 * Wraps an inner int-keyed manager for ReportTestRunsByReleaseAndRequirement rows through
 * ManagerDecoratorBase. Filter is an unassigned get-only auto-property and therefore reads null.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class ReportTestRunsByReleaseAndRequirementsManager : ManagerDecoratorBase<ReportTestRunsByReleaseAndRequirement, int>, IReportTestRunsByReleaseAndRequirementsManager
    {
        public ReportTestRunsByReleaseAndRequirementsManager(IManagerContract<ReportTestRunsByReleaseAndRequirement, int> baseManager) : base(baseManager)
        {
        }

        protected override Expression<Func<ReportTestRunsByReleaseAndRequirement, bool>> Filter
        {
            get;
        }
    }
}
