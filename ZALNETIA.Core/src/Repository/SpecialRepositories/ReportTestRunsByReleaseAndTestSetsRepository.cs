/*
 * Gives access to ReportTestRunsByReleaseAndTestSet rows backed by
 * ReportXTestRunsByReleaseAndTestSet through the int-keyed mapping base, with NullType<int> in the
 * table-model position; the constructor only forwards dependencies.
 */
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ReportTestRunsByReleaseAndTestSet = ZALNETIA.Common.Domain.Views.Report.ReportTestRunsByReleaseAndTestSet;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class ReportTestRunsByReleaseAndTestSetsRepository : DataRepositoryBaseWithIntIdWithMapping<ReportTestRunsByReleaseAndTestSet, ReportXTestRunsByReleaseAndTestSet, NullType<int>>, IReportTestRunsByReleaseAndTestSetsRepository
    {
        public ReportTestRunsByReleaseAndTestSetsRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper, 
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
