/*
 * Defines a contact record as a plain property bag with no logic of its own. It carries identity
 * and project/app scoping, contact details, a status, follow-up dates, links to assignee, owner
 * and folder users or records, and creation and update stamps. The class takes its base type and a
 * set of interfaces, so code written against those interfaces can work with a Contact. A second
 * group of properties, in the External region, holds names, counts and escalation details.
 */
using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Contact is the model object representing the Contacts table: a person or company of a
	/// project, with its phones, status and follow-up dates. Custom1 to Custom90 come from the base.
	/// </summary>
	[OpenApiTag("Contacts")]
	public class Contact : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IAppCodeSpecificEntity, IHasTitle,
		IHasStatusCode, IHasAssignee, IHasOwner, IHasFolder, IHasEscalationRule, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
	{
		/// <summary>
		/// AutoIncrement and PrimaryKey are ServiceStack OrmLite annotations, so the database
		/// assigns this key on insert, and an unsaved Contact holds the int default of 0.
		/// </summary>
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int Id { get; set; }

		[NonAuditable]
		public int ProjectId { get; set; }

		[NonAuditable]
		public string AppCode { get; set; }

		[SortableIndex(1000)]
		public string ContactPerson { get; set; }

		public string CompanyName { get; set; }

		public string Email { get; set; }

		public string Title { get; set; }

		public string WorkPhone { get; set; }

		public string HomePhone { get; set; }

		public string CellPhone { get; set; }

		public string OtherPhone { get; set; }

		public string Pager { get; set; }

		public string Fax { get; set; }

		public string Website { get; set; }

		/// <summary>
		/// Stored in the Status column.
		/// </summary>
		[SortableIndex(200)]
		public string StatusCode { get; set; }

		public string ContactType { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Both follow-up dates are nullable, so a missing date reads as null rather than
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? Date1stContact { get; set; }

		public DateTime? DateCallBack { get; set; }

		/// <summary>
		/// The user and folder links are non-nullable ints, so an unset link reads as 0.
		/// </summary>
		[SortableIndex(100)]
		[NonAuditable]
		public int AssigneeUserId { get; set; }

		[NonAuditable]
		public int OwnerUserId { get; set; }

		public string PrimaryAddress { get; set; }

		[NonAuditable]
		public int FolderId { get; set; }

		/// <summary>
		/// ImportId is nullable, unlike the other links, so a missing value is null rather than 0.
		/// </summary>
		[NonAuditable]
		public int? ImportId { get; set; }

		[NonAuditable]
		public string OutlookId { get; set; }

		/// <summary>
		/// DateCreated is non-nullable, so it holds DateTime.MinValue until it is given a value.
		/// </summary>
		[NonAuditable]
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		#region External

		[NonAuditable]
		public string UserName { get; set; }

		[NonAuditable]
		public string AssignedToName { get; set; }

		[NonAuditable]
		public string OwnerName { get; set; }

		[NonAuditable]
		public string NotesDescription { get; set; }

		/// <summary>
		/// Each of these count properties defaults to 0 when no value is filled in.
		/// </summary>
		[NonAuditable]
		public int NbrFiles { get; set; }

		[NonAuditable]
		public int NbrFilesNotSecured { get; set; }

		[NonAuditable]
		public int NbrNotes { get; set; }

		[NonAuditable]
		public int NbrEvents { get; set; }

		[NonAuditable]
		public int NbrAddresses { get; set; }

		[NonAuditable]
		public string FolderName { get; set; }

		[NonAuditable]
		public bool FolderIsActive { get; set; }

		[NonAuditable]
		public int NbrEscalations { get; set; }

		/// <summary>
		/// Both last-escalation values are nullable, so they stay null until a value is set.
		/// </summary>
		[NonAuditable]
		public DateTime? DateLastEscalated { get; set; }

		[NonAuditable]
		public int? LastEscalationRuleId { get; set; }

		[NonAuditable]
		public string LastEscalationRule { get; set; }

		#endregion
	}
}
