/*
 * Describes one custom field definition row: its entity code, type, size, rule, group, lookup and
 * run-screen options. It also carries audit columns marked DoNotCopyToRecordset.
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
  /// Maps the dbo.CustomFields table through OrmLite.
  /// </summary>
  [Alias("CustomFields")]
  [Schema("dbo")]
  public class TableCustomField : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Stored as FieldId. Because of AutoIncrement, OrmLite leaves this value out of the INSERT and
    /// the database picks it.
    /// </summary>
    [Alias("FieldId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string EntityCode { get; set; }

    public string FieldType { get; set; }

    [Required]
    public int FieldSize { get; set; }

    public string FieldRule { get; set; }

    [Required]
    public int GroupId { get; set; }

    public string IsRequired { get; set; }

    public string LookupName { get; set; }

    public string IsInternalUseOnly { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// With Compute, OrmLite leaves DateCreated out of the INSERT and UPDATE statements it builds,
    /// so the stored value is not overwritten from this property.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// Nullable bools map to nullable columns, so null here means no value was stored, which is not
    /// the same as false.
    /// </summary>
    public bool? ShowOnRunScreen { get; set; }

    public bool? IsRequiredOnRunScreen { get; set; }

    public string CustomSql { get; set; }

    public string Values { get; set; }

    public bool? SortValues { get; set; }

    [Required]
    public int CustomFieldNbr { get; set; }

    public string FieldName { get; set; }
  }
}
