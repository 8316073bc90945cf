namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Attachment manager whose base manager filters by foreign key id and entity code.
    /// </summary>
    public interface IFFkEntCodeFPAttachmentManager : IAttachmentManager
    {
    }
}
