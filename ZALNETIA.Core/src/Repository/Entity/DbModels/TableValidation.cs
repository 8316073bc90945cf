/*
 * Declares the OrmLite row type for dbo.Validations. Its rows are code and description pairs
 * scoped by AppCode, ValidationType and ProjId, with two grouping fields and a SortOrder that
 * gives their order.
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
  /// Maps the dbo.Validations table through OrmLite.
  /// </summary>
  [Alias("Validations")]
  [Schema("dbo")]
  public class TableValidation : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("ValidationId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    public string ValidationType { get; set; }

    public string Code { get; set; }

    public string Description { get; set; }

    public string Grouping1 { get; set; }

    public string Grouping2 { get; set; }

    /// <summary>
    /// SortOrder is a Required int, and an unset one stores 0. This type does not keep values
    /// unique within a ValidationType.
    /// </summary>
    [Required]
    public int SortOrder { get; set; }

    /// <summary>
    /// IsActive and IsNonStandard are strings, not bools, so their values are compared as text.
    /// </summary>
    public string IsActive { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// Marked Compute, so OrmLite leaves DateCreated out of its INSERT and UPDATE statements and
    /// only reads back the value the database holds.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public string IsNonStandard { get; set; }

    public string Description2 { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
