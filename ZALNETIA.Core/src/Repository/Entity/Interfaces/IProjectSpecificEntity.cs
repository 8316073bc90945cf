/*
 * Declares a contract for entities that expose a settable integer ProjectId.
 */
namespace ZALNETIA.Core.Repository.Entity.Interfaces
{
    public interface IProjectSpecificEntity
    {
        int ProjectId { get; set; }
    }
}
