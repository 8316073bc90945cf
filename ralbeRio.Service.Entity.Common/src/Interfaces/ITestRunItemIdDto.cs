/*
 * Two interfaces, each carrying one required integer: a test run id or a test run item id.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface ITestRunIdDto
    {
        int TestRunId { get; set; }
    }

    public interface ITestRunItemIdDto
    {
        int TestRunItemId { get; set; }
    }
}
