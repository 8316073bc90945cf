/*
 * Folder link in which the folder id can be set, while the folder name and active state are
 * read-only.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasFolder
    {
        int FolderId { get; set; }

        string FolderName { get; }

        bool FolderIsActive { get; }
    }
}
