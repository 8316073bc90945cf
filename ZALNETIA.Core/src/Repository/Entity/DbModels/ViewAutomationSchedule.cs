/*
 * Maps dbo.View_AutomationSchedules to a row class keyed by AutomationScheduleId and exposed as
 * Id. The properties before OwnerName are the schedule's own columns. Every property from
 * OwnerName on is nullable and marked NotUpdatableField.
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
[Alias("View_AutomationSchedules")]
public class ViewAutomationSchedule
	: IDbEntity, IHasId<Int32>, IIdentifiableEntity<Int32>
{
    [Alias("AutomationScheduleId")]
    [NotUpdatableField]
    [Required]
    [PrimaryKey]
    public Int32 Id { get; set; }
    [Required]
    public Int32 AutomationTestItemId { get; set; }
    [Required]
    public DateTime DateBegin { get; set; }
    /// <summary>
    /// DateEnd and DaysRun may read as null. TimeRun is a string rather than a TimeSpan, so its
    /// format is whatever the view returns.
    /// </summary>
    public DateTime? DateEnd { get; set; }
    public Int16? DaysRun { get; set; }
    [Required]
    public String TimeRun { get; set; }
    public String Status { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public Int32 ProjId { get; set; }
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
    [NotUpdatableField]
    public String OwnerName { get; set; }
    [NotUpdatableField]
    public String UserName { get; set; }
    [NotUpdatableField]
    public String TestName { get; set; }
    [NotUpdatableField]
    public String HostName { get; set; }
    /// <summary>
    /// Nullable here, unlike the Required AutomationHostId on the run and test item views, so code
    /// shared across these views must handle null.
    /// </summary>
    [NotUpdatableField]
    public Int32? AutomationHostId { get; set; }
    [NotUpdatableField]
    public String RelPath { get; set; }
    [NotUpdatableField]
    public String TestType { get; set; }
    [NotUpdatableField]
    public String AutomationType { get; set; }
    [NotUpdatableField]
    public String SuitePath { get; set; }
    [NotUpdatableField]
    public Int32? ParentId { get; set; }
    [NotUpdatableField]
    public String ParentName { get; set; }
}
}
