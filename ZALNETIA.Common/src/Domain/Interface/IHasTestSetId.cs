/*
 * Marks objects tied to one test set by a non-nullable integer id.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasTestSetId
    {
        int TestSetId { get; set; }
    }
}
