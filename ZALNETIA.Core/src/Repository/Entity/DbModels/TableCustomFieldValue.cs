/*
 * Stores one row of custom field values for a record. EntityCode and FKId point at the owning
 * record, and the eighty string columns Custom11 through Custom90 hold the values, one column per
 * slot. Every value column is a plain string, so whatever type a field has, its value is kept here
 * as text and any conversion happens outside this class. TableCustomFieldValuesDeleted declares
 * the same columns, so a row can be copied between the two by matching property names.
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
  /// Maps the dbo.CustomFieldValues table through OrmLite.
  /// </summary>
  [Alias("CustomFieldValues")]
  [Schema("dbo")]
  public class TableCustomFieldValue : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Mapped to CustomFieldValueId and filled by the database on insert because of AutoIncrement.
    /// It is this row's own key, not the key of the record the values belong to.
    /// </summary>
    [Alias("CustomFieldValueId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string EntityCode { get; set; }

    /// <summary>
    /// No References attribute is declared, so OrmLite neither creates nor checks a foreign key for
    /// FKId. Because it is a non-nullable int, an unset FKId is written as 0.
    /// </summary>
    [Required]
    public int FKId { get; set; }

    /// <summary>
    /// Numbering starts at 11 and runs without gaps to 90, giving 90 - 11 + 1 = 80 slots. A slot
    /// never assigned is null, since these are reference-type strings.
    /// </summary>
    public string Custom11 { get; set; }

    public string Custom12 { get; set; }

    public string Custom13 { get; set; }

    public string Custom14 { get; set; }

    public string Custom15 { get; set; }

    public string Custom16 { get; set; }

    public string Custom17 { get; set; }

    public string Custom18 { get; set; }

    public string Custom19 { get; set; }

    public string Custom20 { get; set; }

    public string Custom21 { get; set; }

    public string Custom22 { get; set; }

    public string Custom23 { get; set; }

    public string Custom24 { get; set; }

    public string Custom25 { get; set; }

    public string Custom26 { get; set; }

    public string Custom27 { get; set; }

    public string Custom28 { get; set; }

    public string Custom29 { get; set; }

    public string Custom30 { get; set; }

    public string Custom31 { get; set; }

    public string Custom32 { get; set; }

    public string Custom33 { get; set; }

    public string Custom34 { get; set; }

    public string Custom35 { get; set; }

    public string Custom36 { get; set; }

    public string Custom37 { get; set; }

    public string Custom38 { get; set; }

    public string Custom39 { get; set; }

    public string Custom40 { get; set; }

    public string Custom41 { get; set; }

    public string Custom42 { get; set; }

    public string Custom43 { get; set; }

    public string Custom44 { get; set; }

    public string Custom45 { get; set; }

    public string Custom46 { get; set; }

    public string Custom47 { get; set; }

    public string Custom48 { get; set; }

    public string Custom49 { get; set; }

    public string Custom50 { get; set; }

    public string Custom51 { get; set; }

    public string Custom52 { get; set; }

    public string Custom53 { get; set; }

    public string Custom54 { get; set; }

    public string Custom55 { get; set; }

    public string Custom56 { get; set; }

    public string Custom57 { get; set; }

    public string Custom58 { get; set; }

    public string Custom59 { get; set; }

    public string Custom60 { get; set; }

    public string Custom61 { get; set; }

    public string Custom62 { get; set; }

    public string Custom63 { get; set; }

    public string Custom64 { get; set; }

    public string Custom65 { get; set; }

    public string Custom66 { get; set; }

    public string Custom67 { get; set; }

    public string Custom68 { get; set; }

    public string Custom69 { get; set; }

    public string Custom70 { get; set; }

    public string Custom71 { get; set; }

    public string Custom72 { get; set; }

    public string Custom73 { get; set; }

    public string Custom74 { get; set; }

    public string Custom75 { get; set; }

    public string Custom76 { get; set; }

    public string Custom77 { get; set; }

    public string Custom78 { get; set; }

    public string Custom79 { get; set; }

    public string Custom80 { get; set; }

    public string Custom81 { get; set; }

    public string Custom82 { get; set; }

    public string Custom83 { get; set; }

    public string Custom84 { get; set; }

    public string Custom85 { get; set; }

    public string Custom86 { get; set; }

    public string Custom87 { get; set; }

    public string Custom88 { get; set; }

    public string Custom89 { get; set; }

    /// <summary>
    /// Custom90 is the last slot. With no Alias, OrmLite maps each property by its name, so a new
    /// slot needs a property whose name matches the new column exactly.
    /// </summary>
    public string Custom90 { get; set; }

    /// <summary>
    /// Kept as nullable text alongside the value slots.
    /// </summary>
    public string FormatVersion { get; set; }
  }
}
