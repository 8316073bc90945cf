/*
 * Describes one list entry as a row of a view. It holds a list type code, an optional list manager
 * id, a required group id, thirty-five generic text fields, audit dates and display columns for
 * user, project and opener. Id reads the ListId column through its alias. Unlike ViewFolder and
 * ViewNote, every audit column here is nullable.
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
  /// Maps the dbo.View_Lists view through OrmLite.
  /// </summary>
  [Alias("View_Lists")]
  [Schema("dbo")]
  public class ViewList : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("ListId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string ListTypeCode { get; set; }

    /// <summary>
    /// ListManagerId and ProjId are nullable while GroupId is a required int, so GroupId is the
    /// only one of the three that every row carries.
    /// </summary>
    public int? ListManagerId { get; set; }

    public int? ProjId { get; set; }

    [Required]
    public int GroupId { get; set; }

    public string GroupType { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    /// <summary>
    /// Field1 to Field35 are plain strings with no meaning or format set by this class.
    /// </summary>
    public string Field1 { get; set; }

    public string Field2 { get; set; }

    public string Field3 { get; set; }

    public string Field4 { get; set; }

    public string Field5 { get; set; }

    public string Field6 { get; set; }

    public string Field7 { get; set; }

    public string Field8 { get; set; }

    public string Field9 { get; set; }

    public string Field10 { get; set; }

    public string Field11 { get; set; }

    public string Field12 { get; set; }

    public string Field13 { get; set; }

    public string Field14 { get; set; }

    public string Field15 { get; set; }

    public string Field16 { get; set; }

    public string Field17 { get; set; }

    public string Field18 { get; set; }

    public string Field19 { get; set; }

    public string Field20 { get; set; }

    public string Field21 { get; set; }

    public string Field22 { get; set; }

    public string Field23 { get; set; }

    public string Field24 { get; set; }

    public string Field25 { get; set; }

    public string Field26 { get; set; }

    public string Field27 { get; set; }

    public string Field28 { get; set; }

    public string Field29 { get; set; }

    public string Field30 { get; set; }

    public string Field31 { get; set; }

    public string Field32 { get; set; }

    public string Field33 { get; set; }

    public string Field34 { get; set; }

    public string Field35 { get; set; }

    /// <summary>
    /// IsNewList is a string flag, not bool, and nothing here limits its text.
    /// </summary>
    public string IsNewList { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public DateTime? DateOpened { get; set; }

    /// <summary>
    /// DateCreated is computed, so OrmLite leaves it out of inserts and updates. Being nullable, it
    /// can also read back as null, unlike the required DateCreated on ViewFolder.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string ProjectName { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    /// <summary>
    /// The file, note and event counts are nullable ints, so a missing count reads back as null,
    /// not zero.
    /// </summary>
    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    [NotUpdatableField]
    public int? NbrEvents { get; set; }

    [NotUpdatableField]
    public string OpenedByName { get; set; }

    [NotUpdatableField]
    public string OpenedByEmail { get; set; }

    [NotUpdatableField]
    public string OpenedByCompany { get; set; }

    public int? OpenedBy { get; set; }
  }
}
