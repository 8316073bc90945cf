/*
 * Maps dbo.View_AutomationRuns to a row class whose integer key lives in the AutomationRunId
 * column and is exposed as Id. The columns from AutomationTestItemId through AutomationType carry
 * no NotUpdatableField. The key and the trailing CreatedBy, UpdatedBy, HostName, DateRun,
 * TestType, TestName and ParentTest do.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Core.Repository.Entity.Attributes;

using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
[Schema("dbo")]
[Alias("View_AutomationRuns")]
public class ViewAutomationRun
	: IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
{
    /// <summary>
    /// This key has no AutoIncrement, unlike the host view, so OrmLite includes Id in inserts and
    /// the caller must set it.
    /// </summary>
    [Alias("AutomationRunId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Int32 Id { get; set; }
    /// <summary>
    /// Nullable, so a run may read with no test item id; NbrTests, NbrPassed and NbrFailed are
    /// nullable too and come back null, not zero, when the column is null.
    /// </summary>
    public Int32? AutomationTestItemId { get; set; }
    [Required]
    public Int32 AutomationHostId { get; set; }
    [Required]
    public String Status { get; set; }
    [Required]
    public String FullTestName { get; set; }
    public Int32? NbrTests { get; set; }
    public Int32? NbrPassed { get; set; }
    public Int32? NbrFailed { get; set; }
    /// <summary>
    /// StartTime, EndTime and DurationInSecs are separate columns, and nothing here ties them. A
    /// run from 10:00:00 to 10:02:30 reads 150 only if whoever wrote the row computed it.
    /// </summary>
    [Required]
    public DateTime StartTime { get; set; }
    [Required]
    public DateTime EndTime { get; set; }
    [Required]
    public Int32 DurationInSecs { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
    [Required]
    public Int32 FileId { get; set; }
    [Required]
    public Int32 CreateUserId { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public Int32 UpdateUserId { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }
    /// <summary>
    /// Compute keeps OrmLite from writing DateCreated.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    public String AutomationType { get; set; }
    [NotUpdatableField]
    [Required]
    public String CreatedBy { get; set; }
    [NotUpdatableField]
    [Required]
    public String UpdatedBy { get; set; }
    [NotUpdatableField]
    [Required]
    public String HostName { get; set; }
    [NotUpdatableField]
    [Required]
    public DateTime DateRun { get; set; }
    /// <summary>
    /// TestType, TestName and ParentTest carry no Required, unlike the four columns above them, and
    /// may read as null.
    /// </summary>
    [NotUpdatableField]
    public String TestType { get; set; }
    [NotUpdatableField]
    public String TestName { get; set; }
    [NotUpdatableField]
    public String ParentTest { get; set; }
}
}
