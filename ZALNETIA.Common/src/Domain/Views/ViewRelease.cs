/*
 * Holds one release row. It carries its hierarchy through ParentId, ParentName and ParentSeqNum,
 * its names with and without folder, its owner and assignee, and its estimated and actual dates
 * and hours. It also counts linked plans, tasks, requirements, test sets, tests, test cases,
 * defects, iterations and builds. It does not implement IHasAllNotes, so it carries
 * NotesDescription but no AllNotes.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Release as read from the releases view, with its folder, parent and user names and the
	/// counts and progress figures of its linked items. The Y/N flags IsActive and
	/// IsAutoAdjustEstDates are booleans here; pctComplete keeps the view's column name.
	/// </summary>
	public class ViewRelease : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity
	{
		/// <summary>
		/// Id and ReleaseId are both ints; nothing in this class makes them equal.
		/// </summary>
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public int FolderId { get; set; }

		public int ReleaseId { get; set; }

		/// <summary>
		/// ParentId and ParentSeqNum are nullable, so a release may have no parent; ParentName
		/// further down goes with them.
		/// </summary>
		public int? ParentId { get; set; }

		public string FullReleaseName { get; set; }

		public string FullReleaseNameWithFolder { get; set; }

		public string ReleaseType { get; set; }

		public string Title { get; set; }

		public string FolderName { get; set; }

		public bool FolderIsActive { get; set; }

		public string Description { get; set; }

		public int OwnerUserId { get; set; }

		public int AssigneeUserId { get; set; }

		public bool IsAutoAdjustEstDates { get; set; }

		public DateTime DateCreated { get; set; }

		public DateTime DateUpdated { get; set; }

		public int CreateUserId { get; set; }

		public int UpdateUserId { get; set; }

		public string StatusCode { get; set; }

		public bool IsActive { get; set; }

		public DateTime? EstStartDate { get; set; }

		public DateTime? EstFinishDate { get; set; }

		/// <summary>
		/// SeqNum and ImportId are plain ints here and read 0 when unset, unlike the nullable
		/// ImportId of the other view classes.
		/// </summary>
		public int SeqNum { get; set; }

		public int ImportId { get; set; }

		public string ReleaseName { get; set; }

		public string ParentName { get; set; }

		public string UserName { get; set; }

		public string CreatedUserName { get; set; }

		public int? ParentSeqNum { get; set; }

		public string AssignedToName { get; set; }

		public string OwnerName { get; set; }

		public int? NbrNotes { get; set; }

		public int? NbrFiles { get; set; }

		public string NotesDescription { get; set; }

		public int NbrEscalations { get; set; }

		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		public string LastEscalationRule { get; set; }

		public int? NbrFilesNotSecured { get; set; }

		public int NbrProjectPlans { get; set; }

		public int NbrProjectPlanTasks { get; set; }

		public int NbrQuickTasks { get; set; }

		public int NbrRequirements { get; set; }

		public int NbrTestSets { get; set; }

		public int NbrTests { get; set; }

		public int NbrTestCases { get; set; }

		public int NbrDefects { get; set; }

		public int NbrLinkedTests { get; set; }

		public DateTime? ActStart { get; set; }

		public DateTime? ActFinish { get; set; }

		/// <summary>
		/// pctComplete is an int? here, not the byte? used by the ad hoc views, so it is not capped
		/// at 255.
		/// </summary>
		public int? pctComplete { get; set; }

		/// <summary>
		/// ProjectedVariancePct is a whole-number int? while ProjectedVarianceHrs is a decimal?.
		/// </summary>
		public int? ProjectedVariancePct { get; set; }

		public decimal? ProjectedVarianceHrs { get; set; }

		public decimal? EstHrs { get; set; }

		public decimal? ActHrs { get; set; }

		public decimal? EstHrsRemaining { get; set; }

		public int NbrIterations { get; set; }

		public int NbrBuilds { get; set; }

		public int? LinkNbr { get; set; }

		public int? TestRunNbr { get; set; }
	}
}
