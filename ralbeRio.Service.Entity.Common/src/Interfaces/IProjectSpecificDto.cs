namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to entities that only exist within projects.
    /// </summary>
    /// <remarks>
    /// This will apply to 99% of the entities as they tend to have a unique identifier on each project that is separate from the other
    /// projects. This allows for end-users to find out the entity without knowing the project it exists at, because all entities have
    /// an unique identifier, but it may not be unique to a project that the user doesn't have access to.
    /// </remarks>
    public interface IProjectSpecificDto
    {
        /// <summary>
        /// ProjectId is one of the properties that HasChanges ignores when it checks whether a
        /// patch changes anything.
        /// </summary>
        int ProjectId { get; set; }
    }
}
