namespace AlmeVia.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// Marks DTOs that a service returns, single items and collections alike.
    /// </summary>
    public interface IResponseDto
    {
    }
}
