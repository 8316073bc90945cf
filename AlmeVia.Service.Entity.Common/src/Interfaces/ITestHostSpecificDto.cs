/*
 * Contract for DTOs tied to a test host by integer HostId.
 */
namespace AlmeVia.Service.Entity.Common.Interfaces
{
    public interface ITestHostSpecificDto
    {
        int HostId { get; set; }
    }
}
