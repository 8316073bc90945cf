/*
 * Contract for DTOs tied to a test run by integer RunId.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface ITestRunSpecificDto
    {
        int RunId { get; set; }
    }
}
