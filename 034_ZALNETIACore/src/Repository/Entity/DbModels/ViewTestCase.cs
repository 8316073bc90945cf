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
  /// Maps the dbo.View_TestCases view through OrmLite.
  /// </summary>
  [Alias("View_TestCases")]
  [Schema("dbo")]
  public class ViewTestCase : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("TestCaseId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    public int? FunctSpecId { get; set; }

    public string Grouping { get; set; }

    public string SubGrouping { get; set; }

    public string Keywords { get; set; }

    public string Steps { get; set; }

    public string ExpectedResults { get; set; }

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

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? OwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? FolderId { get; set; }

    public int? DefectId { get; set; }

    public decimal? EstHrs { get; set; }

    public DateTime? EstStart { get; set; }

    public DateTime? EstFinish { get; set; }

    public int? PctComplete { get; set; }

    public decimal? ActHrs { get; set; }

    public DateTime? ActStart { get; set; }

    public DateTime? ActFinish { get; set; }

    public decimal? EstHrsRemaining { get; set; }

    public string AutomationScriptUNC { get; set; }

    public string ActualResults { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    public string FunctSpecTitle { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public int? NbrFilesNotSecured { get; set; }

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
    [Required]
    public int NbrEscalations { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    public string LastEscalationRule { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
