/*
 * Marks objects with an optional host id, which is null when there is no host.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasHostId
    {
        int? HostId { get; set; }
    }
}
