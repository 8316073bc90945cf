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
  /// Maps the dbo.View_Tests view through OrmLite.
  /// </summary>
  [Alias("View_Tests")]
  [Schema("dbo")]
  public class ViewTest : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("TestId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int Version { get; set; }

    public int? FolderId { get; set; }

    public string Title { get; set; }

    public string IsActive { get; set; }

    public string StatusCode { get; set; }

    public string ExecutionType { get; set; }

    public string TestType { get; set; }

    public string Priority { get; set; }

    public string Description { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public int? CreateUserId { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrSteps { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTimesRun { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrPassStatus { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrNotes { get; set; }

    [NotUpdatableField]
    public int? NbrFilesNotSecured { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFiles { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFailStatus { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEvents { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEscalations { get; set; }

    [Required]
    public int AvgRunTime { get; set; }

    public string AvgRunTimeFormated { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [NotUpdatableField]
    public string LastEscalationRule { get; set; }

    [Required]
    public int LastRunByUserId { get; set; }

    public DateTime? LastRunDate { get; set; }

    public string LastRunStatus { get; set; }

    [Required]
    public int LastRunTestSet { get; set; }

    public string LastRunTestSetTitle { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? OwnerUserId { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? ScriptSourceId { get; set; }

    public string IsTokenized { get; set; }

    [Required]
    public int IterationCnt { get; set; }

    public string TokenFileTitle { get; set; }

    public string TestTokens { get; set; }

    public string IsAutomated { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string FolderIsActive { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string LastRunByName { get; set; }

    [Required]
    public int Steps { get; set; }

    [Required]
    public int ExpectedResult { get; set; }

    [Required]
    public int LastRunTestConfigId { get; set; }

    [NotUpdatableField]
    public string LastRunTestConfigName { get; set; }

    [Required]
    public int LastRunReleaseId { get; set; }

    [NotUpdatableField]
    public string LastRunReleaseName { get; set; }

    [NotUpdatableField]
    public string ScriptName { get; set; }

    [NotUpdatableField]
    public string DefaultHostName { get; set; }

    [NotUpdatableField]
    public int? NbrSchedules { get; set; }

    [NotUpdatableField]
    public int? NbrAutomations { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedProjectTasks { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestConfigurations { get; set; }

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
    public int NbrLinkedTests { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedTestSchedules { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrLinkedContacts { get; set; }

    public int? DefaultHostId { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string TestParams { get; set; }

    public string FormatVersion { get; set; }
  }
}
