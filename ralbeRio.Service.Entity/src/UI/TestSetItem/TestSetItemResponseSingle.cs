/*
 * Carries one test set item back to the UI as a flat data contract, with no route and no API
 * member attributes. Besides the item's own columns (ids, sequence, flags and audit fields), it
 * repeats many columns of the linked test: title, status and type codes, run statistics, last run
 * details, escalation data, file and note counts, the automation host, ninety Custom string slots
 * and a parameter dictionary. Several user and host references appear twice, once as an id and
 * once as a display name, so both travel in the same reply.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    /// <summary>
    /// Test set item details
    /// </summary>
    [DataContract]
    [Api]
    public class TestSetItemResponseSingle : IResponseDto, 
        IEntityIdSpecificDto<int>,
        ICustomSpecificDto,        
        IRelatedTo<ZALNETIA.Common.Domain.TestSetItem>,
        IProjectSpecificDto
    {
        /// <summary>
        /// Id of the item itself. TestSetId and TestId below point to the set and the test it
        /// joins. All three are plain int, so an unset one reads 0 rather than null.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "TestSetId")]
        public int TestSetId { get; set; }

        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        /// <summary>
        /// Seq is a non-nullable int, so it reads 0 when not filled in.
        /// </summary>
        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

        /// <summary>
        /// AllowEdit arrives as a ready-made flag; nothing in this class computes it.
        /// </summary>
        [DataMember(Name = "AllowEdit")]
        public bool AllowEdit { get; set; }

        /// <summary>
        /// The item's own active flag. TestIsActive further down is a separate flag for the test,
        /// and the two need not match.
        /// </summary>
        [DataMember(Name = "IsTestSetItemActive")]
        public bool IsTestSetItemActive { get; set; }

        [DataMember(Name = "IsStoppedOnFail")]
        public bool IsStoppedOnFail { get; set; }

        /// <summary>
        /// The item's audit fields are non-nullable: an unset DateTime is DateTime.MinValue and an
        /// unset user id is 0. The Test-prefixed audit fields below are nullable and read null
        /// instead.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        /// <summary>
        /// AssignedToName, OwnerName and LastRunByName are display texts that pair with
        /// AssigneeUserId, OwnerUserId and LastRunByUserId further down. The class does not link
        /// them, so whoever fills it sets each pair.
        /// </summary>
        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name = "LastRunByName")]
        public string LastRunByName { get; set; }

        /// <summary>
        /// Nullable, so a reply can leave the version out as null.
        /// </summary>
        [DataMember(Name = "Version")]
        public int? Version { get; set; }

        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Unlike TestSetId and TestId, FolderId is nullable, so an item can come back with no
        /// folder id. FolderName above holds its text.
        /// </summary>
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "TestIsActive")]
        public bool TestIsActive { get; set; }

        /// <summary>
        /// StatusCode, ExecutionType, TestType and Priority travel as strings rather than enums, so
        /// whatever value the producer sets passes through unchanged.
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
        /// Audit fields of the linked test, as distinct from DateCreated and DateUpdated above,
        /// which belong to the item.
        /// </summary>
        [DataMember(Name = "TestDateCreated")]
        public DateTime? TestDateCreated { get; set; }

        [DataMember(Name = "TestDateUpdated")]
        public DateTime? TestDateUpdated { get; set; }

        [DataMember(Name = "TestCreateUserId")]
        public int? TestCreateUserId { get; set; }

        [DataMember(Name = "TestUpdateUserId")]
        public int? TestUpdateUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int? AssigneeUserId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int? OwnerUserId { get; set; }

        /// <summary>
        /// OriginalId, ImportId and ScriptSourceId are nullable references; null means the value
        /// was not set.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        public int? OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int? ImportId { get; set; }

        [DataMember(Name = "ScriptSourceId")]
        public int? ScriptSourceId { get; set; }

        /// <summary>
        /// First run of custom slots, Custom1 to Custom10; the rest follow after DefaultHostName.
        /// Wire names come from each DataMember name, so this split in the class layout does not
        /// change them.
        /// </summary>
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }

        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }

        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }

        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }

        /// <summary>
        /// IsTokenized, TokenFileTitle and TestTokens travel together. TestTokens is a single
        /// string, not a list.
        /// </summary>
        [DataMember(Name = "IsTokenized")]
        public bool IsTokenized { get; set; }

        [DataMember(Name = "TokenFileTitle")]
        public string TokenFileTitle { get; set; }

        [DataMember(Name = "TestTokens")]
        public string TestTokens { get; set; }

        /// <summary>
        /// Run counters are nullable, so null (not supplied) and 0 (counted, none found) stay
        /// distinct.
        /// </summary>
        [DataMember(Name = "IterationCnt")]
        public int? IterationCnt { get; set; }

        [DataMember(Name = "NbrFailStatus")]
        public int? NbrFailStatus { get; set; }

        [DataMember(Name = "NbrPassStatus")]
        public int? NbrPassStatus { get; set; }                

        /// <summary>
        /// AvgRunTime is a number and AvgRunTimeFormated is its text form. The class does not
        /// derive one from the other, so the producer must fill both.
        /// </summary>
        [DataMember(Name = "AvgRunTime")]
        public int? AvgRunTime { get; set; }

        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }

        [DataMember(Name = "NbrTimesRun")]
        public int? NbrTimesRun { get; set; }

        [DataMember(Name = "LastRunByUserId")]
        public int? LastRunByUserId { get; set; }

        /// <summary>
        /// LastRunTestSet holds a set id, and LastRunTestSetTitle holds that set's title. Along
        /// with LastRunDate, LastRunStatus, LastRunReleaseName and LastRunTestConfigName, they
        /// describe the most recent run.
        /// </summary>
        [DataMember(Name = "LastRunTestSet")]
        public int? LastRunTestSet { get; set; }

        [DataMember(Name = "LastRunTestSetTitle")]
        public string LastRunTestSetTitle { get; set; }

        [DataMember(Name = "LastRunDate")]
        public DateTime? LastRunDate { get; set; }

        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }

        [DataMember(Name = "LastRunReleaseName")]
        public string LastRunReleaseName { get; set; }

        [DataMember(Name = "LastRunTestConfigName")]
        public string LastRunTestConfigName { get; set; }

        [DataMember(Name = "NbrSteps")]
        public int? NbrSteps { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// NbrEscalations is a plain int and reads 0 when unset, while the last escalation date,
        /// rule id and rule text below are nullable.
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
        /// NbrFilesNotSecured and NbrFiles are separate counts; neither is computed from the other
        /// here.
        /// </summary>
        [DataMember(Name = "NbrFilesNotSecured")]
        public int? NbrFilesNotSecured { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int? NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int? NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int? NbrEvents { get; set; }

        [DataMember(Name = "ScriptName")]
        public string ScriptName { get; set; }

        /// <summary>
        /// IsAutomated is a plain bool, while the default host id is nullable and DefaultHostName
        /// carries its text.
        /// </summary>
        [DataMember(Name = "IsAutomated")]
        public bool IsAutomated { get; set; }

        [DataMember(Name = "DefaultHostId")]
        public int? DefaultHostId { get; set; }

        [DataMember(Name = "DefaultHostName")]
        public string DefaultHostName { get; set; }

        /// <summary>
        /// Continues the custom slots from Custom11. Together with Custom1 to Custom10 above, there
        /// are ninety string slots in all, each null unless set.
        /// </summary>
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }

        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }

        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }

        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }

        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }

        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }

        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }

        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 is the last slot. Adding one means a new property with its own DataMember name.
        /// </summary>
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }


        /// <summary>
        /// Stays null unless the producer assigns a dictionary. Every value is a string, whatever
        /// the parameter's own type.
        /// </summary>
        [DataMember(Name = "TestParams")]
        [Description("Represents a dictionary of parameter's values accessed by names")]
        public Dictionary<string, string> TestParams { get; set; }
    }
}
