/*
 * Maps the deleted notes table to Note objects with int keys, so callers reach deleted notes
 * through the generic mapped repository base; the class adds no members of its own.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeletedNotesRepository : DataRepositoryBaseWithMapping<Note, TableNotesDeleted, int>, IDeletedNotesRepository
    {
        public DeletedNotesRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }

    }
}
