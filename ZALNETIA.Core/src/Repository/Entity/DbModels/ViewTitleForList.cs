/*
 * Holds one row of a list-title view for OrmLite to fill by column name: an entry keyed by
 * TitleForListId, grouped by ListTypeCode, DeptId and GroupId, with a Title and seven free text
 * slots.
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
  /// Maps the dbo.View_TitleForLists view through OrmLite.
  /// </summary>
  [Alias("View_TitleForLists")]
  [Schema("dbo")]
  public class ViewTitleForList : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("TitleForListId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string ListTypeCode { get; set; }

    [Required]
    public int DeptId { get; set; }

    /// <summary>
    /// Value1 through Value7 are plain strings, and nothing in this class ties a slot to a meaning
    /// or a type.
    /// </summary>
    public string Value1 { get; set; }

    public string Value2 { get; set; }

    public string Value3 { get; set; }

    public string Value4 { get; set; }

    public string Value5 { get; set; }

    public string Value6 { get; set; }

    public string Value7 { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    public string Title { get; set; }

    [Required]
    public int GroupId { get; set; }
  }
}
