/*
 * Gives access to ListAlert items read through ViewBaseAlert, the view AlertRepository.Add reads
 * back after inserting, with TableAlert as the table model and int keys; only the constructor is
 * defined.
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
    public class ListAlertRepository : DataRepositoryBaseWithMapping<ListAlert, ViewBaseAlert, TableAlert, int>, IListAlertRepository
    {
        public ListAlertRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
