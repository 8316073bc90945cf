/*
 * An OrmLite-mapped record for one row of the dbo.View_TestSetItems view, which is a test-set item
 * flattened together with the fields of its test, folder, users, run statistics, escalations and
 * ninety free-text custom columns. The class has no logic, and every property is a plain
 * auto-property. Its behaviour comes only from attributes: ServiceStack's Schema, Alias,
 * PrimaryKey, Compute and Ignore decide how columns map to SQL. The project's NotUpdatableField
 * and DoNotCopyToRecordset markers tag properties for other code. Properties without
 * NotUpdatableField are the item's own editable columns, and the rest are values carried in from
 * the view.
 */
using System;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System.ComponentModel.DataAnnotations;
using AutoMapper;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias point OrmLite at dbo.View_TestSetItems instead of a table named after the
    /// class, so every select, insert and update built from this type targets that view. Cacheable
    /// tags the type with the name TestSetItems.
    /// </summary>
    [Schema("dbo")]
	[Alias("View_TestSetItems")]
	[Cacheable("TestSetItems")]
	public class ViewTestSetItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
	{

		/// <summary>
		/// Alias maps Id onto the TestSetItemId column, and PrimaryKey makes it the key OrmLite
		/// uses for lookups by id and in UPDATE or DELETE WHERE clauses. IHasId&lt;int&gt; exposes
		/// the same value to generic id-based code.
		/// </summary>
		[Alias("TestSetItemId")]
		[NotUpdatableField]
		[Required]
		[PrimaryKey]
		public int Id
		{ get; set; }

		//TestSetItems table fields
		[Required]
		public int TestSetId
		{ get; set; }

		[Required]
		public int TestId
		{ get; set; }

		/// <summary>
		/// Seq is a non-nullable int, so a row read with no value here gets 0 rather than null.
		/// </summary>
		[Required]
		public int Seq
		{ get; set; }

		/// <summary>
		/// The flag is kept as a string, not a bool, so code comparing it must use the exact text
		/// the view returns.
		/// </summary>
		[Required]
		public string IsActive
		{ get; set; }

		/// <summary>
		/// IsStoppedOnFail is also a string flag, like IsActive, and carries no marker that keeps
		/// it out of writes.
		/// </summary>
		[Required]
		public string IsStoppedOnFail
		{ get; set; }

		/// <summary>
		/// Compute tells OrmLite the database produces this value, so DateCreated is read back but
		/// left out of INSERT and UPDATE statements.
		/// </summary>
		[Required]
		[Compute]
		[DoNotCopyToRecordset]
		public DateTime DateCreated
		{ get; set; }

		/// <summary>
		/// Unlike DateCreated, DateUpdated has no Compute, so OrmLite includes it when writing.
		/// Callers must set it, because a DateTime default would otherwise be sent.
		/// </summary>
		[Required]
		[DoNotCopyToRecordset]
		public DateTime DateUpdated
		{ get; set; }

		/// <summary>
		/// CreateUserId lacks DoNotCopyToRecordset, while UpdateUserId below carries it, so the two
		/// user ids are treated differently by code reading that marker.
		/// </summary>
		[Required]
		public int CreateUserId
		{ get; set; }

		[Required]
		[DoNotCopyToRecordset]
		public int UpdateUserId
		{ get; set; }

		


		//Folder table fields
		[NotUpdatableField]
		public string FolderName
		{ get; set; }

		/// <summary>
		/// FolderIsActive, IsActive and TestIsActive are three separate flags for the folder, the
		/// item and the test, and they are not interchangeable.
		/// </summary>
		[NotUpdatableField]
		public string FolderIsActive
		{ get; set; }


		//Users table fields
		[NotUpdatableField]
		public string AssignedToName
		{ get; set; }

		[NotUpdatableField]
		public string UserName
		{ get; set; }

		[NotUpdatableField]
		public string OwnerName
		{ get; set; }

		[NotUpdatableField]
		public string LastRunByName
		{ get; set; }

		/// <summary>
		/// Joined numeric values from here on are nullable, so a missing value reads as null
		/// instead of 0.
		/// </summary>
		[NotUpdatableField]
		public int? Version
		{ get; set; }

		//Tests table fields
		[NotUpdatableField]
		public string Title
		{ get; set; }

		[NotUpdatableField]
		public string TestIsActive
		{ get; set; }

		[NotUpdatableField]
		public string StatusCode
		{ get; set; }

		[NotUpdatableField]
		public string ExecutionType
		{ get; set; }

		[NotUpdatableField]
		public string TestType
		{ get; set; }

		[NotUpdatableField]
		public string Priority
		{ get; set; }

		[NotUpdatableField]
		public string Description
		{ get; set; }

		/// <summary>
		/// The Test prefix keeps the test's own dates and user ids apart from the item's
		/// DateCreated, DateUpdated, CreateUserId and UpdateUserId above.
		/// </summary>
		[NotUpdatableField]
		public DateTime? TestDateCreated
		{ get; set; }

		[NotUpdatableField]
		public DateTime? TestDateUpdated
		{ get; set; }

		[NotUpdatableField]
		public int? TestCreateUserId
		{ get; set; }

		[NotUpdatableField]
		public int? TestUpdateUserId
		{ get; set; }

		/// <summary>
		/// TestAssigneeUserId is the read-only value carried from the test, whereas AssigneeUserId
		/// below has no NotUpdatableField and is the item's own editable assignee.
		/// </summary>
		[NotUpdatableField]
		public int? TestAssigneeUserId
		{ get; set; }

		//TestSetItems table field
		public int? AssigneeUserId
		{ get; set; }

		[NotUpdatableField]
		public int? OwnerUserId
		{ get; set; }

		[NotUpdatableField]
		public int? OriginalId
		{ get; set; }

		/// <summary>
		/// ImportId carries both NotUpdatableField and DoNotCopyToRecordset, as ProjId does further
		/// down.
		/// </summary>
		[NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId
		{ get; set; }
		[NotUpdatableField]
		public int? ScriptSourceId
		{ get; set; }

		/// <summary>
		/// Custom1 through Custom90 are ninety read-only string columns split into two runs, 1 to
		/// 10 here and 11 to 90 later. Adding one means a new property with the matching column
		/// name in the view.
		/// </summary>
		[NotUpdatableField]
		public string Custom1
		{ get; set; }

		[NotUpdatableField]
		public string Custom2
		{ get; set; }

		[NotUpdatableField]
		public string Custom3
		{ get; set; }

		[NotUpdatableField]
		public string Custom4
		{ get; set; }

		[NotUpdatableField]
		public string Custom5
		{ get; set; }

		[NotUpdatableField]
		public string Custom6
		{ get; set; }

		[NotUpdatableField]
		public string Custom7
		{ get; set; }

		[NotUpdatableField]
		public string Custom8
		{ get; set; }

		[NotUpdatableField]
		public string Custom9
		{ get; set; }

		[NotUpdatableField]
		public string Custom10
		{ get; set; }

		/// <summary>
		/// IsTokenized is another text flag. TokenFileTitle and TestTokens are read alongside it
		/// and are never written back.
		/// </summary>
		[NotUpdatableField]
		public string IsTokenized
		{ get; set; }

		[NotUpdatableField]
		public string TokenFileTitle
		{ get; set; }

		[NotUpdatableField]
		public string TestTokens
		{ get; set; }
		


		/// <summary>
		/// The run statistics below are nullable, so a test that has never run can show null counts
		/// rather than 0.
		/// </summary>
		[NotUpdatableField]
		public int? IterationCnt
		{ get; set; }

		[NotUpdatableField]
		public int? NbrFailStatus
		{ get; set; }

		[NotUpdatableField]
		public int? NbrPassStatus
		{ get; set; }

		/// <summary>
		/// The view supplies both the numeric AvgRunTime and its text form, and nothing here
		/// derives one from the other.
		/// </summary>
		[NotUpdatableField]
		public int? AvgRunTime
		{ get; set; }

		[NotUpdatableField]
		public string AvgRunTimeFormated
		{ get; set; }

		
		[NotUpdatableField]
		public int? NbrTimesRun
		{ get; set; }

		[NotUpdatableField]
		public int? LastRunByUserId
		{ get; set; }

		/// <summary>
		/// LastRunTestSet is an id and LastRunTestSetTitle its title, and both come as the view
		/// returns them.
		/// </summary>
		[NotUpdatableField]
		public int? LastRunTestSet
		{ get; set; }

		[NotUpdatableField]
		public string LastRunTestSetTitle
		{ get; set; }

		[NotUpdatableField]
		public DateTime? LastRunDate
		{ get; set; }

		[NotUpdatableField]
		public string LastRunStatus
		{ get; set; }

		[NotUpdatableField]
		public string LastRunReleaseName
		{ get; set; }

		[NotUpdatableField]
		public string LastRunTestConfigName
		{ get; set; }

		[NotUpdatableField]
		public int? NbrSteps
		{ get; set; }

		[NotUpdatableField]
		public string NotesDescription
		{ get; set; }

		/// <summary>
		/// The escalation fields hold a count, a date, a rule id and a rule name, all nullable and
		/// all read-only.
		/// </summary>
		[NotUpdatableField]
		public int? NbrEscalations
		{ get; set; }

		[NotUpdatableField]
		public DateTime? DateLastEscalated
		{ get; set; }

		[NotUpdatableField]
		public int? LastEscalationRuleId
		{ get; set; }

		[NotUpdatableField]
		public string LastEscalationRule
		{ get; set; }

		[NotUpdatableField]
		public int? NbrFilesNotSecured
		{ get; set; }

		[NotUpdatableField]
		public int? NbrFiles
		{ get; set; }

		[NotUpdatableField]
		public int? NbrNotes
		{ get; set; }

		[NotUpdatableField]
		public int? NbrEvents
		{ get; set; }

		[NotUpdatableField]
		public string ScriptName
		{ get; set; }

		[NotUpdatableField]
		public string IsAutomated
		{ get; set; }

		/// <summary>
		/// ProjId is nullable here and carries DoNotCopyToRecordset besides NotUpdatableField.
		/// </summary>
		[NotUpdatableField]
		[DoNotCopyToRecordset]
		public int? ProjId
		{ get; set; }


		[NotUpdatableField]
		public int? FolderId
		{ get; set; }


		//TestSetItems table field
		public int? DefaultHostId
		{ get; set; }

		//TestSetItems table field
		public string TestSetItemParams
		{ get; set; }

		/// <summary>
		/// DefaultHostName is the read-only name matching the editable DefaultHostId above.
		/// </summary>
		[NotUpdatableField]
		public string DefaultHostName
		{ get; set; }

		
		/// <summary>
		/// This starts the second run of custom columns, which continues in unbroken order up to
		/// Custom90.
		/// </summary>
		[NotUpdatableField]
		public string Custom11
		{ get; set; }

		[NotUpdatableField]
		public string Custom12
		{ get; set; }

		[NotUpdatableField]
		public string Custom13
		{ get; set; }

		[NotUpdatableField]
		public string Custom14
		{ get; set; }

		[NotUpdatableField]
		public string Custom15
		{ get; set; }

		[NotUpdatableField]
		public string Custom16
		{ get; set; }

		[NotUpdatableField]
		public string Custom17
		{ get; set; }

		[NotUpdatableField]
		public string Custom18
		{ get; set; }

		[NotUpdatableField]
		public string Custom19
		{ get; set; }

		[NotUpdatableField]
		public string Custom20
		{ get; set; }

		[NotUpdatableField]
		public string Custom21
		{ get; set; }

		[NotUpdatableField]
		public string Custom22
		{ get; set; }

		[NotUpdatableField]
		public string Custom23
		{ get; set; }

		[NotUpdatableField]
		public string Custom24
		{ get; set; }

		[NotUpdatableField]
		public string Custom25
		{ get; set; }

		[NotUpdatableField]
		public string Custom26
		{ get; set; }

		[NotUpdatableField]
		public string Custom27
		{ get; set; }

		[NotUpdatableField]
		public string Custom28
		{ get; set; }

		[NotUpdatableField]
		public string Custom29
		{ get; set; }

		[NotUpdatableField]
		public string Custom30
		{ get; set; }

		[NotUpdatableField]
		public string Custom31
		{ get; set; }

		[NotUpdatableField]
		public string Custom32
		{ get; set; }

		[NotUpdatableField]
		public string Custom33
		{ get; set; }

		[NotUpdatableField]
		public string Custom34
		{ get; set; }

		[NotUpdatableField]
		public string Custom35
		{ get; set; }

		[NotUpdatableField]
		public string Custom36
		{ get; set; }

		[NotUpdatableField]
		public string Custom37
		{ get; set; }

		[NotUpdatableField]
		public string Custom38
		{ get; set; }

		[NotUpdatableField]
		public string Custom39
		{ get; set; }

		[NotUpdatableField]
		public string Custom40
		{ get; set; }

		[NotUpdatableField]
		public string Custom41
		{ get; set; }

		[NotUpdatableField]
		public string Custom42
		{ get; set; }

		[NotUpdatableField]
		public string Custom43
		{ get; set; }

		[NotUpdatableField]
		public string Custom44
		{ get; set; }

		[NotUpdatableField]
		public string Custom45
		{ get; set; }

		[NotUpdatableField]
		public string Custom46
		{ get; set; }

		[NotUpdatableField]
		public string Custom47
		{ get; set; }

		[NotUpdatableField]
		public string Custom48
		{ get; set; }

		[NotUpdatableField]
		public string Custom49
		{ get; set; }

		[NotUpdatableField]
		public string Custom50
		{ get; set; }

		[NotUpdatableField]
		public string Custom51
		{ get; set; }

		[NotUpdatableField]
		public string Custom52
		{ get; set; }

		[NotUpdatableField]
		public string Custom53
		{ get; set; }

		[NotUpdatableField]
		public string Custom54
		{ get; set; }

		[NotUpdatableField]
		public string Custom55
		{ get; set; }

		[NotUpdatableField]
		public string Custom56
		{ get; set; }

		[NotUpdatableField]
		public string Custom57
		{ get; set; }

		[NotUpdatableField]
		public string Custom58
		{ get; set; }

		[NotUpdatableField]
		public string Custom59
		{ get; set; }

		[NotUpdatableField]
		public string Custom60
		{ get; set; }

		[NotUpdatableField]
		public string Custom61
		{ get; set; }

		[NotUpdatableField]
		public string Custom62
		{ get; set; }

		[NotUpdatableField]
		public string Custom63
		{ get; set; }

		[NotUpdatableField]
		public string Custom64
		{ get; set; }

		[NotUpdatableField]
		public string Custom65
		{ get; set; }

		[NotUpdatableField]
		public string Custom66
		{ get; set; }

		[NotUpdatableField]
		public string Custom67
		{ get; set; }

		[NotUpdatableField]
		public string Custom68
		{ get; set; }

		[NotUpdatableField]
		public string Custom69
		{ get; set; }

		[NotUpdatableField]
		public string Custom70
		{ get; set; }

		[NotUpdatableField]
		public string Custom71
		{ get; set; }

		[NotUpdatableField]
		public string Custom72
		{ get; set; }

		[NotUpdatableField]
		public string Custom73
		{ get; set; }

		[NotUpdatableField]
		public string Custom74
		{ get; set; }

		[NotUpdatableField]
		public string Custom75
		{ get; set; }

		[NotUpdatableField]
		public string Custom76
		{ get; set; }

		[NotUpdatableField]
		public string Custom77
		{ get; set; }

		[NotUpdatableField]
		public string Custom78
		{ get; set; }

		[NotUpdatableField]
		public string Custom79
		{ get; set; }

		[NotUpdatableField]
		public string Custom80
		{ get; set; }

		[NotUpdatableField]
		public string Custom81
		{ get; set; }

		[NotUpdatableField]
		public string Custom82
		{ get; set; }

		[NotUpdatableField]
		public string Custom83
		{ get; set; }

		[NotUpdatableField]
		public string Custom84
		{ get; set; }

		[NotUpdatableField]
		public string Custom85
		{ get; set; }

		[NotUpdatableField]
		public string Custom86
		{ get; set; }

		[NotUpdatableField]
		public string Custom87
		{ get; set; }

		[NotUpdatableField]
		public string Custom88
		{ get; set; }

		[NotUpdatableField]
		public string Custom89
		{ get; set; }

		[NotUpdatableField]
		public string Custom90
		{ get; set; }

		/// <summary>
		/// Ignore makes OrmLite skip CustomValues in both SQL generation and row mapping, so it has
		/// no column. Nothing in this class fills it, and it stays null until other code assigns
		/// it.
		/// </summary>
		[NotUpdatableField]
		[Ignore]
		public string[] CustomValues
		{ get; set; }
	}
}
