/*
 * Contract for DTOs scoped to a project by integer ProjectId.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IProjectSpecificDto
    {
        int ProjectId { get; set; }
    }
}
