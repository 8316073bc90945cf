/*
 * Marks objects that can be switched between active and inactive.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasIsActive
    {
        bool IsActive { get; set; }
    }
}
