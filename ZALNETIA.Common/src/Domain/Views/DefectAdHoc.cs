/*
 * Holds one row of the ad hoc defect view for reports. It carries the bug's own columns and the
 * display names of its assignee, opener, closer, resolver, owner and project. It adds the opener's
 * e-mail and company, plus counts, escalation data and combined notes. Each user id pairs with a
 * name property, such as ClosedBy with ClosedByName, and nothing in the class keeps the two in
 * step.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Defect row of the ad hoc (report) view of Bugs, with the names of the users and folder and the
	/// file and note counts. CreateUserId is the OpenedBy column.
	/// </summary>
	public class DefectAdHoc : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAllNotes
	{
		public int Id { get; set; }

		public DateTime DateOpened { get; set; }

		/// <summary>
		/// DateResolved and DateClosed are nullable, unlike DateOpened and DateUpdated, so a row
		/// can carry no resolve or close date.
		/// </summary>
		public DateTime? DateResolved { get; set; }

		public DateTime? DateClosed { get; set; }

		public DateTime DateUpdated { get; set; }

		public string Title { get; set; }

		public int ProjectId { get; set; }

		public string StatusCode { get; set; }

		public string SeverityCode { get; set; }

		public string PriorityCode { get; set; }

		public string SoftwareVersionCode { get; set; }

		public string HowFoundCode { get; set; }

		public string ModuleCode { get; set; }

		public string FunctionalAreaCode { get; set; }

		public string IssueCode { get; set; }

		public string ResolutionCode { get; set; }

		/// <summary>
		/// AssigneeUserId is a plain int and reads 0 when unset, while OwnerUserId, ClosedBy and
		/// ResolvedBy are nullable.
		/// </summary>
		public int AssigneeUserId { get; set; }

		public int CreateUserId { get; set; }

		public int? ClosedBy { get; set; }

		public int? ResolvedBy { get; set; }

		public string Description { get; set; }

		public string StepsToRepro { get; set; }

		public string ExpectedResults { get; set; }

		public string Resolution { get; set; }

		/// <summary>
		/// DateCreated and UpdateUserId are nullable here, so code that treats them as always set
		/// must check HasValue.
		/// </summary>
		public DateTime? DateCreated { get; set; }

		public int? UpdateUserId { get; set; }

		public int? OriginalId { get; set; }

		public int? ImportId { get; set; }

		public int? OwnerUserId { get; set; }

		public string TypeCode { get; set; }

		public string OriginCode { get; set; }

		public int? TestCaseId { get; set; }

		public int? FolderId { get; set; }

		public decimal? EstHrs { get; set; }

		public DateTime? EstStart { get; set; }

		public DateTime? EstFinish { get; set; }

		/// <summary>
		/// As a byte?, PctComplete holds 0 to 255 or null.
		/// </summary>
		public byte? PctComplete { get; set; }

		public decimal? ActHrs { get; set; }

		public DateTime? ActStart { get; set; }

		public DateTime? ActFinish { get; set; }

		public decimal? EstHrsRemaining { get; set; }

		public string ActualResults { get; set; }

		public string AssignedToName { get; set; }

		public string OpenedByName { get; set; }

		public string OpenedByEmail { get; set; }

		public string OpenedByCompany { get; set; }

		public string ClosedByName { get; set; }

		public string ResolvedByName { get; set; }

		public string UserName { get; set; }

		public string OwnerName { get; set; }

		public string ProjName { get; set; }

		public int? DeptId { get; set; }

		public int NbrFiles { get; set; }

		public int NbrNotes { get; set; }

		public string FolderName { get; set; }

		public int NbrEscalations { get; set; }

		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		public string LastEscalationRule { get; set; }

		public string NotesDescription { get; set; }

		public string AllNotes { get; set; }
	}
}
