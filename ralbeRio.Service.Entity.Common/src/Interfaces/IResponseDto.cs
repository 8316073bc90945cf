namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO returned by a service, either a single item or a collection of items
    /// </summary>
    public interface IResponseDto
    {
    }
}
