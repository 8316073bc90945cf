namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to entities that can be in a release
    /// </summary>
    public interface IReleaseIdDto
    {
        /// <summary>
        /// The instance's current project release
        /// </summary>
        int? ReleaseId { get; set; }
    }
    
    /// <summary>
    /// DTO specific to entities that can be in a release
    /// </summary>
    public interface IReleaseDto : IReleaseIdDto
    {
        /// <summary>
        /// The type of release the user wants to see (e.g: ALL, RELEASED)
        /// </summary>
        string ReleaseType { get; set; }
    }
    
}
