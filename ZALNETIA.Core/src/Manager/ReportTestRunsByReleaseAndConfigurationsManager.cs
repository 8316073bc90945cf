/*
 * Wraps an inner manager for ReportTestRunsByReleaseAndConfiguration rows through
 * ManagerDecoratorBase. Its Filter is a get-only auto-property that is never assigned here, so it
 * always reads null.
 */
using ZALNETIA.Common.Domain.Views.Report;
using System;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{

    public class ReportTestRunsByReleaseAndConfigurationsManager : ManagerDecoratorBase<ReportTestRunsByReleaseAndConfiguration, int>, IReportTestRunsByReleaseAndConfigurationManager
    {
        public ReportTestRunsByReleaseAndConfigurationsManager(IManagerContract<ReportTestRunsByReleaseAndConfiguration, int> baseManager) : base(baseManager)
        {
        }

     
        protected override Expression<Func<ReportTestRunsByReleaseAndConfiguration, bool>> Filter
        {
            get;
        }
    }
}
