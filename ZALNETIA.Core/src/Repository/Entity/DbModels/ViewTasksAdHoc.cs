/*
 * Maps one row of the dbo.View_TasksAdHoc database view onto a plain object that ServiceStack
 * OrmLite fills by column name. Each property binds to the column of the same name, except Id,
 * which OrmLite reads from TaskId and treats as the primary key. IHasId<int> and
 * IIdentifiableEntity<int> expose the row through that key. Nullable value types hold columns that
 * may come back empty. Non-nullable ones such as ProjId, UpdateUserId, NbrEscalations, DateCreated
 * and DateUpdated hold their type's default, such as 0 or DateTime.MinValue, until a value is
 * assigned. CustomValues carries Ignore, so OrmLite maps no column to it and never sets it. Only
 * the separate Custom1 through Custom90 string properties are read from the row.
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
    /// Schema and Alias make OrmLite name the view dbo.View_TasksAdHoc in the SQL it builds, so
    /// renaming the class does not change what is queried. Properties without an Alias take their
    /// column name from the property name, so renaming one of them changes the column it binds to.
    /// Every property carries NotUpdatableField. DateCreated also carries Compute, which OrmLite
    /// treats as a column computed by the database and leaves out of the INSERT and UPDATE
    /// statements it generates.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_TasksAdHoc")]
    public class ViewTasksAdHoc : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
    {
        /// <summary>
        /// Task Id
        /// </summary>
        [Alias("TaskId"), NotUpdatableField, Required, PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// Parent Id
        /// </summary>
        [NotUpdatableField, DoNotCopyToRecordset, Required]
        public int ProjId { get; set; }

        /// <summary>
        /// Task Type Code
        /// </summary>
        [NotUpdatableField, Required]
        public string TaskTypeCode { get; set; }

        /// <summary>
        /// Task Title
        /// </summary>
        [NotUpdatableField, Required]
        public string Title { get; set; }

        /// <summary>
        /// Customer
        /// </summary>
        [NotUpdatableField]
        public int? MLSId { get; set; }

        /// <summary>
        /// Date Started
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateBegin { get; set; }

        /// <summary>
        /// Date Completed
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// Date Due
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// % Complete
        /// </summary>
        [NotUpdatableField]
        public byte? PctComplete { get; set; }

        /// <summary>
        /// Estimate Hours
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrs { get; set; }

        /// <summary>
        /// Actual Hours
        /// </summary>
        [NotUpdatableField]
        public decimal? ActualHrs { get; set; }

        /// <summary>
        /// Estimate Cost
        /// </summary>
        [NotUpdatableField]
        public decimal? EstCost { get; set; }

        /// <summary>
        /// Actual Cost
        /// </summary>
        [NotUpdatableField]
        public decimal? ActualCost { get; set; }

        /// <summary>
        /// Requested By
        /// </summary>
        [NotUpdatableField]
        public string RequestedBy { get; set; }

        /// <summary>
        /// Owner
        /// </summary>
        [NotUpdatableField]
        public int? OwnerUserId { get; set; }

        /// <summary>
        /// Assigned To
        /// </summary>
        [NotUpdatableField]
        public int? AssigneeUserId { get; set; }

        /// <summary>
        /// Priority
        /// </summary>
        [NotUpdatableField]
        public string PriorityCode { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [NotUpdatableField]
        public string StatusCode { get; set; }

        /// <summary>
        /// Grouping
        /// </summary>
        [NotUpdatableField]
        public string Grouping { get; set; }

        /// <summary>
        /// Sub Grouping
        /// </summary>
        [NotUpdatableField]
        public string SubGrouping { get; set; }

        /// <summary>
        /// Keywords
        /// </summary>
        [NotUpdatableField]
        public string Keywords { get; set; }

        /// <summary>
        /// Sort
        /// </summary>
        [NotUpdatableField]
        public int? SortOrder { get; set; }

        /// <summary>
        /// Other Reminder Email
        /// </summary>
        [NotUpdatableField]
        public string OtherReminderEmails { get; set; }

        /// <summary>
        /// Other Reminder Date
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateOtherReminder { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [NotUpdatableField]
        public string Description { get; set; }

        /// <summary>
        /// Custom 1
        /// </summary>
        [NotUpdatableField]
        public string Custom1 { get; set; }

        /// <summary>
        /// Custom 2
        /// </summary>
        [NotUpdatableField]
        public string Custom2 { get; set; }

        /// <summary>
        /// Custom 3
        /// </summary>
        [NotUpdatableField]
        public string Custom3 { get; set; }

        /// <summary>
        /// Custom 4
        /// </summary>
        [NotUpdatableField]
        public string Custom4 { get; set; }

        /// <summary>
        /// Custom 5
        /// </summary>
        [NotUpdatableField]
        public string Custom5 { get; set; }

        /// <summary>
        /// Custom 6
        /// </summary>
        [NotUpdatableField]
        public string Custom6 { get; set; }

        /// <summary>
        /// Custom 7
        /// </summary>
        [NotUpdatableField]
        public string Custom7 { get; set; }

        /// <summary>
        /// Custom 8
        /// </summary>
        [NotUpdatableField]
        public string Custom8 { get; set; }

        /// <summary>
        /// Custom 9
        /// </summary>
        [NotUpdatableField]
        public string Custom9 { get; set; }

        /// <summary>
        /// Custom 10
        /// </summary>
        [NotUpdatableField]
        public string Custom10 { get; set; }

        /// <summary>
        /// IsOnActivityRpt
        /// </summary>
        [NotUpdatableField]
        public string IsOnActivityRpt { get; set; }

        /// <summary>
        /// Updated By Id
        /// </summary>
        [NotUpdatableField, DoNotCopyToRecordset, Required]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Created
        /// </summary>
        [NotUpdatableField,Compute, DoNotCopyToRecordset, Required]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Updated
        /// </summary>
        [NotUpdatableField, DoNotCopyToRecordset, Required]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Original Id
        /// </summary>
        [NotUpdatableField]
        public int? OriginalId { get; set; }
        
        /// <summary>
        /// Import Id
        /// </summary>
        [NotUpdatableField, DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        /// <summary>
        /// TaskUnits
        /// </summary>
        [NotUpdatableField]
        public int? TaskUnits { get; set; }

        /// <summary>
        /// TaskDuration
        /// </summary>
        [NotUpdatableField]
        public string TaskDuration { get; set; }

        /// <summary>
        /// ShowTimeAs
        /// </summary>
        [NotUpdatableField]
        public string ShowTimeAs { get; set; }

        /// <summary>
        /// IsRecurring
        /// </summary>
        [NotUpdatableField]
        public string IsRecurring { get; set; }

        /// <summary>
        /// IsMeeting
        /// </summary>
        [NotUpdatableField]
        public string IsMeeting { get; set; }

        /// <summary>
        /// FirstRecurTaskId
        /// </summary>
        [NotUpdatableField]
        public int? FirstRecurTaskId { get; set; }

        /// <summary>
        /// FirstMeetingTaskId
        /// </summary>
        [NotUpdatableField]
        public int? FirstMeetingTaskId { get; set; }

        /// <summary>
        /// FolderId
        /// </summary>
        [NotUpdatableField]
        public int? FolderId { get; set; }

        /// <summary>
        /// OutlookId
        /// </summary>
        [NotUpdatableField]
        public string OutlookId { get; set; }

        /// <summary>
        /// EstStart
        /// </summary>
        [NotUpdatableField]
        public DateTime? EstStart { get; set; }

        /// <summary>
        /// EstFinish
        /// </summary>
        [NotUpdatableField]
        public DateTime? EstFinish { get; set; }

        /// <summary>
        /// ActStart
        /// </summary>
        [NotUpdatableField]
        public DateTime? ActStart { get; set; }

        /// <summary>
        /// ActFinish
        /// </summary>
        [NotUpdatableField]
        public DateTime? ActFinish { get; set; }

        /// <summary>
        /// EstHrsRemaining
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrsRemaining { get; set; }

        /// <summary>
        /// ActHrs
        /// </summary>
        [NotUpdatableField]
        public decimal? ActHrs { get; set; }

        /// <summary>
        /// UserName
        /// </summary>
        [NotUpdatableField]
        public string UserName { get; set; }

        /// <summary>
        /// OwnerName
        /// </summary>
        [NotUpdatableField]
        public string OwnerName { get; set; }

        /// <summary>
        /// AssignedToName
        /// </summary>
        [NotUpdatableField]
        public string AssignedToName { get; set; }

        /// <summary>
        /// ProjName
        /// </summary>
        [NotUpdatableField]
        public string ProjName { get; set; }

        /// <summary>
        /// NbrFiles
        /// </summary>
        [NotUpdatableField]
        public int? NbrFiles { get; set; }

        /// <summary>
        /// NbrNotes
        /// </summary>
        [NotUpdatableField]
        public int? NbrNotes { get; set; }

        /// <summary>
        /// FolderName
        /// </summary>
        [NotUpdatableField]
        public string FolderName { get; set; }

        /// <summary>
        /// FolderIsActive
        /// </summary>
        [NotUpdatableField]
        public string FolderIsActive { get; set; }

        /// <summary>
        /// NbrEscalations
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// DateLastEscalated
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>
        /// LastEscalationRuleId
        /// </summary>
        [NotUpdatableField]
        public int? LastEscalationRuleId { get; set; }

        /// <summary>
        /// LastEscalationRule
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// Custom11
        /// </summary>
        [NotUpdatableField]
        public string Custom11 { get; set; }

        /// <summary>
        /// Custom12
        /// </summary>
        [NotUpdatableField]
        public string Custom12 { get; set; }

        /// <summary>
        /// Custom13
        /// </summary>
        [NotUpdatableField]
        public string Custom13 { get; set; }

        /// <summary>
        /// Custom14
        /// </summary>
        [NotUpdatableField]
        public string Custom14 { get; set; }

        /// <summary>
        /// Custom15
        /// </summary>
        [NotUpdatableField]
        public string Custom15 { get; set; }

        /// <summary>
        /// Custom16
        /// </summary>
        [NotUpdatableField]
        public string Custom16 { get; set; }

        /// <summary>
        /// Custom17
        /// </summary>
        [NotUpdatableField]
        public string Custom17 { get; set; }

        /// <summary>
        /// Custom18
        /// </summary>
        [NotUpdatableField]
        public string Custom18 { get; set; }

        /// <summary>
        /// Custom19
        /// </summary>
        [NotUpdatableField]
        public string Custom19 { get; set; }

        /// <summary>
        /// Custom20
        /// </summary>
        [NotUpdatableField]
        public string Custom20 { get; set; }

        /// <summary>
        /// Custom21
        /// </summary>
        [NotUpdatableField]
        public string Custom21 { get; set; }

        /// <summary>
        /// Custom22
        /// </summary>
        [NotUpdatableField]
        public string Custom22 { get; set; }

        /// <summary>
        /// Custom23
        /// </summary>
        [NotUpdatableField]
        public string Custom23 { get; set; }

        /// <summary>
        /// Custom24
        /// </summary>
        [NotUpdatableField]
        public string Custom24 { get; set; }

        /// <summary>
        /// Custom25
        /// </summary>
        [NotUpdatableField]
        public string Custom25 { get; set; }

        /// <summary>
        /// Custom26
        /// </summary>
        [NotUpdatableField]
        public string Custom26 { get; set; }

        /// <summary>
        /// Custom27
        /// </summary>
        [NotUpdatableField]
        public string Custom27 { get; set; }

        /// <summary>
        /// Custom28
        /// </summary>
        [NotUpdatableField]
        public string Custom28 { get; set; }

        /// <summary>
        /// Custom29
        /// </summary>
        [NotUpdatableField]
        public string Custom29 { get; set; }

        /// <summary>
        /// Custom30
        /// </summary>
        [NotUpdatableField]
        public string Custom30 { get; set; }

        /// <summary>
        /// Custom31
        /// </summary>
        [NotUpdatableField]
        public string Custom31 { get; set; }

        /// <summary>
        /// Custom32
        /// </summary>
        [NotUpdatableField]
        public string Custom32 { get; set; }

        /// <summary>
        /// Custom33
        /// </summary>
        [NotUpdatableField]
        public string Custom33 { get; set; }

        /// <summary>
        /// Custom34
        /// </summary>
        [NotUpdatableField]
        public string Custom34 { get; set; }

        /// <summary>
        /// Custom35
        /// </summary>
        [NotUpdatableField]
        public string Custom35 { get; set; }

        /// <summary>
        /// Custom36
        /// </summary>
        [NotUpdatableField]
        public string Custom36 { get; set; }

        /// <summary>
        /// Custom37
        /// </summary>
        [NotUpdatableField]
        public string Custom37 { get; set; }

        /// <summary>
        /// Custom38
        /// </summary>
        [NotUpdatableField]
        public string Custom38 { get; set; }

        /// <summary>
        /// Custom39
        /// </summary>
        [NotUpdatableField]
        public string Custom39 { get; set; }

        /// <summary>
        /// Custom40
        /// </summary>
        [NotUpdatableField]
        public string Custom40 { get; set; }

        /// <summary>
        /// Custom41
        /// </summary>
        [NotUpdatableField]
        public string Custom41 { get; set; }

        /// <summary>
        /// Custom42
        /// </summary>
        [NotUpdatableField]
        public string Custom42 { get; set; }

        /// <summary>
        /// Custom43
        /// </summary>
        [NotUpdatableField]
        public string Custom43 { get; set; }

        /// <summary>
        /// Custom44
        /// </summary>
        [NotUpdatableField]
        public string Custom44 { get; set; }

        /// <summary>
        /// Custom45
        /// </summary>
        [NotUpdatableField]
        public string Custom45 { get; set; }

        /// <summary>
        /// Custom46
        /// </summary>
        [NotUpdatableField]
        public string Custom46 { get; set; }

        /// <summary>
        /// Custom47
        /// </summary>
        [NotUpdatableField]
        public string Custom47 { get; set; }

        /// <summary>
        /// Custom48
        /// </summary>
        [NotUpdatableField]
        public string Custom48 { get; set; }

        /// <summary>
        /// Custom49
        /// </summary>
        [NotUpdatableField]
        public string Custom49 { get; set; }

        /// <summary>
        /// Custom50
        /// </summary>
        [NotUpdatableField]
        public string Custom50 { get; set; }

        /// <summary>
        /// Custom51
        /// </summary>
        [NotUpdatableField]
        public string Custom51 { get; set; }

        /// <summary>
        /// Custom52
        /// </summary>
        [NotUpdatableField]
        public string Custom52 { get; set; }

        /// <summary>
        /// Custom53
        /// </summary>
        [NotUpdatableField]
        public string Custom53 { get; set; }

        /// <summary>
        /// Custom54
        /// </summary>
        [NotUpdatableField]
        public string Custom54 { get; set; }

        /// <summary>
        /// Custom55
        /// </summary>
        [NotUpdatableField]
        public string Custom55 { get; set; }

        /// <summary>
        /// Custom56
        /// </summary>
        [NotUpdatableField]
        public string Custom56 { get; set; }

        /// <summary>
        /// Custom57
        /// </summary>
        [NotUpdatableField]
        public string Custom57 { get; set; }

        /// <summary>
        /// Custom58
        /// </summary>
        [NotUpdatableField]
        public string Custom58 { get; set; }

        /// <summary>
        /// Custom59
        /// </summary>
        [NotUpdatableField]
        public string Custom59 { get; set; }

        /// <summary>
        /// Custom60
        /// </summary>
        [NotUpdatableField]
        public string Custom60 { get; set; }

        /// <summary>
        /// Custom61
        /// </summary>
        [NotUpdatableField]
        public string Custom61 { get; set; }

        /// <summary>
        /// Custom62
        /// </summary>
        [NotUpdatableField]
        public string Custom62 { get; set; }

        /// <summary>
        /// Custom63
        /// </summary>
        [NotUpdatableField]
        public string Custom63 { get; set; }

        /// <summary>
        /// Custom64
        /// </summary>
        [NotUpdatableField]
        public string Custom64 { get; set; }

        /// <summary>
        /// Custom65
        /// </summary>
        [NotUpdatableField]
        public string Custom65 { get; set; }

        /// <summary>
        /// Custom66
        /// </summary>
        [NotUpdatableField]
        public string Custom66 { get; set; }

        /// <summary>
        /// Custom67
        /// </summary>
        [NotUpdatableField]
        public string Custom67 { get; set; }

        /// <summary>
        /// Custom68
        /// </summary>
        [NotUpdatableField]
        public string Custom68 { get; set; }

        /// <summary>
        /// Custom69
        /// </summary>
        [NotUpdatableField]
        public string Custom69 { get; set; }

        /// <summary>
        /// Custom70
        /// </summary>
        [NotUpdatableField]
        public string Custom70 { get; set; }

        /// <summary>
        /// Custom71
        /// </summary>
        [NotUpdatableField]
        public string Custom71 { get; set; }

        /// <summary>
        /// Custom72
        /// </summary>
        [NotUpdatableField]
        public string Custom72 { get; set; }

        /// <summary>
        /// Custom73
        /// </summary>
        [NotUpdatableField]
        public string Custom73 { get; set; }

        /// <summary>
        /// Custom74
        /// </summary>
        [NotUpdatableField]
        public string Custom74 { get; set; }

        /// <summary>
        /// Custom75
        /// </summary>
        [NotUpdatableField]
        public string Custom75 { get; set; }

        /// <summary>
        /// Custom76
        /// </summary>
        [NotUpdatableField]
        public string Custom76 { get; set; }

        /// <summary>
        /// Custom77
        /// </summary>
        [NotUpdatableField]
        public string Custom77 { get; set; }

        /// <summary>
        /// Custom78
        /// </summary>
        [NotUpdatableField]
        public string Custom78 { get; set; }

        /// <summary>
        /// Custom79
        /// </summary>
        [NotUpdatableField]
        public string Custom79 { get; set; }

        /// <summary>
        /// Custom80
        /// </summary>
        [NotUpdatableField]
        public string Custom80 { get; set; }

        /// <summary>
        /// Custom81
        /// </summary>
        [NotUpdatableField]
        public string Custom81 { get; set; }

        /// <summary>
        /// Custom82
        /// </summary>
        [NotUpdatableField]
        public string Custom82 { get; set; }

        /// <summary>
        /// Custom83
        /// </summary>
        [NotUpdatableField]
        public string Custom83 { get; set; }

        /// <summary>
        /// Custom84
        /// </summary>
        [NotUpdatableField]
        public string Custom84 { get; set; }

        /// <summary>
        /// Custom85
        /// </summary>
        [NotUpdatableField]
        public string Custom85 { get; set; }

        /// <summary>
        /// Custom86
        /// </summary>
        [NotUpdatableField]
        public string Custom86 { get; set; }

        /// <summary>
        /// Custom87
        /// </summary>
        [NotUpdatableField]
        public string Custom87 { get; set; }

        /// <summary>
        /// Custom88
        /// </summary>
        [NotUpdatableField]
        public string Custom88 { get; set; }

        /// <summary>
        /// Custom89
        /// </summary>
        [NotUpdatableField]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90
        /// </summary>
        [NotUpdatableField]
        public string Custom90 { get; set; }

        /// <summary>
        /// NotesDescription
        /// </summary>
        [NotUpdatableField]
        public string NotesDescription { get; set; }

        /// <summary>
        /// CustomValues
        /// </summary>
        [Ignore, NotUpdatableField]
        public string[] CustomValues { get; set; }
    }

}
