/*
 * Carries an optional linked item identifier, which can be left null.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface ILinkedItemId
    {
        int? LinkedItemId { get; set; }
    }
}
