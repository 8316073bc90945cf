/*
 * Gives access to ReportTestRunsByReleaseAndRequirement rows backed by
 * ReportXTestRunsByReleaseAndRequirement through the int-keyed mapping base, with NullType<int> in
 * the table-model position; the constructor only forwards dependencies.
 */
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class ReportTestRunsByReleaseAndRequirementsRepository : DataRepositoryBaseWithIntIdWithMapping<ReportTestRunsByReleaseAndRequirement, ReportXTestRunsByReleaseAndRequirement, NullType<int>>, IReportTestRunsByReleaseAndRequirementsRepository
    {
        public ReportTestRunsByReleaseAndRequirementsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
