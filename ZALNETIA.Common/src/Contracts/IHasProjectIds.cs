/*
 * Marks objects that carry several project ids as an int array.
 */
namespace ZALNETIA.Common.Contracts
{
    public interface IHasProjectIds
    {
        int[] ProjIds { get; set; }
    }
}
