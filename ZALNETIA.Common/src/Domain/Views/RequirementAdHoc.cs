/*
 * Holds one row of the ad hoc requirement view for reports. It carries the spec's own columns such
 * as BusinessRule and Comments, and its estimated and actual hours and dates. Display names,
 * counts, escalation data and the combined notes text follow. Nullable properties tell a missing
 * value apart from zero.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain.Views
{
	/// <summary>
	/// Requirement row of the ad hoc (report) view of FunctionalSpecs, with the names of the users
	/// and folder and the file and note counts.
	/// </summary>
	public class RequirementAdHoc : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAllNotes
	{
		public int Id { get; set; }

		public int ProjectId { get; set; }

		public string Title { get; set; }

		public string StatusCode { get; set; }

		public string Keywords { get; set; }

		public string Grouping { get; set; }

		public string SubGrouping { get; set; }

		public string Description { get; set; }

		public string BusinessRule { get; set; }

		public decimal? EstHrs { get; set; }

		public decimal? ActHrs { get; set; }

		public DateTime? EstFinish { get; set; }

		public DateTime? ActFinish { get; set; }

		public string Comments { get; set; }

		public DateTime DateCreated { get; set; }

		/// <summary>
		/// DateCreated and DateUpdated are non-nullable, so an unset one reads DateTime.MinValue.
		/// </summary>
		public DateTime DateUpdated { get; set; }

		public int UpdateUserId { get; set; }

		public int? OriginalId { get; set; }

		public int? ImportId { get; set; }

		public int? OwnerUserId { get; set; }

		public int? AssigneeUserId { get; set; }

		public int? FolderId { get; set; }

		public DateTime? EstStart { get; set; }

		public DateTime? ActStart { get; set; }

		/// <summary>
		/// As a byte?, PctComplete holds 0 to 255 or null.
		/// </summary>
		public byte? PctComplete { get; set; }

		public decimal? EstHrsRemaining { get; set; }

		/// <summary>
		/// OpenedBy and DateOpened are both nullable here, so a row may lack an opener;
		/// OpenedByName further down goes with OpenedBy.
		/// </summary>
		public int? OpenedBy { get; set; }

		public DateTime? DateOpened { get; set; }

		public string UserName { get; set; }

		public string OwnerName { get; set; }

		public string AssignedToName { get; set; }

		public string ProjName { get; set; }

		public int? DeptId { get; set; }

		public int NbrFiles { get; set; }

		public int NbrNotes { get; set; }

		public string FolderName { get; set; }

		public string OpenedByName { get; set; }

		/// <summary>
		/// NbrFilesNotSecured is nullable, while NbrFiles and NbrNotes are plain ints that read 0
		/// when unset.
		/// </summary>
		public int? NbrFilesNotSecured { get; set; }

		public int NbrEscalations { get; set; }

		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		public string LastEscalationRule { get; set; }

		public string NotesDescription { get; set; }

		public string AllNotes { get; set; }
	}
}
