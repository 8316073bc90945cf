/*
 * Holds the shared side data of a parent record of any entity type registered in the
 * DisplayProfile attributes. That data covers counts of notes, events, tasks and files, the
 * folder, the assignee and owner, the users who opened, closed or resolved the record, and its
 * escalation history. The parent is identified by FKId together with EntityCode, because FKId
 * alone is only a number. Each user id sits beside an External name field that query results show
 * with it.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Email is registered twice, once under a separate 47x profile, so both profiles resolve to
	/// this type.
	/// </summary>
	[DisplayProfile((int)EntityTypeEnum.Bug, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.Contact, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.Email, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.Email, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode47x)]
	[DisplayProfile((int)EntityTypeEnum.ProjectTask, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.RunHistory, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.TestCase, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.TestHost, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]
	[DisplayProfile((int)EntityTypeEnum.TestSet, (byte)EntityCodeProfilesEnum.ExtendedAttributesEntityCode)]

	[OpenApiTag("Extended Attributes")]
	[DataContract]
	public class ExtendedAttributes : IEntity, IIdentifiableEntity<int>, IEmbeddedDomainEntity, IEntityCodeSpecificEntity, IHasFKId, IHasFolder, IHasAssignee, IHasOwner, IHasUpdateUser, IHasEscalationRule
	{
		#region Fields
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		/// <summary>
		/// Declared as a foreign key to Contact for automapping, but EntityCode decides which kind
		/// of record the number belongs to.
		/// </summary>
		[ForeignKey(typeof(Contact), OnDelete="NO ACTION")] // required for automapping to services
		public int FKId { get; set; }

		public string EntityCode { get; set; }

		public string LatestNotes { get; set; }

		/// <summary>
		///  Nbr of notes.
		/// </summary>
		public int NbrNotes { get; set; }

		public int NbrEvents { get; set; }

		public int NbrTasks { get; set; }

		/// <summary>
		///  Nbr of files.
		/// </summary>
		public int NbrFiles { get; set; }

		public int NbrFilesNotSecured { get; set; }

		[NonAuditable]
		[QueryResults(filterType: QueryFilterType.Explicit, associatedSourceColumns: "Name")]
		public int FolderId { get; set; }

		// External
		public string FolderName { get; set; }

		public bool FolderIsActive { get; set; }

		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int AssigneeUserId { get; set; }

		// External
		public string AssignedToName { get; set; }

		/// <summary>
		/// Nullable, unlike AssigneeUserId and OwnerUserId, so a record can have no opener.
		/// </summary>
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int? OpenedBy { get; set; }

		// External
		public string OpenedByName { get; set; }
			

		public int? ClosedBy { get; set; }

		// External
		public string ClosedByName { get; set; }

		public int? ResolvedBy { get; set; }

		// External
		public string ResolvedByName { get; set; }

		/// <summary>
		/// Owner and updater use high sort indexes, 999900 and 999500, which place them after the
		/// other sortable fields.
		/// </summary>
		[SortableIndex(999900)]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "OwnerName")]
		public int OwnerUserId { get; set; }

		// External
		public string OwnerName { get; set; }
			

		[SortableIndex(999500)]
		[QueryResults(filterType: QueryFilterType.Automatic, associatedSourceColumns: "UserName")]
		public int UpdateUserId { get; set; }

		// External
		public string UserName { get; set; }

		public int NbrEscalations { get; set; }

		public DateTime? DateLastEscalated { get; set; }

		public int? LastEscalationRuleId { get; set; }

		/// <summary>
		/// Marked as computed with an empty subquery, so query results produce this value rather
		/// than reading a stored column.
		/// </summary>
		[QueryResults(subQuery:"", isComputed: true)]
		public string LastEscalationRule { get; set; }

		public Guid? LastActionId { get; set; }

		#endregion
	}
}
