/*
 * Carries one row of the dbo.View_TestConfigurations view for OrmLite: a configuration's
 * description, platform columns (operating system, browser and resolution), owner and folder
 * names, and counts of linked items, keyed by ConfigId surfaced as Id.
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
  /// Maps the dbo.View_TestConfigurations view through OrmLite.
  /// </summary>
  [Alias("View_TestConfigurations")]
  [Schema("dbo")]
  public class ViewTestConfiguration : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Alias maps the ConfigId column to Id, so Id == 3 is queried as ConfigId = 3.
    /// </summary>
    [Alias("ConfigId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public int? FolderId { get; set; }

    public string Description { get; set; }

    public string IsActive { get; set; }

    public int? CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// Compute drops DateCreated from OrmLite's inserts and updates, while DateUpdated and
    /// UpdateUserId, which lack Compute, are still written.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// OwnerUserId is non-nullable here, while ViewTest and ViewTestCase type it as int?.
    /// </summary>
    [Required]
    public int OwnerUserId { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public int? NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string FolderIsActive { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    /// <summary>
    /// IsCBT is a text flag, not a bool, so any check compares strings.
    /// </summary>
    public string IsCBT { get; set; }

    public string OperatingSystem { get; set; }

    public string Browser { get; set; }

    public string Resolution { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestConfigurations { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedContacts { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedBugs { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedFunctionalSpecs { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestSets { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTests { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestHosts { get; set; }

    /// <summary>
    /// ProjId is int? in this class, unlike the non-nullable int on the other views, so a row can
    /// carry a null project.
    /// </summary>
    public int? ProjId { get; set; }

    /// <summary>
    /// ConfigurationName is a separate column from Description, and neither is built from the other
    /// here.
    /// </summary>
    [NotUpdatableField]
    public string ConfigurationName { get; set; }
  }
}
