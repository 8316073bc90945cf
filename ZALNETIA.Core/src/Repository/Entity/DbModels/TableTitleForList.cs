/*
 * Declares the OrmLite row type for dbo.TitleForLists. Each row pairs a ListTypeCode and DeptId
 * with up to seven text values, Value1 through Value7, which this type stores without naming or
 * checking them.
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
  /// Maps the dbo.TitleForLists table through OrmLite.
  /// </summary>
  [Alias("TitleForLists")]
  [Schema("dbo")]
  public class TableTitleForList : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The Alias maps Id to TitleForListId, and AutoIncrement leaves the number to the database on
    /// insert.
    /// </summary>
    [Alias("TitleForListId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string ListTypeCode { get; set; }

    [Required]
    public int DeptId { get; set; }

    /// <summary>
    /// The seven Value columns are independent nullable strings, and each maps to the column of its
    /// own name.
    /// </summary>
    public string Value1 { get; set; }

    public string Value2 { get; set; }

    public string Value3 { get; set; }

    public string Value4 { get; set; }

    public string Value5 { get; set; }

    public string Value6 { get; set; }

    public string Value7 { get; set; }

    /// <summary>
    /// Unlike most tables in this folder, DateUpdated and UpdateUserId are nullable here, so a row
    /// may carry no update stamp at all.
    /// </summary>
    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }
  }
}
