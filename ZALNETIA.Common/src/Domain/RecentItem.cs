using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Attributes;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity representing Recent Items menu that QuickBuild dynamically builds
    /// </summary>
    public class RecentItem: IEntity
    {
        /// <summary>gets/sets Id</summary>
        public int Id { get; set; }

        /// <summary>gets/sets Title</summary>
        public string Title { get; set; }
    }
}
