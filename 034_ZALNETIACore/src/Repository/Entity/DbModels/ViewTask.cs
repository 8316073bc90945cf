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
  /// Maps the dbo.View_Tasks view through OrmLite.
  /// </summary>
  [Alias("View_Tasks")]
  [Schema("dbo")]
  public class ViewTask : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("TaskId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string TaskTypeCode { get; set; }

    public string Title { get; set; }

    public int? MLSId { get; set; }

    public DateTime? DateBegin { get; set; }

    public DateTime? DateEnd { get; set; }

    public DateTime? DateDue { get; set; }

    public decimal? ActualHrs { get; set; }

    public decimal? EstCost { get; set; }

    public decimal? ActualCost { get; set; }

    public string RequestedBy { get; set; }

    public int? OwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public string PriorityCode { get; set; }

    public string StatusCode { get; set; }

    public string Grouping { get; set; }

    public string SubGrouping { get; set; }

    public string Keywords { get; set; }

    public int? SortOrder { get; set; }

    public string OtherReminderEmails { get; set; }

    public DateTime? DateOtherReminder { get; set; }

    public string Description { get; set; }

    public string IsOnActivityRpt { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public int? OriginalId { get; set; }

    public int? ImportId { get; set; }

    public int? TaskUnits { get; set; }

    public string TaskDuration { get; set; }

    public string ShowTimeAs { get; set; }

    public string IsRecurring { get; set; }

    public string IsMeeting { get; set; }

    public int? FirstRecurTaskId { get; set; }

    public int? FirstMeetingTaskId { get; set; }

    public int? FolderId { get; set; }

    public string OutlookId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [NotUpdatableField]
    public string OwnerName { get; set; }

    [NotUpdatableField]
    public string AssignedToName { get; set; }

    public string EventType { get; set; }

    [NotUpdatableField]
    public string NotesDescription { get; set; }

    [NotUpdatableField]
    public int? NbrFiles { get; set; }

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

    public int? ScheduledEventId { get; set; }

    public string EntityCode { get; set; }

    public int? FKId { get; set; }

    public decimal? EstHrs { get; set; }

    public DateTime? EstStart { get; set; }

    public DateTime? EstFinish { get; set; }

    public byte? PctComplete { get; set; }

    public decimal? ActHrs { get; set; }

    public DateTime? ActStart { get; set; }

    public DateTime? ActFinish { get; set; }

    public decimal? EstHrsRemaining { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
