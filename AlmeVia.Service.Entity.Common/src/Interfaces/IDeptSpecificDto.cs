/*
 * Contract for DTOs tied to a department by integer DeptId.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IDeptSpecificDto
    {
        int DeptId { get; set; }
    }
}
