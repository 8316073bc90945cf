namespace AlmeVia.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Marks DTOs of requests that retrieve or set data; services and mappers accept only
    /// requests that carry it.
    /// </summary>
    public interface IRequestDto
    {
    }
}
