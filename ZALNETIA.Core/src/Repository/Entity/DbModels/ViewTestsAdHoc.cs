/*
 * Maps rows of the database view dbo.View_TestsAdHoc onto objects that ServiceStack OrmLite can
 * query, with the key column TestId exposed as Id. The properties cover the test's own fields,
 * names joined in for folder, users, host, release and configuration, run and escalation
 * statistics, and the string columns Custom1 through Custom90. Every property carries
 * NotUpdatableField, and ProjId, DateCreated, DateUpdated, UpdateUserId and ImportId also carry
 * DoNotCopyToRecordset; how those two attributes are honoured lives in the ZALNETIA attribute
 * code, not here. The only members OrmLite leaves out of its column mapping are the computed
 * DateCreated, on writes, and CustomValues, which it ignores.
 */
using System;
using System.ComponentModel.DataAnnotations;
using AutoMapper;

using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;

using ZALNETIA.Core.Repository.Entity.Attributes;

using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	/// <summary>
	/// Schema and Alias make OrmLite address the view as dbo.View_TestsAdHoc instead of a table
	/// named after the class. IHasId&lt;int&gt; from ServiceStack is what requires the public int
	/// Id property below.
	/// </summary>
	[Schema("dbo")]
	[Alias("View_TestsAdHoc")]
    public class ViewTestsAdHoc :  IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity
    {

        /// <summary>
        /// These joined name columns carry no Required attribute, so a row whose lookup found
        /// nothing can leave them null without failing validation.
        /// </summary>
        [NotUpdatableField]
        public string FolderName {get; set;}

        [NotUpdatableField]
        public string AssignedToName {get; set;}

        [NotUpdatableField]
        public string UserName {get; set;}

        [NotUpdatableField]
        public string OwnerName {get; set;}

        [NotUpdatableField]
        public string LastRunByName {get; set;}

        /// <summary>
        /// Required here resolves to System.ComponentModel.DataAnnotations, because the using alias
        /// above settles the clash with ServiceStack's RequiredAttribute. On a non-nullable int it
        /// can only fail for null, so any number, 0 included, passes. PrimaryKey plus Alias bind
        /// this property to the view's TestId column, so OrmLite queries by Id generate WHERE
        /// TestId = value.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("TestId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        [NotUpdatableField]
        public int Version { get; set; }

        /// <summary>
        /// ProjId is one of the five properties marked DoNotCopyToRecordset. The others are
        /// DateCreated, DateUpdated, UpdateUserId and ImportId.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        [NotUpdatableField]
        public int ProjId { get; set; }

        /// <summary>
        /// Being int?, FolderId can hold a NULL from the view as null instead of needing a number.
        /// </summary>
        [NotUpdatableField]
        public int? FolderId { get; set; }

        /// <summary>
        /// On strings, the DataAnnotations Required check rejects null, empty and whitespace-only
        /// values unless AllowEmptyStrings is set. So a Title of "  " fails validation, while "A"
        /// passes.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string Title { get; set; }

        /// <summary>
        /// IsActive is kept as a string rather than a bool, so its value arrives exactly as the
        /// view's column text. The same holds for IsTokenized and IsAutomated.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string IsActive { get; set; }

        [Required]
        [NotUpdatableField]
        public string StatusCode { get; set; }

        [NotUpdatableField]
        public string ExecutionType { get; set; }

        [NotUpdatableField]
        public string TestType { get; set; }

        [NotUpdatableField]
        public string Priority { get; set; }

        [NotUpdatableField]
        public string Description { get; set; }

        /// <summary>
        /// Compute tells OrmLite this is a computed column. It is read on selects but left out of
        /// the INSERT and UPDATE column lists it generates.
        /// </summary>
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        [NotUpdatableField]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Unlike DateCreated, DateUpdated has no Compute, so OrmLite treats it as an ordinary
        /// column when it builds statements.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        [NotUpdatableField]
        public DateTime DateUpdated { get; set; }

        [NotUpdatableField]
        public int? CreateUserId { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        [NotUpdatableField]
        public int UpdateUserId { get; set; }

        [NotUpdatableField]
        public int? AssigneeUserId { get; set; }

        [NotUpdatableField]
        public int? OwnerUserId { get; set; }

        [NotUpdatableField]
        public int? OriginalId { get; set; }

        [DoNotCopyToRecordset]
        [NotUpdatableField]
        public int? ImportId { get; set; }

        [NotUpdatableField]
        public int? ScriptSourceId { get; set; }

        /// <summary>
        /// Custom1 to Custom10 sit here, and the run resumes with Custom11 after ScriptName.
        /// OrmLite matches columns by name, so the split does not disturb the mapping.
        /// </summary>
        [NotUpdatableField]
        public string Custom1 { get; set; }

        [NotUpdatableField]
        public string Custom2 { get; set; }

        [NotUpdatableField]
        public string Custom3 { get; set; }

        [NotUpdatableField]
        public string Custom4 { get; set; }

        [NotUpdatableField]
        public string Custom5 { get; set; }

        [NotUpdatableField]
        public string Custom6 { get; set; }

        [NotUpdatableField]
        public string Custom7 { get; set; }

        [NotUpdatableField]
        public string Custom8 { get; set; }

        [NotUpdatableField]
        public string Custom9 { get; set; }

        [NotUpdatableField]
        public string Custom10 { get; set; }

        [Required]
        [NotUpdatableField]
        public string IsTokenized { get; set; }

        [NotUpdatableField]
        public string TokenFileTitle { get; set; }

        [NotUpdatableField]
        public string TestTokens { get; set; }

        /// <summary>
        /// Steps and ExpectedResult are typed int here, not text, so they take whatever numeric
        /// value the view supplies.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int Steps { get; set; }

        [Required]
        [NotUpdatableField]
        public int ExpectedResult { get; set; }

        [NotUpdatableField]
        public int? DefaultHostId { get; set; }

        [NotUpdatableField]
        public string DefaultHostName { get; set; }

        [Required]
        [NotUpdatableField]
        public int IterationCnt { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrFailStatus { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrPassStatus { get; set; }

        /// <summary>
        /// AvgRunTime and AvgRunTimeFormated are separate view columns. The class does no
        /// conversion between them, so each holds only what the view returned.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int AvgRunTime { get; set; }

        [NotUpdatableField]
        public string AvgRunTimeFormated { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrTimesRun { get; set; }

        /// <summary>
        /// The LastRun identifiers (user, test set, configuration, release) are non-nullable ints.
        /// LastRunDate further down is DateTime?, so only the date can come back as null.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int LastRunByUserId { get; set; }

        [Required]
        [NotUpdatableField]
        public int LastRunTestSet { get; set; }

        [NotUpdatableField]
        public string LastRunTestSetTitle { get; set; }

        [NotUpdatableField]
        public DateTime? LastRunDate { get; set; }

        [Required]
        [NotUpdatableField]
        public string LastRunStatus { get; set; }

        [Required]
        [NotUpdatableField]
        public int LastRunTestConfigId { get; set; }

        [NotUpdatableField]
        public string LastRunTestConfigName { get; set; }

        [Required]
        [NotUpdatableField]
        public int LastRunReleaseId { get; set; }

        [NotUpdatableField]
        public string LastRunReleaseName { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrSteps { get; set; }

        [NotUpdatableField]
        public string NotesDescription { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// DateLastEscalated and LastEscalationRuleId are nullable. LastEscalationRule is a
        /// Required string, so a null or blank rule text fails validation.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }

        [NotUpdatableField]
        public int? LastEscalationRuleId { get; set; }

        [Required]
        [NotUpdatableField]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// NbrFilesNotSecured is the only file or note count declared nullable. NbrFiles, NbrNotes
        /// and NbrEvents are plain required ints.
        /// </summary>
        [NotUpdatableField]
        public int? NbrFilesNotSecured { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrFiles { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrNotes { get; set; }

        [Required]
        [NotUpdatableField]
        public int NbrEvents { get; set; }

        /// <summary>
        /// ScriptName is a Required string, so null, empty or whitespace-only text fails the
        /// DataAnnotations check.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string ScriptName { get; set; }

        /// <summary>
        /// Custom11 to Custom90 continue the custom string columns begun at Custom1 to Custom10.
        /// None of them is Required, so each may be null.
        /// </summary>
        [NotUpdatableField]
        public string Custom11 { get; set; }

        [NotUpdatableField]
        public string Custom12 { get; set; }

        [NotUpdatableField]
        public string Custom13 { get; set; }

        [NotUpdatableField]
        public string Custom14 { get; set; }

        [NotUpdatableField]
        public string Custom15 { get; set; }

        [NotUpdatableField]
        public string Custom16 { get; set; }

        [NotUpdatableField]
        public string Custom17 { get; set; }

        [NotUpdatableField]
        public string Custom18 { get; set; }

        [NotUpdatableField]
        public string Custom19 { get; set; }

        [NotUpdatableField]
        public string Custom20 { get; set; }

        [NotUpdatableField]
        public string Custom21 { get; set; }

        [NotUpdatableField]
        public string Custom22 { get; set; }

        [NotUpdatableField]
        public string Custom23 { get; set; }

        [NotUpdatableField]
        public string Custom24 { get; set; }

        [NotUpdatableField]
        public string Custom25 { get; set; }

        [NotUpdatableField]
        public string Custom26 { get; set; }

        [NotUpdatableField]
        public string Custom27 { get; set; }

        [NotUpdatableField]
        public string Custom28 { get; set; }

        [NotUpdatableField]
        public string Custom29 { get; set; }

        [NotUpdatableField]
        public string Custom30 { get; set; }

        [NotUpdatableField]
        public string Custom31 { get; set; }

        [NotUpdatableField]
        public string Custom32 { get; set; }

        [NotUpdatableField]
        public string Custom33 { get; set; }

        [NotUpdatableField]
        public string Custom34 { get; set; }

        [NotUpdatableField]
        public string Custom35 { get; set; }

        [NotUpdatableField]
        public string Custom36 { get; set; }

        [NotUpdatableField]
        public string Custom37 { get; set; }

        [NotUpdatableField]
        public string Custom38 { get; set; }

        [NotUpdatableField]
        public string Custom39 { get; set; }

        [NotUpdatableField]
        public string Custom40 { get; set; }

        [NotUpdatableField]
        public string Custom41 { get; set; }

        [NotUpdatableField]
        public string Custom42 { get; set; }

        [NotUpdatableField]
        public string Custom43 { get; set; }

        [NotUpdatableField]
        public string Custom44 { get; set; }

        [NotUpdatableField]
        public string Custom45 { get; set; }

        [NotUpdatableField]
        public string Custom46 { get; set; }

        [NotUpdatableField]
        public string Custom47 { get; set; }

        [NotUpdatableField]
        public string Custom48 { get; set; }

        [NotUpdatableField]
        public string Custom49 { get; set; }

        [NotUpdatableField]
        public string Custom50 { get; set; }

        [NotUpdatableField]
        public string Custom51 { get; set; }

        [NotUpdatableField]
        public string Custom52 { get; set; }

        [NotUpdatableField]
        public string Custom53 { get; set; }

        [NotUpdatableField]
        public string Custom54 { get; set; }

        [NotUpdatableField]
        public string Custom55 { get; set; }

        [NotUpdatableField]
        public string Custom56 { get; set; }

        [NotUpdatableField]
        public string Custom57 { get; set; }

        [NotUpdatableField]
        public string Custom58 { get; set; }

        [NotUpdatableField]
        public string Custom59 { get; set; }

        [NotUpdatableField]
        public string Custom60 { get; set; }

        [NotUpdatableField]
        public string Custom61 { get; set; }

        [NotUpdatableField]
        public string Custom62 { get; set; }

        [NotUpdatableField]
        public string Custom63 { get; set; }

        [NotUpdatableField]
        public string Custom64 { get; set; }

        [NotUpdatableField]
        public string Custom65 { get; set; }

        [NotUpdatableField]
        public string Custom66 { get; set; }

        [NotUpdatableField]
        public string Custom67 { get; set; }

        [NotUpdatableField]
        public string Custom68 { get; set; }

        [NotUpdatableField]
        public string Custom69 { get; set; }

        [NotUpdatableField]
        public string Custom70 { get; set; }

        [NotUpdatableField]
        public string Custom71 { get; set; }

        [NotUpdatableField]
        public string Custom72 { get; set; }

        [NotUpdatableField]
        public string Custom73 { get; set; }

        [NotUpdatableField]
        public string Custom74 { get; set; }

        [NotUpdatableField]
        public string Custom75 { get; set; }

        [NotUpdatableField]
        public string Custom76 { get; set; }

        [NotUpdatableField]
        public string Custom77 { get; set; }

        [NotUpdatableField]
        public string Custom78 { get; set; }

        [NotUpdatableField]
        public string Custom79 { get; set; }

        [NotUpdatableField]
        public string Custom80 { get; set; }

        [NotUpdatableField]
        public string Custom81 { get; set; }

        [NotUpdatableField]
        public string Custom82 { get; set; }

        [NotUpdatableField]
        public string Custom83 { get; set; }

        [NotUpdatableField]
        public string Custom84 { get; set; }

        [NotUpdatableField]
        public string Custom85 { get; set; }

        [NotUpdatableField]
        public string Custom86 { get; set; }

        [NotUpdatableField]
        public string Custom87 { get; set; }

        [NotUpdatableField]
        public string Custom88 { get; set; }

        [NotUpdatableField]
        public string Custom89 { get; set; }

        [NotUpdatableField]
        public string Custom90 { get; set; }

        /// <summary>
        /// NbrSchedules and NbrAutomations are int?, so a NULL count from the view stays null here
        /// rather than turning into a number.
        /// </summary>
        [NotUpdatableField]
        public int? NbrSchedules { get; set; }

        [NotUpdatableField]
        public int? NbrAutomations { get; set; }

        /// <summary>
        /// IsAutomated and ProjName are Required strings and must hold non-blank text to pass
        /// validation.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string IsAutomated { get; set; }

        [Required]
        [NotUpdatableField]
        public string ProjName { get; set; }

        /// <summary>
        /// The Step-prefixed members and TestStepId are required non-nullable ints. StepDateCreated
        /// and StepDateUpdated are ints here, not DateTime.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public int StepCreatedBy { get; set; }

        [Required]
        [NotUpdatableField]
        public int StepCritical { get; set; }

        [Required]
        [NotUpdatableField]
        public int StepDateCreated { get; set; }

        [Required]
        [NotUpdatableField]
        public int StepDateUpdated { get; set; }

        [Required]
        [NotUpdatableField]
        public int TestStepId { get; set; }

        [Required]
        [NotUpdatableField]
        public int StepUpdatedBy { get; set; }

        /// <summary>
        /// Ignore keeps CustomValues out of OrmLite's column mapping, so it is neither selected nor
        /// written. It remains null after a query until code sets it in memory.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }

    }
}
