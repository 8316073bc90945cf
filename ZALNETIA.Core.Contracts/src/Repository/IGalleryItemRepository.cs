using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for gallery item records, keyed by int.
    /// </summary>
    public interface IGalleryItemRepository : IDataRepository<GalleryItem, int>
    {
    }
}
