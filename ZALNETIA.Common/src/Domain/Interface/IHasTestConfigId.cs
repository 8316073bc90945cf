/*
 * Marks objects with an optional test configuration id, which is null when unset.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasTestConfigId
    {
        int? TestConfigId { get; set; }
    }
}
