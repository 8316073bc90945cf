/*
 * Defines the shape of one test set as sent back to a client, with no logic or shared state.
 * Callers fill the properties and the serializer reads them. Each property is a DataMember whose
 * wire name is set explicitly. Renaming a C# property therefore leaves the wire name unchanged,
 * but editing a Name string changes it. The members are stored fields, display names that sit
 * beside their IDs, run and escalation statistics, ninety free string slots, and a linked-item
 * map.
 */
namespace ralbeRio.Service.Entity.UI.TestSet
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Domain;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Value-typed members without a ? can never hold null. When unset they read as 0, false or
    /// DateTime.MinValue, so a reader cannot tell an unset member from a real zero. The members
    /// declared nullable are the escalation date and rule ID, the percent and hour figures, the
    /// default host ID and LinkedItemId. Only these can carry null, apart from the strings.
    /// </summary>
    [DataContract]
    [Api]
    public class TestSetResponseSingle : IResponseDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, ICustomSpecificDto, IRelatedTo<TestSet>, ILinkedItemsDto, ILinkedItemId
    {
        /// <summary>
        /// Key of the test set this response describes. It is a plain int, so an unfilled response
        /// carries 0 here.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        /// <summary>
        /// A set with no folder still carries a number here, 0 when unset. The readable text
        /// travels separately in FolderName.
        /// </summary>
        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// The user IDs here and below are non-nullable ints. The user names further down are
        /// separate string members, and nothing in this class keeps an ID and a name in step.
        /// </summary>
        [DataMember(Name = "CreateUserId")]
        public int CreateUserId { get; set; }

        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// OriginalId and ImportId are plain ints as well, so an unset value is 0 rather than null.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// Strings such as Title may be null when the filler leaves them unset.
        /// </summary>
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "IsSequential")]
        public bool IsSequential { get; set; }

        /// <summary>
        /// StatusCode, PriorityCode and ExecutionType are plain strings rather than enums, so any
        /// text passes through serialization unchecked.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }

        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// DateCreated and DateUpdated are non-nullable and read as DateTime.MinValue when never
        /// assigned.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// The estimated and actual start and finish dates are non-nullable too. A set with no
        /// schedule still carries DateTime.MinValue in each of them rather than null.
        /// </summary>
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// FolderName, AssignedToName, UserName and OwnerName are separate text fields next to the
        /// numeric IDs above.
        /// </summary>
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        /// <summary>
        /// Count stored as an int; nothing here derives it from any collection.
        /// </summary>
        [DataMember(Name = "NbrTests")]
        public int NbrTests { get; set; }

        [DataMember(Name = "LastRunStatus")]
        public string LastRunStatus { get; set; }

        /// <summary>
        /// Unlike DateLastEscalated, this date is non-nullable, so a set that has never run still
        /// carries a value here (DateTime.MinValue if unset).
        /// </summary>
        [DataMember(Name = "LastRunDate")]
        public DateTime LastRunDate { get; set; }

        [DataMember(Name = "LastRunByUserId")]
        public int LastRunByUserId { get; set; }

        [DataMember(Name = "LastRunByUserName")]
        public string LastRunByUserName { get; set; }

        /// <summary>
        /// NbrTimesRun and AvgRunTime are independent ints; the class does not compute an average
        /// from any run data.
        /// </summary>
        [DataMember(Name = "NbrTimesRun")]
        public int NbrTimesRun { get; set; }

        [DataMember(Name = "AvgRunTime")]
        public int AvgRunTime { get; set; }

        /// <summary>
        /// Text form that sits beside AvgRunTime. Nothing in this class formats one from the other
        /// or keeps the two consistent.
        /// </summary>
        [DataMember(Name = "AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// Nullable, so null here stands apart from a real date, in contrast to LastRunDate.
        /// </summary>
        [DataMember(Name = "DateLastEscalated")]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>
        /// Paired with the LastEscalationRule text below; either can be null independently of the
        /// other.
        /// </summary>
        [DataMember(Name = "LastEscalationRuleId")]
        public int? LastEscalationRuleId { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// NbrFilesNotSecured and NbrFiles are separate counts, and no rule here forces the first
        /// to be at most the second.
        /// </summary>
        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }

        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        /// <summary>
        /// Nullable decimal with no range check in this class. A value outside any expected
        /// percentage range would serialize as given.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public decimal? PctComplete { get; set; }

        /// <summary>
        /// EstHrs, ActHrs and EstHrsRemaining are each nullable and stored independently; nothing
        /// here computes the remainder from the other two.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        public decimal? EstHrs { get; set; }

        [DataMember(Name = "ActHrs")]
        public decimal? ActHrs { get; set; }

        [DataMember(Name = "EstHrsRemaining")]
        public decimal? EstHrsRemaining { get; set; }

        /// <summary>
        /// DefaultHostId is nullable while DefaultHostName is a separate string, so an ID of null
        /// can still come with a non-null name if the filler sets one.
        /// </summary>
        [DataMember(Name = "DefaultHostId")]
        public int? DefaultHostId { get; set; }

        [DataMember(Name = "DefaultHostName")]
        public string DefaultHostName { get; set; }

        /// <summary>
        /// The last-run release and test configuration IDs are non-nullable, unlike DefaultHostId.
        /// When unset they read as 0 rather than null.
        /// </summary>
        [DataMember(Name = "LastRunReleaseId")]
        public int LastRunReleaseId { get; set; }

        [DataMember(Name = "LastRunReleaseName")]
        public string LastRunReleaseName { get; set; }

        [DataMember(Name = "LastRunTestConfigId")]
        public int LastRunTestConfigId { get; set; }

        [DataMember(Name = "LastRunTestConfigName")]
        public string LastRunTestConfigName { get; set; }

        /// <summary>
        /// Plain flag; false is also the value when nothing sets it.
        /// </summary>
        [DataMember(Name = "AllowRun")]
        public bool AllowRun { get; set; }

        /// <summary>
        /// Schedule count carried as a plain int, 0 when unset.
        /// </summary>
        [DataMember(Name = "NbrSchedules")]
        public int NbrSchedules { get; set; }

        /// <summary>
        /// Custom1 through Custom90 form ninety string slots, each serialized under its own name.
        /// Adding a slot means a new property with a unique DataMember Name, since one data
        /// contract cannot hold two members with the same name.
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

        /// <summary>
        /// Every slot is typed string whatever it holds, so any other kind of value must arrive as
        /// text for the client to interpret.
        /// </summary>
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
        /// Last custom slot; the numbering runs from 1 to 90 with no gaps.
        /// </summary>
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }

        /// <summary>
        /// Map from string keys to ints, null unless the filler assigns one. Keys are unique within
        /// a dictionary, and calling Add with an existing key throws.
        /// </summary>
        [DataMember(Name = "LinkedItems")]
        public Dictionary<string, int> LinkedItems { get; set; }

        /// <summary>
        /// EntityHasParams and NbrTestParameters are set independently, so nothing here guarantees
        /// the flag is true exactly when the count is above 0.
        /// </summary>
        [DataMember(Name = "EntityHasParams")]
        public bool EntityHasParams { get; set; }

        /// <summary>
        /// HasActiveTestRuns and HasActiveTestRunsForCurrentUser are separate flags; no rule here
        /// ties one to the other.
        /// </summary>
        [DataMember(Name = "HasActiveTestRuns")]
        public bool HasActiveTestRuns { get; set; }

        [DataMember(Name = "HasActiveTestRunsForCurrentUser")]
        public bool HasActiveTestRunsForCurrentUser { get; set; }

        [DataMember(Name = "NbrTestParameters")]
        public int NbrTestParameters { get; set; }

        /// <summary>
        /// A single nullable ID, separate from the LinkedItems map above; null means no value was
        /// given.
        /// </summary>
        [DataMember(Name = "LinkedItemId")]
        public int? LinkedItemId { get; set; }
    }
}
