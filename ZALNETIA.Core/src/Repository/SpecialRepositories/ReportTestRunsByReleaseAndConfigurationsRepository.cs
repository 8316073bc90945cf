/*
 * Gives access to ReportTestRunsByReleaseAndConfiguration rows backed by
 * ReportXTestRunsByReleaseAndConfiguration through the int-keyed mapping base, with NullType<int>
 * in the table-model position; the constructor only forwards its three dependencies to the base.
 */
using AutoMapper;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Views.Report;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class ReportTestRunsByReleaseAndConfigurationsRepository : DataRepositoryBaseWithIntIdWithMapping<ReportTestRunsByReleaseAndConfiguration, ReportXTestRunsByReleaseAndConfiguration, NullType<int>>, IReportTestRunsByReleaseAndConfigurationRepository
    {
        public ReportTestRunsByReleaseAndConfigurationsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
