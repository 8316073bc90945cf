/*
 * Flat report row joining a project's release, configuration, test set, test and test run, with
 * display names, status codes, run details and who last updated the status.
 */
namespace ZALNETIA.Common.Domain.Views.Report
{
  using System;
  using Contracts;
  using Domain.Interface;

  public class ReportTestRunsByReleaseAndTestSet : IEntity, 
  IProjectSpecificDomainEntity,
  IIdentifiableEntity<Int32>
  {
    public Int32 Id { get; set; }
    public Int32 ProjectId { get; set; }
    public String ProjName { get; set; }
    /// <summary>
    /// Release, configuration, test, sequence, run and host ids are nullable here while TestSetId
    /// is not, so each row has a test set but may lack the others.
    /// </summary>
    public Int32? ReleaseId { get; set; }
    public String ReleaseFolderName { get; set; }
    public String ReleaseName { get; set; }
    public String IsReleaseActive { get; set; }
    public Int32? ConfigurationId { get; set; }
    public String ConfigurationName { get; set; }
    public Int32 TestSetId { get; set; }
    public String TestSetName { get; set; }
    public Int32? TestId { get; set; }
    public String TestName { get; set; }
    public Int32? SeqNum { get; set; }
    /// <summary>
    /// TestRunStatus and StatusCode are separate strings; this class does not derive one from the
    /// other.
    /// </summary>
    public String TestRunStatus { get; set; }
    public String StatusCode { get; set; }
    public DateTime? DateRun { get; set; }
    public Int32? TestRunId { get; set; }
    public String RunByUserName { get; set; }
    public String RunTimeFormated { get; set; }
    public Int32? StatusUpdatedBy {get;set;}
    public string StatusUpdatedByUserName {get;set;}
    public String IsTestSetActive { get; set; }
    public String IsTestActive { get; set; }
    public Int32? RunByHostId { get; set; }
    public String TestHost { get; set; }
    public String ReleaseNameWithFolder { get; set; }
  }
}
