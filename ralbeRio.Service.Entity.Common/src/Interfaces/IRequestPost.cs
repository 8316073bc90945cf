namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that create a new entity
    /// </summary>
    public interface IRequestPost : IRequestDto
    {
    }
}
