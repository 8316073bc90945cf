/*
 * Declares the OrmLite row type for dbo.TestVersionHistory, with one row per stored Version of the
 * test given by TestId, keyed by a database-generated TestVersionId. It carries the test's
 * descriptive fields, its token settings, a last-run summary and escalation data.
 * TableTestStepsVersionHistory rows carry a TestVersionHistoryId field and the same TestId beside
 * their own step data.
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
  /// Maps the dbo.TestVersionHistory table through OrmLite.
  /// </summary>
  [Alias("TestVersionHistory")]
  [Schema("dbo")]
  public class TableTestVersionHistory : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The Alias maps the interface-required Id to the TestVersionId column, and AutoIncrement
    /// leaves the value to the database when a row is inserted.
    /// </summary>
    [Alias("TestVersionId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int TestId { get; set; }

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

    /// <summary>
    /// CreateUserId is nullable here, whereas the step history marks its CreateUserId Required, so
    /// code copying a value from this row into a step row must handle null.
    /// </summary>
    public int? CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? OwnerUserId { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? ScriptSourceId { get; set; }

    /// <summary>
    /// IsCurrentVersion is a plain bool. Nothing in this type stops several rows of one TestId from
    /// having it set, so any one-current-version rule is kept elsewhere.
    /// </summary>
    [Required]
    public bool IsCurrentVersion { get; set; }

    [Required]
    public bool IsTokenized { get; set; }

    public string TokenFileTitle { get; set; }

    public string TestTokens { get; set; }

    [Required]
    public int IterationCnt { get; set; }

    /// <summary>
    /// AvgRunTime and AvgRunTimeFormated are stored side by side, and this type does not derive one
    /// from the other, so a writer changing one has to set both.
    /// </summary>
    [Required]
    public int AvgRunTime { get; set; }

    public string AvgRunTimeFormated { get; set; }

    /// <summary>
    /// These last-run ids are Required ints, so an object that never had them set stores 0 rather
    /// than NULL.
    /// </summary>
    [Required]
    public int LastRunByUserId { get; set; }

    [Required]
    public int LastRunTestSet { get; set; }

    public string LastRunTestSetTitle { get; set; }

    public DateTime? LastRunDate { get; set; }

    public string LastRunStatus { get; set; }

    [Required]
    public int LastRunTestConfigId { get; set; }

    [Required]
    public int LastRunReleaseId { get; set; }

    public DateTime? DateLastEscalated { get; set; }

    public int? LastEscalationRuleId { get; set; }

    [Required]
    public bool IsAutomated { get; set; }

    /// <summary>
    /// Named ProjId here, while the step history uses ProjectId. With no Alias, each property maps
    /// to its own column name.
    /// </summary>
    [Required]
    public int ProjId { get; set; }

    public string TestParams { get; set; }

    public string FormatVersion { get; set; }
  }
}
