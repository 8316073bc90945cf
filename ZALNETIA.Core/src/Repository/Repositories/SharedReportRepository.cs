/*
 * Gives access to SharedReport items read through ViewSharedReport, with TableSharedReport as the
 * table model and int keys; the constructor only forwards its dependencies to the mapping base.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity;

namespace ZALNETIA.Core.Repository.Repositories
{
#pragma warning disable 1591
    public class SharedReportRepository : DataRepositoryBaseWithMapping<SharedReport, ViewSharedReport, TableSharedReport, int>, ISharedReportRepository
    {
        public SharedReportRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider,mapper, qacRepositoryCache)
        {
        }
    }
}
