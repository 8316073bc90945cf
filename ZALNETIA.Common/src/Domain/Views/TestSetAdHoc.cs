/*
 * Holds one row of the ad hoc test set view for reports. It carries the set's own columns, folder
 * and user names, counts of tests and runs, and details of its latest run. Escalation data, counts
 * of linked tasks, configurations, bugs, releases, specs and schedules, and the combined notes
 * text follow. Nullable properties tell a missing value apart from zero. Every Nbr count that is a
 * plain int reads 0 when unset; NbrSchedules is nullable instead.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Test set row of the ad hoc (report) view of TestSets, with its run statistics and the counts
	/// of linked items.
	/// </summary>
	public class TestSetAdHoc : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAllNotes
	{
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public int? FolderId { get; set; }

		public int CreateUserId { get; set; }

		public int UpdateUserId { get; set; }

		public int? OriginalId { get; set; }

		public int? ImportId { get; set; }

		public int OwnerUserId { get; set; }

		public int? AssigneeUserId { get; set; }

		public string Title { get; set; }

		/// <summary>
		/// IsActive and IsSequential are strings, unlike the bool flags of TestAdHoc, so tests on
		/// them compare text; FolderIsActive and AllowRun further down are strings too.
		/// </summary>
		public string IsActive { get; set; }

		public string IsSequential { get; set; }

		public string StatusCode { get; set; }

		public string PriorityCode { get; set; }

		public string ExecutionType { get; set; }

		public string Description { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public DateTime? EstStart { get; set; }

		public DateTime? EstFinish { get; set; }

		public DateTime? ActStart { get; set; }

		public DateTime? ActFinish { get; set; }

		public string FolderName { get; set; }

		public string FolderIsActive { get; set; }

		public string AssignedToName { get; set; }

		public string UserName { get; set; }

		public string OwnerName { get; set; }

		public int NbrTests { get; set; }

		public string LastRunStatus { get; set; }

		/// <summary>
		/// LastRunDate, LastRunByUserId and AvgRunTime are nullable, so a row can leave them null
		/// while NbrTimesRun, a plain int, reads 0.
		/// </summary>
		public DateTime? LastRunDate { get; set; }

		public int? LastRunByUserId { get; set; }

		public string LastRunByUserName { get; set; }

		public int NbrTimesRun { get; set; }

		public int? AvgRunTime { get; set; }

		public string AvgRunTimeFormated { get; set; }

		public string NotesDescription { get; set; }

		public int NbrEscalations { get; set; }

		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		public string LastEscalationRule { get; set; }

		/// <summary>
		/// NbrFilesNotSecured is a plain int here, though it is nullable in TestAdHoc and
		/// RequirementAdHoc.
		/// </summary>
		public int NbrFilesNotSecured { get; set; }

		public int NbrFiles { get; set; }

		public int NbrNotes { get; set; }

		public int NbrEvents { get; set; }

		public byte? PctComplete { get; set; }

		public decimal? EstHrs { get; set; }

		public decimal? ActHrs { get; set; }

		public decimal? EstHrsRemaining { get; set; }

		public int? LastRunReleaseId { get; set; }

		public string LastRunReleaseName { get; set; }

		public int? LastRunTestConfigId { get; set; }

		public string LastRunTestConfigName { get; set; }

		public int? DefaultHostId { get; set; }

		public string DefaultHostName { get; set; }

		public string AllowRun { get; set; }

		public int? NbrSchedules { get; set; }

		/// <summary>
		/// TestSetParams is held as one string; this class does not parse it.
		/// </summary>
		public string TestSetParams { get; set; }

		public int NbrLinkedProjectTasks { get; set; }

		public int NbrLinkedTestConfigurations { get; set; }

		public int NbrLinkedBugs { get; set; }

		public int NbrLinkedReleases { get; set; }

		public int NbrLinkedFunctionalSpecs { get; set; }

		public int NbrLinkedTestSchedules { get; set; }

		public string ProjName { get; set; }

		public string AllNotes { get; set; }
	}
}
