    /*
     * Carries one test record back to callers as a serializable response with no logic: scalar
     * details, run and escalation statistics, resolved display names, the test's step entities,
     * ninety string custom-field slots and linked-item data. Whoever builds the response assigns
     * every property, and the serializer reads them back through the public getters. Because the
     * class is marked DataContract, only members tagged DataMember are written, and each one's key
     * comes from its Name argument, not from the property identifier. Nothing here keeps related
     * values consistent, such as an id and its name, or a count and the list it counts. That is
     * left entirely to the code that fills the object.
     */
    using ZALNETIA.Common.Domain;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Test
{
    // responses in PascalCase
    [DataContract]
    [Api]
    public class TestResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ICustomSpecificDto,
        IRelatedTo<ZALNETIA.Common.Domain.Test>, ILinkedItemsDto, ILinkedItemId
    {
        #region Scalar properties

        /// <summary>
        /// The Name argument pins the serialized key, so renaming a property leaves the output
        /// unchanged. Editing a Name string, however, changes the key clients read. Id is an int,
        /// matching the int type argument given to IEntityIdSpecificDto.
        /// </summary>
        [DataMember(Name="Id")]
        public int Id { get; set; }

        /// <summary>
        /// An int that is never assigned keeps its default of 0, and on the wire that cannot be
        /// told apart from a real 0.
        /// </summary>
        [DataMember(Name="Version")]
        public int Version { get; set; }

        /// <summary>
        /// FolderId and FolderName, further down, are filled separately. Setting one does not
        /// update the other, so the builder must keep them matched.
        /// </summary>
        [DataMember(Name="FolderId")]
        public int FolderId { get; set; }

        [DataMember(Name="Title")]
        public string Title { get; set; }

        [DataMember(Name="IsActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// StatusCode, ExecutionType, TestType and Priority are plain strings. No enum or check
        /// limits their values here, so any text, including null, is passed through as given.
        /// </summary>
        [DataMember(Name="StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name="ExecutionType")]
        public string ExecutionType { get; set; }

        [DataMember(Name="TestType")]
        public string TestType { get; set; }

        [DataMember(Name="Priority")]
        public string Priority { get; set; }

        [DataMember(Name="Description")]
        public string Description { get; set; }

        /// <summary>
        /// DateCreated and DateUpdated are non-nullable. If never assigned, each holds
        /// DateTime.MinValue, and that value is serialized as though it were a real timestamp.
        /// </summary>
        [DataMember(Name="DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name="DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name="CreateUserId")]
        public int CreateUserId { get; set; }

        /// <summary>
        /// NbrSteps is not derived from the TestStep list or from Steps. A response can carry three
        /// entries in TestStep while NbrSteps is 0, because nothing links them.
        /// </summary>
        [DataMember(Name="NbrSteps")]
        public int NbrSteps { get; set; }

        /// <summary>
        /// NbrTimesRun, NbrPassStatus and NbrFailStatus are set independently. No rule here ties
        /// pass plus fail to the run total.
        /// </summary>
        [DataMember(Name="NbrTimesRun")]
        public int NbrTimesRun { get; set; }

        [DataMember(Name="NbrPassStatus")]
        public int NbrPassStatus { get; set; }

        [DataMember(Name="NbrNotes")]
        public int NbrNotes { get; set; }

        /// <summary>
        /// NbrFilesNotSecured and NbrFiles are separate inputs; neither is computed from the other.
        /// </summary>
        [DataMember(Name="NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }

        [DataMember(Name="NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name="NbrFailStatus")]
        public int NbrFailStatus { get; set; }

        [DataMember(Name="NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name="NbrEscalations")]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// AvgRunTime holds the number and AvgRunTimeFormated holds text for display. They are
        /// assigned separately, so changing one leaves the other stale unless the builder updates
        /// both.
        /// </summary>
        [DataMember(Name="AvgRunTime")]
        public int AvgRunTime { get; set; }

        [DataMember(Name="AvgRunTimeFormated")]
        public string AvgRunTimeFormated { get; set; }

        /// <summary>
        /// DateLastEscalated and LastEscalationRuleId are nullable, so null marks an absent value.
        /// That differs from the non-nullable fields, where absence shows only as 0 or
        /// DateTime.MinValue. LastEscalationRule carries the matching text and is set on its own.
        /// </summary>
        [DataMember(Name="DateLastEscalated")]
        public DateTime? DateLastEscalated { get; set; }

        [DataMember(Name="LastEscalationRuleId")]
        public int? LastEscalationRuleId { get; set; }

        [DataMember(Name="LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// LastRunByUserId, LastRunDate and LastRunTestSet are non-nullable. When no value applies,
        /// they serialize as 0 or DateTime.MinValue rather than null.
        /// </summary>
        [DataMember(Name="LastRunByUserId")]
        public int LastRunByUserId { get; set; }

        [DataMember(Name="LastRunDate")]
        public DateTime LastRunDate { get; set; }

        [DataMember(Name="LastRunStatus")]
        public string LastRunStatus { get; set; }

        /// <summary>
        /// LastRunTestSet holds an int while LastRunTestSetTitle carries its text. The pair is kept
        /// in step only by the code that fills them.
        /// </summary>
        [DataMember(Name="LastRunTestSet")]
        public int LastRunTestSet { get; set; }

        [DataMember(Name="LastRunTestSetTitle")]
        public string LastRunTestSetTitle { get; set; }

        [DataMember(Name="NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// UpdateUserId, AssigneeUserId and OwnerUserId are plain ints. Their display names,
        /// AssignedToName and OwnerName, are separate members that must be filled alongside them.
        /// </summary>
        [DataMember(Name="UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name="AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [DataMember(Name="OwnerUserId")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// OriginalId, ImportId and ScriptSourceId all default to 0 when not assigned, so 0 on the
        /// wire may simply mean unset.
        /// </summary>
        [DataMember(Name="OriginalId")]
        public int OriginalId { get; set; }

        [DataMember(Name="ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name="ScriptSourceId")]
        public int ScriptSourceId { get; set; }

        /// <summary>
        /// IsTokenized, IterationCnt, TokenFileTitle and TestTokens are independent members.
        /// TestTokens is a single string, and any structure inside it is not parsed or checked by
        /// this class.
        /// </summary>
        [DataMember(Name="IsTokenized")]
        public bool IsTokenized { get; set; }

        [DataMember(Name="IterationCnt")]
        public int IterationCnt { get; set; }

        [DataMember(Name="TokenFileTitle")]
        public string TokenFileTitle { get; set; }

        [DataMember(Name="TestTokens")]
        public string TestTokens { get; set; }

        [DataMember(Name="IsAutomated")]
        public bool IsAutomated { get; set; }

        /// <summary>
        /// FolderName, AssignedToName, UserName, OwnerName and LastRunByName are text filled
        /// alongside the numeric ids. An id can change without its name following unless both are
        /// set together.
        /// </summary>
        [DataMember(Name="FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name="AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name="UserName")]
        public string UserName { get; set; }

        [DataMember(Name="OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name="LastRunByName")]
        public string LastRunByName { get; set; }

        /// <summary>
        /// Steps and ExpectedResult are ints, and neither is tied to the TestStep list or to
        /// NbrSteps.
        /// </summary>
        [DataMember(Name="Steps")]
        public int Steps { get; set; }

        [DataMember(Name="ExpectedResult")]
        public int ExpectedResult { get; set; }

        /// <summary>
        /// LastRunTestConfigId and LastRunReleaseId, like the other id-and-name pairs, rely on the
        /// builder to set the matching name members next to them.
        /// </summary>
        [DataMember(Name="LastRunTestConfigId")]
        public int LastRunTestConfigId { get; set; }

        [DataMember(Name="LastRunTestConfigName")]
        public string LastRunTestConfigName { get; set; }

        [DataMember(Name="LastRunReleaseId")]
        public int LastRunReleaseId { get; set; }

        [DataMember(Name="LastRunReleaseName")]
        public string LastRunReleaseName { get; set; }

        [DataMember(Name="ScriptName")]
        public string ScriptName { get; set; }

        /// <summary>
        /// ProjectId defaults to 0 if not assigned, and that 0 is serialized like any other value.
        /// </summary>
        [DataMember(Name="ProjectId")]
        public int ProjectId { get; set; }

        /// <summary>
        /// The list holds domain TestStep objects directly, so their serialized shape is set by
        /// that type, not by this class. A null list and an empty list are different values here.
        /// </summary>
        [DataMember(Name="TestStep")]
        public List<ZALNETIA.Common.Domain.TestStep> TestStep { get; set; }

        /// <summary>
        /// DefaultHostId is nullable, so a missing host is null rather than 0. DefaultHostName is
        /// set separately.
        /// </summary>
        [DataMember(Name="DefaultHostId")]
        public int? DefaultHostId { get; set; }

        [DataMember(Name="DefaultHostName")]
        public string DefaultHostName { get; set; }

        /// <summary>
        /// NbrSchedules and NbrAutomations are nullable, unlike the other count members. A null
        /// here can be told apart from a count of 0.
        /// </summary>
        [DataMember(Name="NbrSchedules")]
        public int? NbrSchedules { get; set; }

        [DataMember(Name="NbrAutomations")]
        public int? NbrAutomations { get; set; }

        #endregion

        #region Test Custom fields 1-90
        /// <summary>
        /// Each custom field is a string, whatever kind of value it represents, and each has a
        /// fixed key, Custom1 through Custom90. The Description attribute is metadata that
        /// reflection or TypeDescriptor can read; the serializer keys on the DataMember Name
        /// instead.
        /// </summary>
        [Description("Custom1 field value"),DataMember(Name="Custom1")]
        public string Custom1 { get; set; }
        [Description("Custom2 field value"), DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }
        [Description("Custom3 field value"), DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }
        [Description("Custom4 field value"), DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }
        [Description("Custom5 field value"), DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }
        [Description("Custom6 field value"), DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }
        [Description("Custom7 field value"), DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }
        [Description("Custom8 field value"), DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }
        [Description("Custom9 field value"), DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }
        [Description("Custom10 field value"), DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }
        [Description("Custom11 field value"), DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }
        [Description("Custom12 field value"), DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }
        [Description("Custom13 field value"), DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }
        [Description("Custom14 field value"), DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }
        [Description("Custom15 field value"), DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }
        [Description("Custom16 field value"), DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }
        [Description("Custom17 field value"), DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }
        [Description("Custom18 field value"), DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }
        [Description("Custom19 field value"), DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }
        [Description("Custom20 field value"), DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }
        [Description("Custom21 field value"), DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }
        [Description("Custom22 field value"), DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }
        [Description("Custom23 field value"), DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }
        [Description("Custom24 field value"), DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }
        [Description("Custom25 field value"), DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }
        /// <summary>
        /// Slots are independent: leaving Custom26 null does not affect Custom27 or any other slot.
        /// </summary>
        [Description("Custom26 field value"), DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }
        [Description("Custom27 field value"), DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }
        [Description("Custom28 field value"), DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }
        [Description("Custom29 field value"), DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }
        [Description("Custom30 field value"), DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }
        [Description("Custom31 field value"), DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }
        [Description("Custom32 field value"), DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }
        [Description("Custom33 field value"), DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }
        [Description("Custom34 field value"), DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }
        [Description("Custom35 field value"), DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }
        [Description("Custom36 field value"), DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }
        [Description("Custom37 field value"), DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }
        [Description("Custom38 field value"), DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }
        [Description("Custom39 field value"), DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }
        [Description("Custom40 field value"), DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }
        [Description("Custom41 field value"), DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }
        [Description("Custom42 field value"), DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }
        [Description("Custom43 field value"), DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }
        [Description("Custom44 field value"), DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }
        [Description("Custom45 field value"), DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }
        [Description("Custom46 field value"), DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }
        [Description("Custom47 field value"), DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }
        [Description("Custom48 field value"), DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }
        [Description("Custom49 field value"), DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }
        [Description("Custom50 field value"), DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }
        [Description("Custom51 field value"), DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }
        [Description("Custom52 field value"), DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }
        [Description("Custom53 field value"), DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }
        [Description("Custom54 field value"), DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }
        [Description("Custom55 field value"), DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }
        [Description("Custom56 field value"), DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }
        [Description("Custom57 field value"), DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }
        [Description("Custom58 field value"), DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }
        [Description("Custom59 field value"), DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }
        [Description("Custom60 field value"), DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }
        /// <summary>
        /// All ninety slots follow the same pattern. A new slot needs both its Description and its
        /// DataMember Name written by hand, and its key must stay unique.
        /// </summary>
        [Description("Custom61 field value"), DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }
        [Description("Custom62 field value"), DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }
        [Description("Custom63 field value"), DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }
        [Description("Custom64 field value"), DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }
        [Description("Custom65 field value"), DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }
        [Description("Custom66 field value"), DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }
        [Description("Custom67 field value"), DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }
        [Description("Custom68 field value"), DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }
        [Description("Custom69 field value"), DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }
        [Description("Custom70 field value"), DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }
        [Description("Custom71 field value"), DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }
        [Description("Custom72 field value"), DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }
        [Description("Custom73 field value"), DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }
        [Description("Custom74 field value"), DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }
        [Description("Custom75 field value"), DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }
        [Description("Custom76 field value"), DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }
        [Description("Custom77 field value"), DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }
        [Description("Custom78 field value"), DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }
        [Description("Custom79 field value"), DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }
        [Description("Custom80 field value"), DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }
        [Description("Custom81 field value"), DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }
        [Description("Custom82 field value"), DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }
        [Description("Custom83 field value"), DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }
        [Description("Custom84 field value"), DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }
        [Description("Custom85 field value"), DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }
        [Description("Custom86 field value"), DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }
        [Description("Custom87 field value"), DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }
        [Description("Custom88 field value"), DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }
        [Description("Custom89 field value"), DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }
        /// <summary>
        /// Custom90 is the last slot. A custom field numbered above 90 has no property here to hold
        /// it.
        /// </summary>
        [Description("Custom90 field value"), DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }
        #endregion

        /// <summary>
        /// LinkedItems maps string keys to int values, so each key appears at most once. Calling
        /// Add twice with the same key throws ArgumentException, while assigning through the
        /// indexer overwrites the earlier value.
        /// </summary>
        [DataMember(Name="LinkedItems")]
        public Dictionary<string, int> LinkedItems { get; set; }

        /// <summary>
        /// EntityHasParams and NbrTestParameters are assigned separately. The flag can be true
        /// while the count is 0, since neither is computed from the other.
        /// </summary>
        [DataMember(Name="EntityHasParams")]
        public bool EntityHasParams { get; set; }

        /// <summary>
        /// HasActiveTestRuns and HasActiveTestRunsForCurrentUser are independent flags. The code
        /// does not enforce that the per-user flag implies the general one.
        /// </summary>
        [DataMember(Name="HasActiveTestRuns")]
        public bool HasActiveTestRuns { get; set; }

        [DataMember(Name="HasActiveTestRunsForCurrentUser")]
        public bool HasActiveTestRunsForCurrentUser { get; set; }

        [DataMember(Name="NbrTestParameters")]
        public int NbrTestParameters { get; set; }

        /// <summary>
        /// LinkedItemId is nullable, so an absent link serializes as null instead of 0.
        /// </summary>
        [DataMember(Name="LinkedItemId")]
        public int? LinkedItemId { get; set; }
    }
}
