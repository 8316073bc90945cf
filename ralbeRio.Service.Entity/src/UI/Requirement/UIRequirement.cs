/*
 * Defines two wire contracts for a requirement service: a flat response that carries one
 * requirement record, and a GET request that asks for that requirement's sync items. Neither class
 * has logic. Their shape on the wire comes entirely from the DataContract and DataMember
 * attributes, whose Name values match the property names one for one. The request is bound from a
 * route template whose placeholders fill its ProjectId and Id, and it declares the collection type
 * its handler returns. Neither class holds state beyond its own properties, and no call order
 * between them is enforced here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
namespace ralbeRio.Service.Entity.UI.Requirement
{
    /// <summary>
    /// Holds one requirement as sent to callers: core text fields, scheduling figures, user and
    /// folder references with display names, counters, escalation details, integration strings,
    /// ninety numbered custom slots and linked items. The generic argument of IRelatedTo ties it to
    /// the domain Requirement type, and the int argument of IEntityIdSpecificDto matches the type
    /// of Id. The class derives nothing itself; every value is whatever the code building the
    /// response assigned, or the type's default.
    /// </summary>
    [DataContract]
    [Api]
    public class RequirementResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto,
        IRelatedTo<ZALNETIA.Common.Domain.Requirement>,
        ILinkedItemsDto, ICustomSpecificDto, IIntegrationKeysDto, ILinkedItemId
    {
        /// <summary>
        /// Each DataMember Name fixes the serialized field name apart from the C# name, so renaming
        /// a property keeps the wire name while editing Name changes what clients receive. Id stays
        /// int to agree with the IEntityIdSpecificDto&lt;int&gt; declaration above.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        /// <summary>
        /// Carried in every serialized record, so a record read on its own still shows which
        /// project it belongs to.
        /// </summary>
        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// A bool defaults to false, so a record built without setting this reads as inactive.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "Keywords")]
        public string Keywords { get; set; }

        [DataMember(Name = "Grouping")]
        public string Grouping { get; set; }

        [DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }

        [DataMember(Name = "Description")]
        public string Description { get; set; }

        [DataMember(Name = "BusinessRule")]
        public string BusinessRule { get; set; }

        /// <summary>
        /// Hour figures use decimal, so a value such as 1.25 survives exactly rather than picking
        /// up binary floating-point rounding.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        /// <summary>
        /// The date fields without a question mark are value types. When never assigned, they
        /// serialize as DateTime.MinValue rather than being left out, so "no date" cannot be told
        /// apart from that value. Compare DateLastEscalated below, which is nullable.
        /// </summary>
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        [DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        [DataMember(Name = "Comments")]
        public string Comments { get; set; }

        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [DataMember(Name = "DateOpened")]
        public DateTime DateOpened { get; set; }

        /// <summary>
        /// User references are plain int ids. The matching display names (UserName, OwnerName,
        /// AssignedToName, OpenedByName) are separate strings, so an id and its name agree only if
        /// the builder fills both from the same user.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// FolderId and FolderName are independent properties, and nothing here keeps them in step.
        /// </summary>
        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// Stored exactly as supplied, with no clamping or rounding applied here, so any range rule
        /// must be kept by the code that fills it.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }

        /// <summary>
        /// Not computed from EstHrs and ActHrs in this class. For example, EstHrs 10 and ActHrs 4
        /// do not by themselves make this 6; it holds whatever was assigned.
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

        [DataMember(Name = "OpenedBy")]
        public int OpenedBy { get; set; }

        [DataMember(Name = "UserName")]
        public string UserName { get; set; }

        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// Count fields are ints that default to 0 when unassigned, so a zero can mean either that
        /// there are none or that the count was never populated.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "NbrTasks")]
        public int NbrTasks { get; set; }

        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "OpenedByName")]
        public string OpenedByName { get; set; }

        [DataMember(Name = "OpenedByEmail")]
        public string OpenedByEmail { get; set; }

        [DataMember(Name = "OpenedByCompany")]
        public string OpenedByCompany { get; set; }

        /// <summary>
        /// A separate counter kept beside NbrFiles, with no relation between the two enforced here.
        /// </summary>
        [DataMember(Name = "NbrFilesNotSecured")]
        public int NbrFilesNotSecured { get; set; }

        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }

        /// <summary>
        /// Nullable, so a record with no escalation can carry null instead of a placeholder date,
        /// unlike the non-nullable dates above.
        /// </summary>
        [DataMember(Name = "DateLastEscalated")]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>
        /// The nullable id and the rule text in LastEscalationRule are set independently. A reader
        /// should not assume that one being present implies the other.
        /// </summary>
        [DataMember(Name = "LastEscalationRuleId")]
        public int? LastEscalationRuleId { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }

        /// <summary>
        /// A Guid is a value type, so this member is never null on the wire, even when nothing
        /// assigned it.
        /// </summary>
        [DataMember(Name = "ActionId")]
        public Guid ActionId { get; set; }

        /// <summary>
        /// Kept as a single string rather than a collection; this class does not parse any
        /// structure inside it. The ComponentModel Description text is exposed to tools that read
        /// property metadata.
        /// </summary>
        [DataMember(Name = "IntegrationKeys")]
        [Description("Integration keys")]
        public string IntegrationKeys { get; set; }

        /// <summary>
        /// Also a flat string, set independently of IntegrationKeys.
        /// </summary>
        [DataMember(Name = "SynchedIds")]
        [Description("Integration Ids")]
        public string SynchedIds { get; set; }

        /// <summary>
        /// First of ninety numbered string slots, Custom1 through Custom90, each with a matching
        /// DataMember name and a Description. Adding a slot means repeating all three parts with
        /// the next number; a reused Name would give two members the same wire field.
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
        /// Closes the numbered range. Nothing in this class ties the count of slots to any other
        /// value.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }

        /// <summary>
        /// An auto-property starts as null, so readers must handle null as well as empty. Keys are
        /// unique strings: assigning through the indexer with an existing key overwrites its int,
        /// while Add with that key throws.
        /// </summary>
        [DataMember(Name = "LinkedItems")]
        public Dictionary<string, int> LinkedItems { get; set; }

        /// <summary>
        /// Nullable and separate from LinkedItems, so null here says nothing about whether the
        /// dictionary has entries.
        /// </summary>
        [DataMember(Name = "LinkedItemId")]
        public int? LinkedItemId { get; set; }
    }

    /// <summary>
    /// GET request for the sync items of one requirement. The route template binds its placeholders
    /// to the properties below. For example, /ui/projects/12/functionalspecs/345/syncitems yields
    /// ProjectId 12 and Id 345. Only the GET verb is listed for this path.
    /// IReturn&lt;SyncItemsReponseCollection&gt; tells typed ServiceStack clients which type to
    /// deserialize the reply into. The EntityCodeSpecificRequest attribute tags the request with
    /// EntityCode.Requirement.
    /// </summary>
    [DataContract]
    [Api(Description = @"Requirement service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/{Id}/syncitems", "GET")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementSyncItemsGetRequest : IProjectSpecificDto, IEntityIdSpecificDto<int>,
        IReturn<SyncItemsReponseCollection>, IRequestSyncItems, IRequestDto,
        IRelatedTo<ZALNETIA.Common.Domain.Requirement>
    {
        /// <summary>
        /// The {ProjectId} placeholder must keep the same name as this property for path binding,
        /// so renaming one without the other leaves the value at its default of 0. ParameterType
        /// "path" and IsRequired shape how the parameter appears in the service metadata.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {Id} segment. A segment that does not convert to int cannot populate it,
        /// and the int type matches the IEntityIdSpecificDto&lt;int&gt; declaration on the class.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
