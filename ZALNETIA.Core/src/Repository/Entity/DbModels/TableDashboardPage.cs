/*
 * Maps a dashboard page row: its name and caption, owning department, user and optional project,
 * sort order, and audit columns. Its active and public flags are kept as strings.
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
  /// Maps the dbo.DashboardPages table through OrmLite.
  /// </summary>
  [Alias("DashboardPages")]
  [Schema("dbo")]
  public class TableDashboardPage : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Stored as DashboardPageId. TableDashboardPageItem refers back to this value through its
    /// nullable DashboardPageId.
    /// </summary>
    [Alias("DashboardPageId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    [Required]
    public int DeptId { get; set; }

    public string DashboardPageName { get; set; }

    public string DashboardPageCaption { get; set; }

    /// <summary>
    /// Nullable, so pages with no stored order read back as null, and sorting code must handle that
    /// case.
    /// </summary>
    public int? SortOrder { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [Required]
    public int CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public string SecurityEntity { get; set; }

    [Required]
    public int UserId { get; set; }

    public int? ProjId { get; set; }

    /// <summary>
    /// isActive and isPublic are text columns, not bools, so any check on them compares strings.
    /// </summary>
    public string isActive { get; set; }

    public string isPublic { get; set; }
  }
}
