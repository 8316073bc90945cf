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
  /// Maps the dbo.View_Releases view through OrmLite.
  /// </summary>
  [Alias("View_Releases")]
  [Schema("dbo")]
  public class ViewRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public int? FolderId { get; set; }

    [Required]
    public int ReleaseId { get; set; }

    public int? ParentId { get; set; }

    [NotUpdatableField]
    public string FullReleaseName { get; set; }

    public string FullReleaseNameWithFolder { get; set; }

    public string ReleaseType { get; set; }

    public string Title { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string FolderIsActive { get; set; }

    public string Description { get; set; }

    public int? OwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public string IsAutoAdjustEstDates { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public int? CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    public string StatusCode { get; set; }

    public DateTime? EstStartDate { get; set; }

    public DateTime? EstFinishDate { get; set; }

    [Required]
    public int SeqNum { get; set; }

    public int? ImportId { get; set; }

    [NotUpdatableField]
    public string ReleaseName { get; set; }

    [NotUpdatableField]
    public string ParentName { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string CreatedUserName { get; set; }

    public int? ParentSeqNum { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public int? NbrNotes { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEscalations { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    public string LastEscalationRule { get; set; }

    [NotUpdatableField]
    public int? NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrProjectPlans { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrProjectPlanTasks { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrQuickTasks { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrRequirements { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTestSets { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTests { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTestCases { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrDefects { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTests { get; set; }

    public DateTime? ActStart { get; set; }

    public DateTime? ActFinish { get; set; }

    public int? PctComplete { get; set; }

    public int? ProjectedVariancePct { get; set; }

    public decimal? ProjectedVarianceHrs { get; set; }

    public decimal? EstHrs { get; set; }

    public decimal? ActHrs { get; set; }

    public decimal? EstHrsRemaining { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrIterations { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrBuilds { get; set; }

    public int? LinkNbr { get; set; }

    public int? TestRunNbr { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string IsActive { get; set; }
  }
}
