namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to entities that are inside folders, such as Test Cases
    /// </summary>
    public interface IFolderIdDto
    {
        /// <summary>
        /// The unique identifier of the test case's folder
        /// </summary>
        int? FolderId { get; set; }
    }
    
    /// <summary>
    /// DTO specific to entities that are inside folders, such as Test Cases
    /// </summary>
    public interface IFolderDto : IFolderIdDto
    {
        /// <summary>
        /// The test case folder name
        /// </summary>
        string FolderName { get; set; }
    }
}
