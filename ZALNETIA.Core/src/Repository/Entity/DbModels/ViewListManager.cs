/*
 * Describes one list manager definition as a row of a view. It holds app and list type codes, a
 * group, visibility, the separator text for list data, captions and behaviours, plus audit columns
 * and the updating user's name. Id reads the ListManagerId column through its alias.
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
  /// Maps the dbo.View_ListManager view through OrmLite.
  /// </summary>
  [Alias("View_ListManager")]
  [Schema("dbo")]
  public class ViewListManager : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("ListManagerId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    public string ListTypeCode { get; set; }

    [NotUpdatableField]
    public string ListName { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// GroupId is nullable here, while ViewList requires its own GroupId.
    /// </summary>
    public int? GroupId { get; set; }

    public string GroupType { get; set; }

    public string ListVisibility { get; set; }

    /// <summary>
    /// ListDataSeparatedBy is a string, so the separator may be more than one character; the class
    /// does no splitting itself.
    /// </summary>
    public string ListDataSeparatedBy { get; set; }

    public string ListCaption { get; set; }

    public string ListEditCaption { get; set; }

    public string ListBehaviors { get; set; }

    /// <summary>
    /// Compute makes OrmLite leave DateCreated out of inserts and updates; unlike on ViewList it is
    /// required and non-nullable here.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    public string Title { get; set; }
  }
}
