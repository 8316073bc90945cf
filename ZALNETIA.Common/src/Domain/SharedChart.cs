using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Filter settings saved with a shared chart. Every setting except ShowValues is nullable or a
    /// string, so an unset filter stays apart from id 0. ParamValue may hold several
    /// comma-separated values for an IN or NOT IN clause. DateBegin and DateEnd are strings, not
    /// DateTime.
    /// </summary>
    public class SharedChartParameters: IEntity
    {
        /// <summary>
        /// Selected QA Filter
        /// </summary>
        public int? FilterId { get; set; }
        /// <summary>
        /// A string parameter that can be used with the query defined in the gallery, you can use multiple values (comma separated) in combination with SQL NOT IN/NOT IN clause
        /// </summary>
        public string ParamValue { get; set; }
        /// <summary>
        /// Date Range Selection
        /// </summary>
        public string DateBegin { get; set; }
        /// <summary>
        /// Date Range Selection
        /// </summary>
        public string DateEnd { get; set; }
        /// <summary>
        /// Show Values on Pie Charts
        /// </summary>
        public bool ShowValues { get; set; }
        /// <summary>
        /// Selected Project Folder
        /// </summary>
        public int? FolderId { get; set; }
        /// <summary>
        /// Selected Release
        /// </summary>
        public int? ReleaseId { get; set; }
        /// <summary>
        /// Selected Configuration
        /// </summary>
        public int? ConfigId { get; set; }
    }

    /// <summary>
    /// Chart link that can be shared publicly through its Guid Token, not through Id. LastAccess
    /// stays null until the first access and AccessCount counts accesses. IsActive decides whether
    /// the link can be published. CreatedBy is nullable, so a link may have no recorded creator.
    /// </summary>
    public class SharedChart: IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Project the chart was created in
        /// </summary>
        public int ProjectId { get; set; }
        /// <summary>
        /// Organization User 
        /// </summary>
        public int DeptId { get; set; }
        /// <summary>
        /// Token used for public sharing
        /// </summary>
        public Guid Token { get; set; }
        /// <summary>
        /// Gallery Id
        /// </summary>
        public int GalleryItemId{ get; set; }
        /// <summary>
        /// Chart Parameters
        /// </summary>
        public SharedChartParameters ChartParameters{ get; set; }
        /// <summary>
        /// User who created the shared chart link
        /// </summary>
        public int? CreatedBy { get; set; }
        /// <summary>
        /// Date/Time the shared chart link was created
        /// </summary>
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// Date/Time the shared chart link was last accessed
        /// </summary>
        public DateTime? LastAccess { get; set; }
        /// <summary>
        /// How many times has this shared chart link been accessed?
        /// </summary>
        public int AccessCount { get; set; }
        /// <summary>
        /// Shared chart link available for publishing; otherwise false
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Display name for CreatedBy.
        /// </summary>
        public string CreatedByName { get; set; }
        /// <summary>
        /// Display caption for GalleryItemId, kept apart from the chart's own ChartCaption.
        /// </summary>
        public string GalleryItemCaption { get; set; }
        /// <summary>
        /// Chart Caption
        /// </summary>
        public string ChartCaption { get; set; }
    }
}
