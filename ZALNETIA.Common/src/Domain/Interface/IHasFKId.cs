/*
 * Marks objects that point to a parent record by FKId. It is non-nullable here, unlike the
 * nullable FKId in the request context.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasFKId
    {
        int FKId { get; set; }
    }
}
