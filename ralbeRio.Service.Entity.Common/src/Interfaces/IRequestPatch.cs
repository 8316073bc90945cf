namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that update part of an existing entity, addressed by its Id.
    /// Only the properties that are set (not null) are changed; see HasChanges.
    /// </summary>
    /// <typeparam name="TId">The type used to identify the entity that is being updated</typeparam>
    public interface IRequestPatch<TId> : IRequestById<TId>
    {
    }
}
