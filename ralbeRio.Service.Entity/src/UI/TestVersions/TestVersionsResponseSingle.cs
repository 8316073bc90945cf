/*
 * Carries one test version to the UI as a flat, serializable record with no behavior of its own.
 * The code that builds the response sets every value, and the client reads them back. Members fall
 * into five groups: display names for related records, the version's own stored fields, run and
 * activity statistics, ninety free-form custom values, and an optional list of step versions. The
 * marker interfaces on the class let shared service code handle the object by entity id, project
 * and custom fields without knowing its concrete type.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.TestVersions
{
    /// <summary>
    /// Every DataMember sets Name equal to its property name, which pins the serialized keys.
    /// Renaming a property in C# leaves the wire contract unchanged as long as Name is kept, while
    /// editing a Name changes the key clients receive.
    /// </summary>
    [DataContract()]
    [Api]
    public class TestVersionsResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IProjectSpecificDto, ICustomSpecificDto, IRelatedTo<TestVersion>
    {
        #region Members - Navigational

        /// <summary>
        /// The name fields in this region are display text only. Nothing in the class links
        /// FolderName to FolderId, AssignedToName to AssigneeUserId, OwnerName to OwnerUserId or
        /// LastRunByName to LastRunByUserId, so the builder must fill each pair together to keep
        /// them consistent.
        /// </summary>
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        /// <summary>
        /// UserName stands alone, with no id member beside it in this class.
        /// </summary>
        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name = "LastRunByName")]
        public string LastRunByName { get; set; }

        #endregion

        #region Members - System

        /// <summary>
        /// Id, TestId and Version are plain ints, so any left unset serialize as 0 rather than
        /// being omitted; a client cannot tell an unset value from a real zero.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        [DataMember(Name = "Version")]
        public int Version { get; set; }

        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        /// <summary>
        /// FolderId is nullable, so a version may be returned with no folder at all, while
        /// ProjectId always serializes a number.
        /// </summary>
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// StatusCode, ExecutionType, TestType and Priority travel as free strings rather than
        /// enums. Serialization accepts any text, so validating or mapping these codes is left to
        /// whoever fills or reads them.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }

        [DataMember(Name = "TestType")]
        public string TestType { get; set; }

        [DataMember(Name = "Priority")]
        public string Priority { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// DateCreated and DateUpdated are non-nullable, so an unset value serializes as
        /// DateTime.MinValue instead of being absent. By contrast, LastRunDate and
        /// DateLastEscalated further down are nullable and may be null.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// The audit ids differ in nullability: CreateUserId may be null, but UpdateUserId is a
        /// plain int and reads 0 when not assigned.
        /// </summary>
        [DataMember(Name = "CreateUserId")]
        public int? CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int? AssigneeUserId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int? OwnerUserId { get; set; }

        /// <summary>
        /// OriginalId, ImportId and ScriptSourceId are optional, so null here means no value was
        /// supplied, as distinct from 0.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        public int? OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int? ImportId { get; set; }

        [DataMember(Name = "ScriptSourceId")]
        public int? ScriptSourceId { get; set; }

        /// <summary>
        /// NbrTestRuns is nullable, while NbrTimesRun in the report region is a plain int. The
        /// class does not relate the two, so each is set independently.
        /// </summary>
        [DataMember(Name = "NbrTestRuns")]
        public int? NbrTestRuns { get; set; }

        /// <summary>
        /// AllowDelete and IsCurrentVersion default to false when not set, so a builder that skips
        /// them reports the version as not deletable and not current.
        /// </summary>
        [DataMember(Name = "AllowDelete")]
        public bool AllowDelete { get; set; }

        [DataMember(Name = "IsCurrentVersion")]
        public bool IsCurrentVersion { get; set; }

        #endregion

        #region Members - Report

        /// <summary>
        /// IsTokenized, TokenFileTitle and TestTokens are independent members. The class does not
        /// check that a version with TestTokens also has IsTokenized set, so consistency rests with
        /// the builder.
        /// </summary>
        [DataMember(Name = "IsTokenized")]
        public bool IsTokenized { get; set; }

        [DataMember(Name = "TokenFileTitle")]
        public string TokenFileTitle { get; set; }


        [DataMember(Name = "TestTokens")]
        public string TestTokens { get; set; }

        /// <summary>
        /// The count fields in this region are plain ints, so each reads 0 when not filled. The
        /// class does not check that NbrFailStatus plus NbrPassStatus stays within NbrTimesRun or
        /// IterationCnt.
        /// </summary>
        [DataMember(Name = "IterationCnt")]
        public int IterationCnt { get; set; }

        [DataMember(Name = "NbrFailStatus")]
        public int NbrFailStatus { get; set; }

        [DataMember(Name = "NbrPassStatus")]
        public int NbrPassStatus { get; set; }

        /// <summary>
        /// AvgRunTime is a number and AvgRunTimeFormated is a string. The class derives neither
        /// from the other, so the code that sets one must set the other to match.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }

        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }

        [DataMember(Name = "NbrTimesRun")]
        public int NbrTimesRun { get; set; }

        /// <summary>
        /// LastRunByUserId, LastRunTestSet, LastRunTestConfigId and LastRunReleaseId are
        /// non-nullable, while LastRunDate, LastRunStatus and the last-run titles can be null. An
        /// unfilled response therefore yields LastRunTestSet 0 alongside a null LastRunDate, and
        /// clients should handle that mix.
        /// </summary>
        [DataMember(Name = "LastRunByUserId")]
        public int LastRunByUserId { get; set; }

        [DataMember(Name = "LastRunTestSet")]
        public int LastRunTestSet { get; set; }

        [DataMember(Name = "LastRunTestSetTitle")]
        public string LastRunTestSetTitle { get; set; }

        [DataMember(Name = "LastRunDate")]
        public DateTime? LastRunDate { get; set; }

        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }

        [DataMember(Name = "LastRunTestConfigId")]
        public int LastRunTestConfigId { get; set; }

        [DataMember(Name = "LastRunTestConfigName")]
        public string LastRunTestConfigName { get; set; }

        [DataMember(Name = "LastRunReleaseId")]
        public int LastRunReleaseId { get; set; }

        [DataMember(Name = "LastRunReleaseName")]
        public string LastRunReleaseName { get; set; }

        /// <summary>
        /// NbrSteps is nullable and is not computed from TestStepVersions below, so the two may
        /// disagree if only one is filled.
        /// </summary>
        [DataMember(Name = "NbrSteps")]
        public int? NbrSteps { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// NbrEscalations is a plain int, while DateLastEscalated and LastEscalationRuleId are
        /// nullable. An unfilled response therefore shows 0 escalations with no date and no rule
        /// id.
        /// </summary>
        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }

        [DataMember(Name = "DateLastEscalated")]
        public DateTime? DateLastEscalated { get; set; }

        [DataMember(Name = "LastEscalationRuleId")]
        public int? LastEscalationRuleId { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// NbrFilesNotSecured may be null while NbrFiles always carries a number. The class does
        /// not keep NbrFilesNotSecured at or below NbrFiles.
        /// </summary>
        [DataMember(Name = "NbrFilesNotSecured")]
        public int? NbrFilesNotSecured { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "ScriptName")]
        public string ScriptName { get; set; }

        /// <summary>
        /// NbrSchedules and NbrAutomations are nullable counts, and IsAutomated is a separate bool.
        /// No member is derived from another, so a builder must set IsAutomated alongside
        /// NbrAutomations itself.
        /// </summary>
        [DataMember(Name = "NbrSchedules")]
        public int? NbrSchedules { get; set; }

        [DataMember(Name = "NbrAutomations")]
        public int? NbrAutomations { get; set; }

        [DataMember(Name = "IsAutomated")]
        public bool IsAutomated { get; set; }

        #endregion

        #region Members - Custom

        /// <summary>
        /// Custom1 through Custom90 are all strings, so any value reaches the client as text
        /// whatever its kind. The Description text on each is metadata only and does not affect the
        /// serialized value.
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }

        [DataMember(Name = "Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }

        [DataMember(Name = "Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }

        [DataMember(Name = "Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }

        [DataMember(Name = "Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }

        [DataMember(Name = "Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }

        [DataMember(Name = "Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }

        [DataMember(Name = "Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }

        /// <summary>
        /// The custom slots carry no IsRequired flag, so a client may receive any of them as null.
        /// </summary>
        [DataMember(Name = "Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }

        [DataMember(Name = "Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }

        [DataMember(Name = "Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }

        [DataMember(Name = "Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 closes the fixed set. A further slot would need both a new property and a
        /// DataMember with a matching Name, or its value would never be serialized.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }

        #endregion

        #region Additional Members

        /// <summary>
        /// TestStepVersions stays null unless the builder assigns a list, so clients should accept
        /// a null step list as well as an empty one.
        /// </summary>
        [DataMember(Name = "TestStepVersions")]
        public List<TestStepVersion> TestStepVersions { get; set; }

        #endregion

    }
}
