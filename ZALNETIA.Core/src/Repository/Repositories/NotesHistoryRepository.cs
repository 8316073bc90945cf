/*
 * Repository for notes history, keyed by `Guid` and stored in `TableNotesHistory`. It has no
 * members beyond those of the base class.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class NotesHistoryRepository : DataRepositoryBaseWithMapping<NotesHistory, TableNotesHistory, System.Guid>, INotesHistoryRepository
    {
        public NotesHistoryRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
