/*
 * Marks entities that carry an array of custom string values.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface ICustomSpecificDomainEntity
    {
        string[] CustomValues { get; set; }
    }
}
