/*
 * Marks entities tagged with an entity code, stored here as a string.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IEntityCodeSpecificEntity
    {
        string EntityCode { get; set; }
    }
}
