/*
 * Reuses the Defect domain type for rows of the deleted-bugs table, so deleted defects are read in
 * the same shape as live ones. Only a constructor is declared; all operations come from the base.
 */
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeletedDefectsRepository : DataRepositoryBaseWithMapping<Defect, TableBugsDeleted, int>, IDeletedDefectsRepository
    {
        public DeletedDefectsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
