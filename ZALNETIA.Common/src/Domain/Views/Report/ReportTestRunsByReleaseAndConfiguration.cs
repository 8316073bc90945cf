namespace ZALNETIA.Common.Domain.Views.Report
{
  using System;
  using Contracts;
  using Domain.Interface;

  /// <summary>
  /// One row of the test-run report grouped by release and test configuration. ProjectId is the
  /// view's ProjId; ReleaseId, ConfigurationId, TestSetId and TestId may be null.
  /// </summary>
  public class ReportTestRunsByReleaseAndConfiguration : IEntity,
  IProjectSpecificDomainEntity,
  IIdentifiableEntity<Int32>
  {
    public Int32 Id { get; set; }
    public Int32 ProjectId { get; set; }
    public String ProjName { get; set; }
    public Int32? ReleaseId { get; set; }
    public String ReleaseName { get; set; }
    public String IsReleaseActive { get; set; }
    public Int32? ConfigurationId { get; set; }
    public String ConfigurationName { get; set; }
    public Int32? TestSetId { get; set; }
    public String TestSetName { get; set; }
    public Int32? TestId { get; set; }
    public String TestName { get; set; }
    public String StatusCode { get; set; }
    public DateTime? DateRun { get; set; }
    public String RunByUserName { get; set; }
    public String RunTimeFormated { get; set; }
    public Int32 SeqNum { get; set; }
    public Int32 TestRunId { get; set; }
    public Int32 RunByHostId { get; set; }
    public String TestHost { get; set; }
    public String ReleaseNameWithFolder { get; set; }
  }
}
