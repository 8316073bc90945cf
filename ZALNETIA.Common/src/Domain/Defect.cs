using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ServiceStack.DataAnnotations;
using ServiceStack.ServiceModel;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Defect is the model object representing the QAC Defects table in a user database
	/// </summary>
	///
	[OpenApiTag("Defects")]
	[DataContract]
	[DisplayProfile((int) EntityTypeEnum.Defect, (byte) ProfileSourcesEnum.Database)]	
	public class Defect : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IHasActionId, IHasAssignee, IHasCreator, IHasDateCreated, IHasDateOpened, IHasDateUpdated, IHasEscalationRule, IHasFolder, IHasOwner,
		IHasPlanning,
		IHasStatusCode, IHasTitle, IHasUpdateUser, IProjectSpecificDomainEntity
	{
		/// <summary>
		/// Excluded from auditing, as are the other identity, user and bookkeeping fields marked
		/// NonAuditable below; only the user-editable defect content is audited.
		/// </summary>
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int Id { get; set; }

		/// <summary>
		/// Filtering on the project is explicit, and results carry ProjectName and Brief alongside
		/// the numeric id.
		/// </summary>
		[NonAuditable]
		[QueryResults(filterType: QueryFilterType.Explicit, associatedSourceColumns: "ProjectName, Brief")]
		[LinkStructure(structureStyle: LinkStyles.ObjectLink)]
		public int ProjectId { get; set; }

		/// <summary>
		/// SortableIndex values set sort order among columns; lower numbers come first, so
		/// AssigneeUserId (100) precedes StatusCode (200) and Title (1000).
		/// </summary>
		[SortableIndex(1000)]
		public string Title { get; set; }

		[SortableIndex(200)]
		public string StatusCode { get; set; }

		[SortableIndex(400)]
		public string SeverityCode { get; set; }

		[SortableIndex(300)]
		public string PriorityCode { get; set; }

		public string SoftwareVersionCode { get; set; }

		[SortableIndex(700)]
		public string HowFoundCode { get; set; }

		[SortableIndex(800)]
		public string ModuleCode { get; set; }

		public string FunctionalAreaCode { get; set; }

		[SortableIndex(900)]
		public string IssueCode { get; set; }

		public string ResolutionCode { get; set; }


		[SortableIndex(100)]
		[NonAuditable]
		public int AssigneeUserId { get; set; }

		[SortableIndex(600)]
		[NonAuditable]
		public int CreateUserId { get; set; }

		[NonAuditable]
		public int? ClosedBy { get; set; }

		[NonAuditable]
		public int? ResolvedBy { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// A large index places the repro steps after the ordinary columns.
		/// </summary>
		[SortableIndex(9000)]
		public string StepsToRepro { get; set; }

		public string ExpectedResults { get; set; }

		public string Resolution { get; set; }

		[NonAuditable]
		public int OwnerUserId { get; set; }

		[NonAuditable]
		public string OriginCode { get; set; }

		[NonAuditable]
		public int TestCaseId { get; set; }

		[NonAuditable]
		public int FolderId { get; set; }

		/// <summary>
		/// Stored as a decimal value kind in OrientDB so fractional hours such as 1.5 keep their
		/// precision.
		/// </summary>
		[OrientDBField(valueKind: OrientDBProperyValueKindEnum.Decimal)]
		public decimal EstHrs { get; set; }

		public DateTime EstStart { get; set; }

		public DateTime EstFinish { get; set; }

		/// <summary>
		/// PercentCompleteProgress
		/// </summary>
		public int PctComplete { get; set; }

		/// <summary>
		/// ActualHours
		/// </summary>
		[OrientDBField(valueKind: OrientDBProperyValueKindEnum.Decimal)]
		public decimal ActHrs { get; set; }

		public DateTime ActStart { get; set; }

		public DateTime ActFinish { get; set; }

		/// <summary>
		/// HoursRemaining
		/// </summary>
		public decimal EstHrsRemaining { get; set; }

		public string ActualResults { get; set; }

		/// <summary>
		/// Truncated to midnight of the day, so only the year, month and date are kept.
		/// </summary>
		[NonAuditable]
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateOpened { get; set; }

		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateResolved { get; set; }

		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateClosed { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		[DateTimeField(rules: DateRules.YearMonthDateMidnight)]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		/// <summary>
		/// Nullable, so a defect that was not copied or imported leaves it unset instead of holding
		/// zero.
		/// </summary>
		[NonAuditable]
		public int? OriginalId { get; set; }

		[NonAuditable]
		public int? ImportId { get; set; }

		// External
		public string AssignedToName { get; set; }

		// External
		public string OpenedByName { get; set; }

		// External
		public string OpenedByEmail { get; set; }

		// External
		public string OpenedByCompany { get; set; }

		// External
		public string ClosedByName { get; set; }

		// External
		public string ResolvedByName { get; set; }

		// External
		[NonAuditable]
		public string UserName { get; set; }

		// External
		public string OwnerName { get; set; }

		/// <summary>
		/// Counts and notes here are denormalised summaries of related records, not edited
		/// directly, which is why they are left out of auditing.
		/// </summary>
		[NonAuditable]
		public string NotesDescription { get; set; }

		[NonAuditable]
		public int NbrFiles { get; set; }

		[NonAuditable]
		public int NbrNotes { get; set; }

		[NonAuditable]
		public int NbrEvents { get; set; }

		[NonAuditable]
		public int NbrTasks { get; set; }

		// External
		public string FolderName { get; set; }

		// External
		public bool FolderIsActive { get; set; }


		#region Integration

		/// <summary>
		/// Optional, describes a type of bug such as "Bug" or "Feature".
		/// </summary>
		[NonAuditable]
		public string TypeCode { get; set; }

		/// <summary>
		/// External system internal system for associated bug if any exists.
		/// </summary>
		[NonAuditable]
		public int? SourceID { get; set; }

		/// <summary>
		/// External system project for associated defect if any exists.
		/// </summary>
		[NonAuditable]
		public int? SourceProject { get; set; }

		/// <summary>
		/// External system project OrientDB Id link for associated defect if any exists.
		/// </summary>
		[NonAuditable]
		public int? SourceProjId { get; set; }

		/// <summary>
		/// External system internal system for associated defect if any exists.
		/// </summary>
		[NonAuditable]
		public int? SourceFastEditTitle { get; set; }

		/// <summary>
		/// External system defect id if any exists.
		/// </summary>
		[NonAuditable]
		public int? DestinationId { get; set; }

		/// <summary>
		/// External system project for associated defect if any exists.
		/// </summary>
		[NonAuditable]
		public int? DestinationProject { get; set; }

		/// <summary>
		/// External system project OrientDB Id link for associated defect if any exists.
		/// </summary>
		[NonAuditable]
		public int? DestinationProjId { get; set; }

		/// <summary>
		/// External system defect custom title if any exists.
		/// </summary>
		[NonAuditable]
		public int? DestinationFastEditTitle { get; set; }

		/// <summary>
		/// Nullable, unlike NbrFiles, so an unknown count stays distinct from zero.
		/// </summary>
		[NonAuditable]
		public int? NbrFilesNotSecured { get; set; }
		#endregion Integration

		/// <summary>
		/// Escalation bookkeeping is maintained by rule processing and is not audited.
		/// </summary>
		[NonAuditable]
		public int NbrEscalations { get; set; }

		[NonAuditable]
		public DateTime? DateLastEscalated { get; set; }

		[NonAuditable]
		public int? LastEscalationRuleId { get; set; }

		/// <summary>
		/// Computed at query time with an empty subquery rather than read from a stored column.
		/// </summary>
		[NonAuditable]
		[QueryResults(subQuery:"", isComputed: true)]
		public string LastEscalationRule { get; set; }

		/// <summary>
		/// Indexed so records touched by one action can be found by that Guid.
		/// </summary>
		[Index]
		[NonAuditable]
		public Guid ActionId { get; set; }

		[NonAuditable]
		public string IntegrationKeys { get; set; }

		[NonAuditable]
		public string SynchedIds { get; set; }

		#region Custom Field
		/// <summary>
		/// List of custom fields with associated data
		/// </summary>
		[Ignore]
		[DataMember]
		[NonAuditable]
		public IEnumerable<CustomField> CustomFields { get; set; }


		/// <summary>
		/// Indicates any SQL column with nvarchar(max) data type has only truncated results (to 4000 bytes, which is SQL limit).
		/// </summary>
		[Ignore]
		[NonAuditable]
		public bool DataTruncated { get; set; }
		#endregion

		#region OrientDB Projections

		#region In/Out E Connections
		//projec task
		public int NbrLinkedProjectTasks { get; set; }

		//test configurations
		public int NbrLinkedTestConfigurations { get; set; }

		//linked contacts
		public int NbrLinkedContacts { get; set; }

		//linked bugs and vice-versa
		public int NbrLinkedBugs { get; set; }

		//linked releaes
		public int NbrLinkedReleases { get; set; }

		//linked requirements (aka functional specs)
		public int NbrLinkedFunctionalSpecs { get; set; }

		//linked test sets
		public int NbrLinkedTestSets { get; set; }

		//linked tests
		public int NbrLinkedTests { get; set; }
		#endregion In/Out E Connections
		#endregion OrientDB Projections
	}
}
