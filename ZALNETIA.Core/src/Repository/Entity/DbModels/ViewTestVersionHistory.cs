/*
 * Holds one row of test version history for OrmLite to fill by column name: the fields of one
 * version of a test, display names set beside its ids, and counts of runs, steps, files, notes and
 * escalations. It has no methods, so its only rules are in the attributes and property types. A
 * renamed property no longer matches its column unless an Alias keeps the old name.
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
  /// Maps the dbo.View_TestVersionHistory view through OrmLite.
  /// </summary>
  [Alias("View_TestVersionHistory")]
  [Schema("dbo")]
  public class ViewTestVersionHistory : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The view's key column is TestVersionId, but IHasId&lt;int&gt; and
    /// IIdentifiableEntity&lt;int&gt; need a member called Id, and the Alias links the two. Without
    /// it OrmLite would look for a column named Id. TestId together with Version, below, ties the
    /// row back to its test.
    /// </summary>
    [Alias("TestVersionId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [NotUpdatableField]
    public string FolderName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string LastRunByName { get; set; }

    [Required]
    public int TestId { get; set; }

    [Required]
    public int Version { get; set; }

    /// <summary>
    /// FolderId and the other int? members take a NULL column as null. A Required int has no null
    /// form in C#, so only the int? members let a caller tell a missing value from a number.
    /// </summary>
    public int? FolderId { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// IsActive, IsCurrentVersion, IsTokenized, IsAutomated and AllowDelete keep the column text
    /// rather than a bool. Nothing in this class converts them, so callers compare the strings
    /// themselves.
    /// </summary>
    public string IsActive { get; set; }

    public string StatusCode { get; set; }

    public string ExecutionType { get; set; }

    public string TestType { get; set; }

    public string Priority { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Compute marks DateCreated as a computed column, so OrmLite reads it but leaves it out of the
    /// columns it inserts and updates. DateUpdated and UpdateUserId share only the
    /// DoNotCopyToRecordset mark with it.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public int? CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? OwnerUserId { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? ScriptSourceId { get; set; }

    [NotUpdatableField]
    public int? NbrTestRuns { get; set; }

    [NotUpdatableField]
    public string AllowDelete { get; set; }

    public string IsCurrentVersion { get; set; }

    public string IsTokenized { get; set; }

    public string TokenFileTitle { get; set; }

    public string TestTokens { get; set; }

    [Required]
    public int IterationCnt { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFailStatus { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrPassStatus { get; set; }

    [Required]
    public int AvgRunTime { get; set; }

    /// <summary>
    /// AvgRunTimeFormated is a separate text column beside the int AvgRunTime. Nothing here derives
    /// one from the other, so each keeps the value it was loaded with.
    /// </summary>
    public string AvgRunTimeFormated { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrTimesRun { get; set; }

    [Required]
    public int LastRunByUserId { get; set; }

    [Required]
    public int LastRunTestSet { get; set; }

    public string LastRunTestSetTitle { get; set; }

    public DateTime? LastRunDate { get; set; }

    public string LastRunStatus { get; set; }

    [Required]
    public int LastRunTestConfigId { get; set; }

    [NotUpdatableField]
    public string LastRunTestConfigName { get; set; }

    [Required]
    public int LastRunReleaseId { get; set; }

    [NotUpdatableField]
    public string LastRunReleaseName { get; set; }

    [NotUpdatableField]
    public int? NbrSteps { get; set; }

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
    public int NbrFiles { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrNotes { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEvents { get; set; }

    [NotUpdatableField]
    public string ScriptName { get; set; }

    [NotUpdatableField]
    public int? NbrSchedules { get; set; }

    [NotUpdatableField]
    public int? NbrAutomations { get; set; }

    public string IsAutomated { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string TestParams { get; set; }

    public string FormatVersion { get; set; }
  }
}
