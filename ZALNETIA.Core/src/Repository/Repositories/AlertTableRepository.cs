/*
 * Gives access to alerts read and written directly against TableAlert with int keys, unlike
 * AlertRepository, which reads through ViewAlert and adds through a stored procedure; only the
 * constructor is defined here.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Repository.Entity;

namespace ZALNETIA.Core.Repository.Repositories
{
#pragma warning disable 1591
    public class AlertTableRepository : DataRepositoryBaseWithMapping<Alert, TableAlert, int>, IAlertTableRepository
    {
        public AlertTableRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
        
    }
}
