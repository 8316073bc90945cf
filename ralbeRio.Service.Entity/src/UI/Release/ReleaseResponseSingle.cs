/*
 * Carries one release record to UI clients through data-contract serialization. Each member's
 * explicit DataMember Name fixes its wire key, so renaming a C# property keeps the key, while
 * editing a Name string changes it. Besides core fields it holds display names, counts of related
 * items, estimate and actual figures, and ninety string custom slots. Children holds instances of
 * this same type, so one response can carry a tree of releases. Nullable members can be sent as
 * null, while int, bool and DateTime members fall back to 0, false and DateTime.MinValue when
 * never set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain.Interface;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
	/// <summary>
	/// The class is marked DataContract, so only members carrying DataMember are serialized, and a
	/// new property without it will not reach clients. The class has no members besides the
	/// properties below, so its many interfaces can only be met by them. Removing or retyping one
	/// of these properties can therefore break compilation.
	/// </summary>
	[DataContract, Api]
	public class ReleaseResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, ICustomSpecificDto, IHasDateCreated, IHasDateUpdated, IRelatedTo<ZALNETIA.Common.Domain.Release>, ILinkedItemId
	{
		/// <summary>
		/// Id and ReleaseId are separate auto-properties, and nothing here copies one into the
		/// other, so whoever builds the response must set each one.
		/// </summary>
		[DataMember(Name = "Id")]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId")]
		public int ProjectId { get; set; }

		[DataMember(Name = "FolderId")]
		public int FolderId { get; set; }

		[DataMember(Name = "ReleaseId")]
		public int ReleaseId { get; set; }

		/// <summary>
		/// Nullable, so "no parent value" can be sent as null and stays distinct from an id of 0. A
		/// plain int here would serialize 0 in both cases.
		/// </summary>
		[DataMember(Name = "ParentId")]
		public int? ParentId { get; set; }

		/// <summary>
		/// FullReleaseName and FullReleaseNameWithFolder are independent strings, and neither is
		/// derived from the other or from FolderName. All three stay null unless they are filled.
		/// </summary>
		[DataMember(Name = "FullReleaseName")]
		public string FullReleaseName { get; set; }

		[DataMember(Name = "FullReleaseNameWithFolder")]
		public string FullReleaseNameWithFolder { get; set; }

		[DataMember(Name = "ReleaseType")]
		public string ReleaseType { get; set; }

		[DataMember(Name = "Title")]
		public string Title { get; set; }

		[DataMember(Name = "FolderName")]
		public string FolderName { get; set; }

		[DataMember(Name = "Description")]
		public string Description { get; set; }

		/// <summary>
		/// Both user ids are non-nullable ints, so a release with no owner or assignee set goes out
		/// with 0 rather than null.
		/// </summary>
		[DataMember(Name = "OwnerUserId")]
		public int OwnerUserId { get; set; }

		[DataMember(Name = "AssigneeUserId")]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// Defaults to false when unset, so a client cannot tell "off" from "never filled".
		/// </summary>
		[DataMember(Name = "IsAutoAdjustEstDates")]
		public bool IsAutoAdjustEstDates { get; set; }

		/// <summary>
		/// Non-nullable, so an unset DateCreated or DateUpdated serializes as DateTime.MinValue
		/// instead of being left out.
		/// </summary>
		[DataMember(Name = "DateCreated")]
		public DateTime DateCreated { get; set; }

		[DataMember(Name = "DateUpdated")]
		public DateTime DateUpdated { get; set; }

		[DataMember(Name = "CreateUserId")]
		public int CreateUserId { get; set; }

		[DataMember(Name = "UpdateUserId")]
		public int UpdateUserId { get; set; }

		/// <summary>
		/// StatusCode and IsActive are set separately, and nothing here keeps them consistent with
		/// each other.
		/// </summary>
		[DataMember(Name = "StatusCode")]
		public string StatusCode { get; set; }

		[DataMember(Name = "IsActive")]
		public bool IsActive { get; set; }

		/// <summary>
		/// Both estimate dates are nullable. Nothing checks that EstStartDate comes before
		/// EstFinishDate, so any pair passes through unchanged.
		/// </summary>
		[DataMember(Name = "EstStartDate")]
		public DateTime? EstStartDate { get; set; }

		[DataMember(Name = "EstFinishDate")]
		public DateTime? EstFinishDate { get; set; }

		/// <summary>
		/// SeqNum and ImportId are plain ints that read 0 when unset.
		/// </summary>
		[DataMember(Name = "SeqNum")]
		public int SeqNum { get; set; }

		[DataMember(Name = "ImportId")]
		public int ImportId { get; set; }

		/// <summary>
		/// The name and description strings below are display values held alongside the ids. They
		/// stay null until set and are not looked up from the matching id fields.
		/// </summary>
		[DataMember(Name = "ReleaseName")]
		public string ReleaseName { get; set; }

		[DataMember(Name = "ParentName")]
		public string ParentName { get; set; }

		[DataMember(Name = "UserName")]
		public string UserName { get; set; }

		[DataMember(Name = "OwnerName")]
		public string OwnerName { get; set; }

		/// <summary>
		/// Nullable like ParentId, but nothing links the two, so one can be null while the other
		/// has a value.
		/// </summary>
		[DataMember(Name = "ParentSeqNum")]
		public int? ParentSeqNum { get; set; }

		[DataMember(Name = "AssignedToName")]
		public string AssignedToName { get; set; }

		/// <summary>
		/// The note and file counts are nullable, but NbrEscalations and the item counts below are
		/// not. For example, a response that never sets NbrNotes or NbrEscalations sends null for
		/// the first and 0 for the second.
		/// </summary>
		[DataMember(Name = "NbrNotes")]
		public int? NbrNotes { get; set; }

		[DataMember(Name = "NbrFiles")]
		public int? NbrFiles { get; set; }

		[DataMember(Name = "NotesDescription")]
		public string NotesDescription { get; set; }

		[DataMember(Name = "NbrEscalations")]
		public int NbrEscalations { get; set; }

		/// <summary>
		/// Nothing ties the escalation fields together. A record can carry NbrEscalations 0 with a
		/// non-null DateLastEscalated, or a LastEscalationRuleId whose LastEscalationRule text is
		/// null.
		/// </summary>
		[DataMember(Name = "DateLastEscalated")]
		public DateTime? DateLastEscalated { get; set; }

		[DataMember(Name = "LastEscalationRuleId")]
		public int? LastEscalationRuleId { get; set; }

		[DataMember(Name = "LastEscalationRule")]
		public string LastEscalationRule { get; set; }

		[DataMember(Name = "NbrFilesNotSecured")]
		public int? NbrFilesNotSecured { get; set; }

		/// <summary>
		/// These per-type counts are plain ints set from outside. They are not computed from
		/// Children or from one another, so, for example, NbrTestCases is not kept in step with
		/// NbrTests.
		/// </summary>
		[DataMember(Name = "NbrProjectPlans")]
		public int NbrProjectPlans { get; set; }

		[DataMember(Name = "NbrProjectPlanTasks")]
		public int NbrProjectPlanTasks { get; set; }

		[DataMember(Name = "NbrQuickTasks")]
		public int NbrQuickTasks { get; set; }

		[DataMember(Name = "NbrRequirements")]
		public int NbrRequirements { get; set; }

		[DataMember(Name = "NbrTestSets")]
		public int NbrTestSets { get; set; }

		[DataMember(Name = "NbrTests")]
		public int NbrTests { get; set; }

		[DataMember(Name = "NbrTestCases")]
		public int NbrTestCases { get; set; }

		[DataMember(Name = "NbrDefects")]
		public int NbrDefects { get; set; }

		[DataMember(Name = "NbrLinkedTests")]
		public int NbrLinkedTests { get; set; }

		/// <summary>
		/// Actual start and finish are nullable, so a release not yet started or finished can send
		/// null for either, independently of the estimate dates above.
		/// </summary>
		[DataMember(Name = "ActStart")]
		public DateTime? ActStart { get; set; }

		[DataMember(Name = "ActFinish")]
		public DateTime? ActFinish { get; set; }

		/// <summary>
		/// Nothing limits the percentage to 0–100; any int, including a negative one, passes
		/// through as set.
		/// </summary>
		[DataMember(Name = "PctComplete")]
		public int? PctComplete { get; set; }

		[DataMember(Name = "ProjectedVariancePct")]
		public int? ProjectedVariancePct { get; set; }

		/// <summary>
		/// The hour figures are single-precision floats with about seven significant digits, so a
		/// value such as 0.1 hours is stored as roughly 0.100000001 and may show extra digits when
		/// serialized.
		/// </summary>
		[DataMember(Name = "ProjectedVarianceHrs")]
		public float? ProjectedVarianceHrs { get; set; }

		[DataMember(Name = "EstHrs")]
		public float? EstHrs { get; set; }

		[DataMember(Name = "ActHrs")]
		public float? ActHrs { get; set; }

		/// <summary>
		/// Not derived from EstHrs and ActHrs. With EstHrs 10 and ActHrs 4, this stays null unless
		/// the caller explicitly sets it to 6 or another value.
		/// </summary>
		[DataMember(Name = "EstHrsRemaining")]
		public float? EstHrsRemaining { get; set; }

		[DataMember(Name = "NbrIterations")]
		public int NbrIterations { get; set; }

		[DataMember(Name = "NbrBuilds")]
		public int NbrBuilds { get; set; }

		/// <summary>
		/// LinkNbr and TestRunNbr are nullable and stay null unless a caller fills them.
		/// </summary>
		[DataMember(Name = "LinkNbr")]
		public int? LinkNbr { get; set; }

		[DataMember(Name = "TestRunNbr")]
		public int? TestRunNbr { get; set; }

		/// <summary>
		/// The System.ComponentModel Description attribute is metadata readable through reflection
		/// or TypeDescriptor and does not affect the serialized key, which comes from the
		/// DataMember Name. Custom1 through Custom90 all follow this pattern, so a new slot needs
		/// both attributes with matching text.
		/// </summary>
		[DataMember(Name = "Custom1"), Description("Custom1 field value")]
		public string Custom1 { get; set; }

		[DataMember(Name = "Custom2"), Description("Custom2 field value")]
		public string Custom2 { get; set; }

		[DataMember(Name = "Custom3"), Description("Custom3 field value")]
		public string Custom3 { get; set; }

		[DataMember(Name = "Custom4"), Description("Custom4 field value")]
		public string Custom4 { get; set; }

		[DataMember(Name = "Custom5"), Description("Custom5 field value")]
		public string Custom5 { get; set; }

		[DataMember(Name = "Custom6"), Description("Custom6 field value")]
		public string Custom6 { get; set; }

		[DataMember(Name = "Custom7"), Description("Custom7 field value")]
		public string Custom7 { get; set; }

		[DataMember(Name = "Custom8"), Description("Custom8 field value")]
		public string Custom8 { get; set; }

		[DataMember(Name = "Custom9"), Description("Custom9 field value")]
		public string Custom9 { get; set; }

		[DataMember(Name = "Custom10"), Description("Custom10 field value")]
		public string Custom10 { get; set; }

		[DataMember(Name = "Custom11"), Description("Custom11 field value")]
		public string Custom11 { get; set; }

		[DataMember(Name = "Custom12"), Description("Custom12 field value")]
		public string Custom12 { get; set; }

		[DataMember(Name = "Custom13"), Description("Custom13 field value")]
		public string Custom13 { get; set; }

		[DataMember(Name = "Custom14"), Description("Custom14 field value")]
		public string Custom14 { get; set; }

		[DataMember(Name = "Custom15"), Description("Custom15 field value")]
		public string Custom15 { get; set; }

		[DataMember(Name = "Custom16"), Description("Custom16 field value")]
		public string Custom16 { get; set; }

		[DataMember(Name = "Custom17"), Description("Custom17 field value")]
		public string Custom17 { get; set; }

		[DataMember(Name = "Custom18"), Description("Custom18 field value")]
		public string Custom18 { get; set; }

		[DataMember(Name = "Custom19"), Description("Custom19 field value")]
		public string Custom19 { get; set; }

		[DataMember(Name = "Custom20"), Description("Custom20 field value")]
		public string Custom20 { get; set; }

		[DataMember(Name = "Custom21"), Description("Custom21 field value")]
		public string Custom21 { get; set; }

		[DataMember(Name = "Custom22"), Description("Custom22 field value")]
		public string Custom22 { get; set; }

		[DataMember(Name = "Custom23"), Description("Custom23 field value")]
		public string Custom23 { get; set; }

		[DataMember(Name = "Custom24"), Description("Custom24 field value")]
		public string Custom24 { get; set; }

		[DataMember(Name = "Custom25"), Description("Custom25 field value")]
		public string Custom25 { get; set; }

		[DataMember(Name = "Custom26"), Description("Custom26 field value")]
		public string Custom26 { get; set; }

		[DataMember(Name = "Custom27"), Description("Custom27 field value")]
		public string Custom27 { get; set; }

		[DataMember(Name = "Custom28"), Description("Custom28 field value")]
		public string Custom28 { get; set; }

		[DataMember(Name = "Custom29"), Description("Custom29 field value")]
		public string Custom29 { get; set; }

		[DataMember(Name = "Custom30"), Description("Custom30 field value")]
		public string Custom30 { get; set; }

		[DataMember(Name = "Custom31"), Description("Custom31 field value")]
		public string Custom31 { get; set; }

		[DataMember(Name = "Custom32"), Description("Custom32 field value")]
		public string Custom32 { get; set; }

		[DataMember(Name = "Custom33"), Description("Custom33 field value")]
		public string Custom33 { get; set; }

		[DataMember(Name = "Custom34"), Description("Custom34 field value")]
		public string Custom34 { get; set; }

		[DataMember(Name = "Custom35"), Description("Custom35 field value")]
		public string Custom35 { get; set; }

		[DataMember(Name = "Custom36"), Description("Custom36 field value")]
		public string Custom36 { get; set; }

		[DataMember(Name = "Custom37"), Description("Custom37 field value")]
		public string Custom37 { get; set; }

		[DataMember(Name = "Custom38"), Description("Custom38 field value")]
		public string Custom38 { get; set; }

		[DataMember(Name = "Custom39"), Description("Custom39 field value")]
		public string Custom39 { get; set; }

		[DataMember(Name = "Custom40"), Description("Custom40 field value")]
		public string Custom40 { get; set; }

		[DataMember(Name = "Custom41"), Description("Custom41 field value")]
		public string Custom41 { get; set; }

		[DataMember(Name = "Custom42"), Description("Custom42 field value")]
		public string Custom42 { get; set; }

		[DataMember(Name = "Custom43"), Description("Custom43 field value")]
		public string Custom43 { get; set; }

		[DataMember(Name = "Custom44"), Description("Custom44 field value")]
		public string Custom44 { get; set; }

		[DataMember(Name = "Custom45"), Description("Custom45 field value")]
		public string Custom45 { get; set; }

		[DataMember(Name = "Custom46"), Description("Custom46 field value")]
		public string Custom46 { get; set; }

		[DataMember(Name = "Custom47"), Description("Custom47 field value")]
		public string Custom47 { get; set; }

		[DataMember(Name = "Custom48"), Description("Custom48 field value")]
		public string Custom48 { get; set; }

		[DataMember(Name = "Custom49"), Description("Custom49 field value")]
		public string Custom49 { get; set; }

		[DataMember(Name = "Custom50"), Description("Custom50 field value")]
		public string Custom50 { get; set; }

		[DataMember(Name = "Custom51"), Description("Custom51 field value")]
		public string Custom51 { get; set; }

		[DataMember(Name = "Custom52"), Description("Custom52 field value")]
		public string Custom52 { get; set; }

		[DataMember(Name = "Custom53"), Description("Custom53 field value")]
		public string Custom53 { get; set; }

		[DataMember(Name = "Custom54"), Description("Custom54 field value")]
		public string Custom54 { get; set; }

		[DataMember(Name = "Custom55"), Description("Custom55 field value")]
		public string Custom55 { get; set; }

		[DataMember(Name = "Custom56"), Description("Custom56 field value")]
		public string Custom56 { get; set; }

		[DataMember(Name = "Custom57"), Description("Custom57 field value")]
		public string Custom57 { get; set; }

		[DataMember(Name = "Custom58"), Description("Custom58 field value")]
		public string Custom58 { get; set; }

		[DataMember(Name = "Custom59"), Description("Custom59 field value")]
		public string Custom59 { get; set; }

		[DataMember(Name = "Custom60"), Description("Custom60 field value")]
		public string Custom60 { get; set; }

		[DataMember(Name = "Custom61"), Description("Custom61 field value")]
		public string Custom61 { get; set; }

		[DataMember(Name = "Custom62"), Description("Custom62 field value")]
		public string Custom62 { get; set; }

		[DataMember(Name = "Custom63"), Description("Custom63 field value")]
		public string Custom63 { get; set; }

		[DataMember(Name = "Custom64"), Description("Custom64 field value")]
		public string Custom64 { get; set; }

		[DataMember(Name = "Custom65"), Description("Custom65 field value")]
		public string Custom65 { get; set; }

		[DataMember(Name = "Custom66"), Description("Custom66 field value")]
		public string Custom66 { get; set; }

		[DataMember(Name = "Custom67"), Description("Custom67 field value")]
		public string Custom67 { get; set; }

		[DataMember(Name = "Custom68"), Description("Custom68 field value")]
		public string Custom68 { get; set; }

		[DataMember(Name = "Custom69"), Description("Custom69 field value")]
		public string Custom69 { get; set; }

		[DataMember(Name = "Custom70"), Description("Custom70 field value")]
		public string Custom70 { get; set; }

		[DataMember(Name = "Custom71"), Description("Custom71 field value")]
		public string Custom71 { get; set; }

		[DataMember(Name = "Custom72"), Description("Custom72 field value")]
		public string Custom72 { get; set; }

		[DataMember(Name = "Custom73"), Description("Custom73 field value")]
		public string Custom73 { get; set; }

		[DataMember(Name = "Custom74"), Description("Custom74 field value")]
		public string Custom74 { get; set; }

		[DataMember(Name = "Custom75"), Description("Custom75 field value")]
		public string Custom75 { get; set; }

		[DataMember(Name = "Custom76"), Description("Custom76 field value")]
		public string Custom76 { get; set; }

		[DataMember(Name = "Custom77"), Description("Custom77 field value")]
		public string Custom77 { get; set; }

		[DataMember(Name = "Custom78"), Description("Custom78 field value")]
		public string Custom78 { get; set; }

		[DataMember(Name = "Custom79"), Description("Custom79 field value")]
		public string Custom79 { get; set; }

		[DataMember(Name = "Custom80"), Description("Custom80 field value")]
		public string Custom80 { get; set; }

		[DataMember(Name = "Custom81"), Description("Custom81 field value")]
		public string Custom81 { get; set; }

		[DataMember(Name = "Custom82"), Description("Custom82 field value")]
		public string Custom82 { get; set; }

		[DataMember(Name = "Custom83"), Description("Custom83 field value")]
		public string Custom83 { get; set; }

		[DataMember(Name = "Custom84"), Description("Custom84 field value")]
		public string Custom84 { get; set; }

		[DataMember(Name = "Custom85"), Description("Custom85 field value")]
		public string Custom85 { get; set; }

		[DataMember(Name = "Custom86"), Description("Custom86 field value")]
		public string Custom86 { get; set; }

		[DataMember(Name = "Custom87"), Description("Custom87 field value")]
		public string Custom87 { get; set; }

		[DataMember(Name = "Custom88"), Description("Custom88 field value")]
		public string Custom88 { get; set; }

		[DataMember(Name = "Custom89"), Description("Custom89 field value")]
		public string Custom89 { get; set; }

		/// <summary>
		/// The numbered custom slots end at 90. An incoming key such as Custom91 matches no member,
		/// so data-contract deserialization has no property to place it in.
		/// </summary>
		[DataMember(Name = "Custom90"), Description("Custom90 field value")]
		public string Custom90 { get; set; }

		/// <summary>
		/// Holds nested instances of this same type, so serialization walks down one level per
		/// generation. The auto-property starts as null, so consumers must handle both a null list
		/// and an empty one. An entry must not lead back to an ancestor, because serializing
		/// follows every level it reaches.
		/// </summary>
		[DataMember(Name = "Children")]
		public List<ReleaseResponseSingle> Children { get; set; }

		/// <summary>
		/// Unlike the int Id, this is nullable and remains null unless a caller sets it.
		/// </summary>
		[DataMember(Name = "LinkedItemId")]
		public int? LinkedItemId { get; set; }
	}
}
