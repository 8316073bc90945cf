/*
 * Maps one gallery item placed on a dashboard page. It holds the item's sort order and the last
 * filter, parameter, date range, folder, release and config values stored for it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  /// <summary>
  /// Maps the dbo.DashboardPageItems table through OrmLite.
  /// </summary>
  [Alias("DashboardPageItems")]
  [Schema("dbo")]
  public class TableDashboardPageItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("DashboardPageItemId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string DashboardPageName { get; set; }

    public string GalleryItemName { get; set; }

    public int SortOrder { get; set; }

    /// <summary>
    /// Unlike most entities here, DateCreated has no Compute or Required marker. OrmLite writes it
    /// on insert, so an unset property goes in as default(DateTime).
    /// </summary>
    public DateTime DateCreated { get; set; }

    public int CreateUserId { get; set; }

    public int? DashboardPageId { get; set; }

    public int? LastFilterId { get; set; }

    public string LastParamValue { get; set; }

    public bool? ShowValues { get; set; }

    /// <summary>
    /// The last date range is kept as two strings, not DateTime, so this mapping does no date
    /// parsing.
    /// </summary>
    public string LastDateBegin { get; set; }

    public string LastDateEnd { get; set; }

    public int? LastFolderId { get; set; }

    public int? LastReleaseId { get; set; }

    public int? LastConfigId { get; set; }
  }
}
