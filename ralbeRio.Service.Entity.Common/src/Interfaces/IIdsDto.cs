/*
 * Carries several integer identifiers at once in a single array.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IIdsDto
    {
        int[] Ids { get; set; }
    }
}
