/*
 * Exposes app settings through the generic int-keyed mapped repository, which is parameterised
 * with a view model and a table model. It adds no behaviour beyond handing its dependencies to the
 * base class.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AppSettingRepository : DataRepositoryBaseWithIntIdWithMapping<AppSetting, ViewAppSetting,TableAppSetting>, IAppSettingRepository
    {
        public AppSettingRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
