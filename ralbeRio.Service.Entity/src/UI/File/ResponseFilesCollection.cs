using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.File
{
    /// <summary>
    /// The attachments of an entity; paging metadata comes from the base class.
    /// </summary>
    public class ResponseFilesCollection : CollectionResponseBase<FileResponse>, IRelatedTo<FileAttachment>
    {
    }
}
