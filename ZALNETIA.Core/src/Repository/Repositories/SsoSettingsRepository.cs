/*
 * Exposes SsoSetting domain objects backed by TableSSOSetting rows with int keys, handing all data
 * access, mapping and caching work to the shared mapping base class.
 */
namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Caching;
    using Contracts.Repository;
    using Entity.DbModels;

    public class SsoSettingsRepository : DataRepositoryBaseWithMapping<SsoSetting, TableSSOSetting, int>, ISsoSettingsRepository
    {
        public SsoSettingsRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper,
            IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
