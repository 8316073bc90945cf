/*
 * Marks objects tied to a user by a non-nullable integer id.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasUserId
    {
        int UserId { get; set; }
    }
}
