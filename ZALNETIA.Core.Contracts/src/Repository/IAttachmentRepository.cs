using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for file attachment records, keyed by int.
    /// </summary>
    public interface IAttachmentRepository : IDataRepository<FileAttachment, int>
    {
    }
}
