/*
 * Request contract for paged listing, where Offset and Limit may both be absent.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IRequestAll : IRequestDto
    {
        int? Offset { get; set; }

        int? Limit { get; set; }
    }
}
