/*
 * Carries one row of the dbo.View_TestSteps view for OrmLite: a step of a test with its order,
 * text, expected result and criteria, a call into another test with parameters, and audit and
 * user-name columns.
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
  /// Maps the dbo.View_TestSteps view through OrmLite.
  /// </summary>
  [Alias("View_TestSteps")]
  [Schema("dbo")]
  public class ViewTestStep : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Alias maps TestStepId to Id, so Id == 8 is sent as TestStepId = 8.
    /// </summary>
    [Alias("TestStepId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int TestId { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// Seq is a plain int, and this class does not enforce unique or gap-free ordering within a
    /// TestId.
    /// </summary>
    [Required]
    public int Seq { get; set; }

    /// <summary>
    /// IsStoppedOnFail is text, not a bool, so any check compares strings.
    /// </summary>
    public string IsStoppedOnFail { get; set; }

    public string Step { get; set; }

    public string ExpectedResult { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [Required]
    public int CreateUserId { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [NotUpdatableField]
    public string ScriptName { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

    [NotUpdatableField]
    public string CreateUserName { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    /// <summary>
    /// ScriptSourceId and CallToTestId are non-nullable ints here, while
    /// ViewTestStepsVersionHistory types ScriptSourceId as int?.
    /// </summary>
    [Required]
    public int ScriptSourceId { get; set; }

    [Required]
    public int CallToTestId { get; set; }

    public string CallToTestTitle { get; set; }

    public string StepCriteria { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string CallToTestParams { get; set; }

    public string FormatVersion { get; set; }
  }
}
