/*
 * Marks objects optionally tied to a release, with null meaning no release.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasReleaseId
    {
        int? ReleaseId { get; set; }
    }
}
