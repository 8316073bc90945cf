/*
 * Marks objects tied to one test run by a non-nullable integer id.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasTestRunId
    {
        int TestRunId { get; set; }
    }
}
