/*
 * Holds one row of the ad hoc task view for reports: the task's own columns, then display names,
 * file and note counts, escalation data and the combined notes text. Nullable properties tell a
 * missing value apart from zero. Non-nullable ones such as NbrFiles, NbrNotes and NbrEscalations
 * read 0 when not set. ProjectId ties the row to its project.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Project task row of the ad hoc (report) view of Tasks. The Y/N flags IsOnActivityRpt,
	/// IsRecurring and IsMeeting are booleans here.
	/// </summary>
	public class AgileTaskAdHoc : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAllNotes
	{
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public string TaskTypeCode { get; set; }

		public string Title { get; set; }

		public int? MLSId { get; set; }

		public DateTime? DateBegin { get; set; }

		public DateTime? DateEnd { get; set; }

		public DateTime? DateDue { get; set; }

		/// <summary>
		/// As a byte?, PctComplete holds 0 to 255 or null.
		/// </summary>
		public byte? PctComplete { get; set; }

		public decimal? EstHrs { get; set; }

		/// <summary>
		/// ActualHrs and the ActHrs property further down are separate; nothing in this class keeps
		/// them equal.
		/// </summary>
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

		public bool IsOnActivityRpt { get; set; }

		public int UpdateUserId { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int? OriginalId { get; set; }

		public int? ImportId { get; set; }

		public int? TaskUnits { get; set; }

		public string TaskDuration { get; set; }

		public string ShowTimeAs { get; set; }

		public bool IsRecurring { get; set; }

		public bool IsMeeting { get; set; }

		/// <summary>
		/// FirstRecurTaskId and FirstMeetingTaskId are nullable task ids and may be null even when
		/// IsRecurring or IsMeeting is true, since nothing here ties them together.
		/// </summary>
		public int? FirstRecurTaskId { get; set; }

		public int? FirstMeetingTaskId { get; set; }

		public int? FolderId { get; set; }

		public string OutlookId { get; set; }

		public DateTime? EstStart { get; set; }

		public DateTime? EstFinish { get; set; }

		public DateTime? ActStart { get; set; }

		public DateTime? ActFinish { get; set; }

		public decimal? EstHrsRemaining { get; set; }

		public decimal? ActHrs { get; set; }

		public string UserName { get; set; }

		public string OwnerName { get; set; }

		public string AssignedToName { get; set; }

		public string ProjName { get; set; }

		public int NbrFiles { get; set; }

		public int NbrNotes { get; set; }

		public string FolderName { get; set; }

		public int NbrEscalations { get; set; }

		/// <summary>
		/// DateLastEscalated and LastEscalationRuleId may be null while NbrEscalations, a plain
		/// int, reads 0.
		/// </summary>
		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		public string LastEscalationRule { get; set; }

		public string NotesDescription { get; set; }

		public string AllNotes { get; set; }
	}
}
