/*
 * Marks objects tied to one test by a non-nullable integer id.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasTestId
    {
        int TestId { get; set; }
    }
}
