/*
 * Contract for DTOs identified by a single integer Id.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IIdentifiableDto
    {
        int Id { get; set; }
    }
}
