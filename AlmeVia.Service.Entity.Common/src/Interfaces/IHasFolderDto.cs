/*
 * Contract for DTOs in a folder; FolderId is optional and FolderName is free text.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IHasFolderDto
    {
        int? FolderId { get; set; }

        string FolderName { get; set; }
    }
}
