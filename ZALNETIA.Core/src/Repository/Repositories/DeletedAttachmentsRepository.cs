/*
 * Exposes deleted file attachments as FileAttachment objects, mapped from the deleted-attachments
 * table model with int keys; all operations come from the generic base, which receives the
 * constructor's dependencies unchanged.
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
    public class DeletedAttachmentsRepository : DataRepositoryBaseWithMapping<FileAttachment, TableAttachmentsDeleted, int>, IDeletedAttachmentsRepository
    {
        public DeletedAttachmentsRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
