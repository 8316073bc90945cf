/*
 * Marks entities that belong to one project through an integer ProjectId.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IProjectSpecificDomainEntity
    {
        int ProjectId { get; set; }
    }
}
