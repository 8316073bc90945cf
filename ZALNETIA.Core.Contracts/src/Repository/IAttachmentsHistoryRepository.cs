using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for attachments history records, keyed by Guid.
    /// </summary>
    public interface IAttachmentsHistoryRepository : IDataRepository<AttachmentsHistory, Guid>
    {
    }
}
