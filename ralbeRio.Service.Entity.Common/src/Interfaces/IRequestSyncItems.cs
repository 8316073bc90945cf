namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that return the synchronization items (links to items of an
    /// integrated system) of one entity
    /// </summary>
    public interface IRequestSyncItems : IRequestDto
    {
    }
}
