/*
 * Places one gallery item on a dashboard page at a sort position, referring to the page by name
 * and optionally by id. It also keeps the settings last used for that item: filter, parameter
 * value, date range, folder, release, configuration and the show-values flag. Each of these is
 * nullable or a string, so an item can exist with none of them set.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// DashboardPageItem
    /// </summary>
    public class DashboardPageItem : IEntity, IIdentifiableEntity<int>, IHasDateCreated
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// DashboardPageName
        /// </summary>
        public string DashboardPageName { get; set; }

        /// <summary>
        /// GalleryItemName
        /// </summary>
        public string GalleryItemName { get; set; }

        /// <summary>
        /// SortOrder
        /// </summary>
        public int SortOrder { get; set; }

        /// <summary>
        /// DateCreated
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// CreateUserId
        /// </summary>
        public int CreateUserId { get; set; }

        public int? DashboardPageId { get; set; }

        public int? LastFilterId { get; set; }

        public string LastParamValue { get; set; }
        public bool? ShowValues { get; set; }

        /// <summary>
        /// The range bounds are kept as strings rather than DateTime, so they hold whatever text
        /// was stored, and any parsing is up to the reader.
        /// </summary>
        public string LastDateBegin { get; set; }

        public string LastDateEnd { get; set; }

        public int? LastFolderId { get; set; }

        public int? LastReleaseId { get; set; }
        public int? LastConfigId { get; set; }
    }
}
