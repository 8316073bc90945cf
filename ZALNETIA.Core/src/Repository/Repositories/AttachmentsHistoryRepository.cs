/*
 * Exposes attachment history records through the generic Guid-keyed mapped repository, using a
 * single table model for storage. It adds nothing beyond passing its dependencies to the base
 * class.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class AttachmentsHistoryRepository : DataRepositoryBaseWithMapping<AttachmentsHistory, TableAttachmentsHistory, Guid>, IAttachmentsHistoryRepository
    {
        public AttachmentsHistoryRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
