namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that return data for a specific object. 
    /// </summary>
    public interface IRequestById<TId> : IRequestDto
    {
        /// <summary>
        /// The unique identifier of the object
        /// </summary>
        TId Id { get; set; }
    }
}
