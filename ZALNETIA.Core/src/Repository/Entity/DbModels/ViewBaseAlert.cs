/*
 * Declares the OrmLite type that reads rows of the dbo.View_BaseAlerts view. Each row is an alert
 * for a user and entity, with its rule, watched column, message and delivery flags, plus the user
 * and entity names the view returns.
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
  /// Maps the dbo.View_BaseAlerts view through OrmLite.
  /// </summary>
  [Alias("View_BaseAlerts")]
  [Schema("dbo")]
  public class ViewBaseAlert : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// There is no AutoIncrement here, because the key comes from the view's AlertId column.
    /// OrmLite treats it as an ordinary value rather than one the database generates.
    /// </summary>
    [Alias("AlertId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    [Required]
    public int UserId { get; set; }

    public string EntityCode { get; set; }

    public string Title { get; set; }

    public string Description { get; set; }

    public string EventRule { get; set; }

    /// <summary>
    /// ColName, UserName and EntityName carry NotUpdatableField, while the other columns of this
    /// view do not.
    /// </summary>
    [NotUpdatableField]
    public string ColName { get; set; }

    public string OnUpdateValue { get; set; }

    public string AlertMessage { get; set; }

    public string ListTypeCode { get; set; }

    [Required]
    public int DeptId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    /// <summary>
    /// The three delivery flags are strings, whereas IsEmailForAllProjects below is a bool, so the
    /// two kinds are tested differently.
    /// </summary>
    public string IsEmail { get; set; }

    public string IsInbox { get; set; }

    public string IsFax { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public string GroupType { get; set; }

    /// <summary>
    /// GroupId is a Required int, so an alert with no group set stores 0, not NULL.
    /// </summary>
    [Required]
    public int GroupId { get; set; }

    [NotUpdatableField]
    public string EntityName { get; set; }

    [Required]
    public bool IsEmailForAllProjects { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
