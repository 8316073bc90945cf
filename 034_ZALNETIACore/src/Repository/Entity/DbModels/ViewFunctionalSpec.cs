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
  /// Maps the dbo.View_FunctionalSpecs view through OrmLite.
  /// </summary>
  [Alias("View_FunctionalSpecs")]
  [Schema("dbo")]
  public class ViewFunctionalSpec : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("FunctSpecId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    public string Keywords { get; set; }

    public string Grouping { get; set; }

    public string SubGrouping { get; set; }

    public string Description { get; set; }

    public string BusinessRule { get; set; }

    [Required]
    public decimal EstHrs { get; set; }

    public DateTime? EstStart { get; set; }

    public DateTime? EstFinish { get; set; }

    [Required]
    public decimal ActHrs { get; set; }

    public DateTime? ActStart { get; set; }

    public DateTime? ActFinish { get; set; }

    public string Comments { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    public DateTime? DateOpened { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? OwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? FolderId { get; set; }

    [Required]
    public int PctComplete { get; set; }

    [Required]
    public decimal EstHrsRemaining { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    [NotUpdatableField]
    public int? NbrEvents { get; set; }

    [NotUpdatableField]
    public int? NbrTasks { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string FolderIsActive { get; set; }

    [NotUpdatableField]
    public string OpenedByName { get; set; }

    [NotUpdatableField]
    public string OpenedByEmail { get; set; }

    [NotUpdatableField]
    public string OpenedByCompany { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEscalations { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    public string LastEscalationRule { get; set; }

    [Required]
    public Guid ActionId { get; set; }

    public string IntegrationKeys { get; set; }

    public string SynchedIds { get; set; }

    public string IsActive { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedProjectTasks { get; set; }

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
    public int NbrLinkedReleases { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedFunctionalSpecs { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestSets { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTests { get; set; }

    [Required]
    public int ProjId { get; set; }

    public int? OpenedBy { get; set; }

    [Required]
    public int FunctionalSpecId { get; set; }
  }
}
