/*
 * Contract for DTOs that carry a Permissions object in __permissions.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface IAclGroupDto
    {
        Permissions __permissions { get; set; }
    }
}
