/*
 * Marks entities that belong to one department through an integer DeptId.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IDeptSpecificDomainEntity
    {
        int DeptId { get; set; }
    }
}
