/*
 * Flat report row joining a project's release, requirement, test set, configuration, test and test
 * run, with display names and run details.
 */
namespace ZALNETIA.Common.Domain.Views.Report
{
  using System;
  using Contracts;
  using Interface;

  public class ReportTestRunsByReleaseAndRequirement : IEntity, 
  IProjectSpecificDomainEntity,
  IIdentifiableEntity<Int32>
  {
    public Int32 Id { get; set; }
    public Int32 ProjectId { get; set; }
    public String ProjName { get; set; }
    public Int32 ReleaseId { get; set; }
    public String FolderName { get; set; }
    public String ReleaseName { get; set; }
    /// <summary>
    /// Active flags here are strings, not booleans, as are the other Is...Active fields below.
    /// </summary>
    public String IsReleaseActive { get; set; }
    public Int32 RequirementId { get; set; }
    public String RequirementTitle { get; set; }
    /// <summary>
    /// Test set, configuration, sequence, run and host ids are nullable, so those parts of a row
    /// may be empty, while the release, requirement and test ids always hold a value.
    /// </summary>
    public Int32? TestSetId { get; set; }
    public String TestSetName { get; set; }
    public Int32? ConfigurationId { get; set; }
    public String ConfigurationName { get; set; }
    public Int32 TestId { get; set; }
    public String TestName { get; set; }
    public String StatusCode { get; set; }
    public DateTime? DateRun { get; set; }
    public String RunByUserName { get; set; }
    /// <summary>
    /// Run time is held as preformatted text, not a duration.
    /// </summary>
    public String RunTimeFormated { get; set; }
    public Int32? SeqNum { get; set; }
    public Int32? TestRunId { get; set; }
    public String IsTestSetActive { get; set; }
    public String IsTestActive { get; set; }
    public Int32? RunByHostId { get; set; }
    public String TestHost { get; set; }
    public String ReleaseNameWithFolder { get; set; }
    public String IsRequirementActive { get; set; }
  }
}
