using System;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for the file attachment history records; also serves as the generic history contract for FileAttachment.
    /// </summary>
    public interface IAttachmentsHistoryManager : IManagerContract<AttachmentsHistory, Guid>, IHistoryManager<AttachmentsHistory, FileAttachment>
    {
    }
}
