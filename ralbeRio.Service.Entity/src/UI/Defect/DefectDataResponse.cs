/*
 * Defines the defect record the service sends back, as a flat set of auto-properties with no
 * constructor, logic or validation. Each property has a DataMember attribute with an explicit
 * name, so the serialized field names are fixed strings. Most properties also carry a
 * System.ComponentModel Description attribute with human-readable text. No member has an
 * initializer, so reference-type members such as strings, the dictionary and the list start as
 * null. Value-type members start at their defaults (0, false, DateTime.MinValue) until whoever
 * builds the response assigns them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
    /// <summary>
    /// DataContract makes the type use contract serialization: DataContractSerializer then writes
    /// only members marked DataMember, so a new property added without that attribute is left out
    /// of the output. Api attaches the "Defect service" text to ServiceStack's service metadata. In
    /// the interface list, IRelatedTo is given the fully qualified ZALNETIA.Common.Domain.Defect
    /// because, inside this namespace, the simple name Defect would resolve to the enclosing
    /// namespace segment rather than to a type.
    /// </summary>
    [DataContract]
    [Api(Description = "Defect service")]
    public class DefectDataResponse :
        IEntityIdSpecificDto<int>,
        IEntityIdSpecificDto,
        IResponseDto,
        IProjectSpecificDto,
        ICustomSpecificDto,
        IRelatedTo<ZALNETIA.Common.Domain.Defect>,
        ILinkedItemsDto,
        IIntegrationKeysDto,
        ILinkedItemId

    {
        /// <summary>
        /// Id is an int, the same type argument passed to IEntityIdSpecificDto&lt;int&gt;. A
        /// response that was never filled in reports 0 here, so an unset Id looks the same as an Id
        /// of 0.
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the defect")]
        public int Id { get; set; }

        /// <summary>
        /// Text members like Title are null, not empty, until assigned. The auto-property setter
        /// does not trim the value, limit its length or reject null, so consumers must allow for
        /// all three.
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("The defect's title (subject)")]
        public string Title { get; set; }

        /// <summary>
        /// StatusCode, like PriorityCode, SeverityCode and the other Code members below, is a plain
        /// string rather than an enum. The type therefore accepts any value, and nothing in this
        /// class checks it against a choice list.
        /// </summary>
        [DataMember(Name = "StatusCode")]
        [Description("The defect's status")]
        public string StatusCode { get; set; }

        /// <summary>
        /// ActFinish is a non-nullable DateTime, as are ActStart, DateClosed, DateOpened,
        /// DateResolved, EstFinish and EstStart, so each always holds a value. A defect that has
        /// not finished carries DateTime.MinValue here unless something else was assigned. By
        /// contrast DateCreated, DateLastEscalated and DateUpdated are DateTime? and can be null.
        /// </summary>
        [DataMember(Name = "ActFinish")]
        [Description("Actual date when the defect was fixed")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Hours are single-precision floats with about seven significant digits. For example, 1.1f
        /// is stored as roughly 1.10000002, so comparing hour values with == can fail where a
        /// tolerance would succeed. The type does not prevent negative hours.
        /// </summary>
        [DataMember(Name = "ActHrs")]
        [Description("Actual hours spent fixing the defect")]
        public float ActHrs { get; set; }

        [DataMember(Name = "ActStart")]
        [Description("Actual start date for defect fixing")]
        public DateTime ActStart { get; set; }

        [DataMember(Name = "ActualResults")]
        [Description("Actual outcome of the actions performed when the defect was found")]
        public string ActualResults { get; set; }

        /// <summary>
        /// AssignedToName is stored separately from AssigneeUserId, and nothing here keeps the two
        /// consistent. A response can carry an ID of 0 next to a non-null name if it is filled that
        /// way.
        /// </summary>
        [DataMember(Name = "AssignedToName")]
        [Description("The name of the user assigned to the defect, in the Lastname, Firstname format")]
        public String AssignedToName { get; set; }

        /// <summary>
        /// Because int cannot be null, 0 is the only way to express "unassigned". Code that checks
        /// for an assignee must compare with 0, not with null.
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        [Description("The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// ClosedBy pairs with ClosedByName and DateClosed, but the three are set independently.
        /// When ClosedBy is 0, DateClosed still holds a value because it is non-nullable:
        /// DateTime.MinValue if nothing was assigned.
        /// </summary>
        [DataMember(Name = "ClosedBy")]
        [Description("The ID of the user who closed the defect, or 0 if the defect is not closed")]
        public int ClosedBy { get; set; }

        [DataMember(Name = "ClosedByName")]
        [Description("The name of the user who closed the defect, in the Lastname, Firstname format")]
        public String ClosedByName { get; set; }

        [DataMember(Name = "DateClosed")]
        [Description("The date and time when the defect was closed")]
        public DateTime DateClosed { get; set; }

        /// <summary>
        /// DateCreated is nullable. Reading .Value while it is null throws
        /// InvalidOperationException, so check HasValue first or use GetValueOrDefault.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        [Description("The date and time when the record about the defect was created")]
        public DateTime? DateCreated { get; set; }

        /// <summary>
        /// DateLastEscalated is nullable and sits beside NbrEscalations and LastEscalationRule.
        /// Nothing here requires the date to be set when the count is above 0.
        /// </summary>
        [DataMember(Name = "DateLastEscalated")]
        [Description("The date and time of last escalation")]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>
        /// DateOpened, unlike DateCreated, is non-nullable. When it was never assigned it reads as
        /// DateTime.MinValue instead of null.
        /// </summary>
        [DataMember(Name = "DateOpened")]
        [Description("The date and time when the defect was opened")]
        public DateTime DateOpened { get; set; }

        [DataMember(Name = "DateResolved")]
        [Description("The date and time when the defect was resolved")]
        public DateTime DateResolved { get; set; }

        /// <summary>
        /// DateUpdated is nullable and is set independently of UpdateUserId and UserName. Nothing
        /// here ties the three together.
        /// </summary>
        [DataMember(Name = "DateUpdated")]
        [Description("The date and time when the defect was last updated")]
        public DateTime? DateUpdated { get; set; }

        [DataMember(Name = "Description")]
        [Description("Long description of the defect")]
        public string Description { get; set; }

        [DataMember(Name = "EstFinish")]
        [Description("Estimated finish date for defect fixing")]
        public DateTime EstFinish { get; set; }

        /// <summary>
        /// EstHrs and EstHrsRemaining are independent fields. For example, an estimate of 8 with 3
        /// actual hours logged does not force EstHrsRemaining to 5; it holds whatever value was
        /// assigned.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        [Description("Estimated hours to fix the defect")]
        public float EstHrs { get; set; }

        [DataMember(Name = "EstHrsRemaining")]
        [Description("Estimated remaining hours for defect fixing")]
        public float EstHrsRemaining { get; set; }

        [DataMember(Name = "EstStart")]
        [Description("Estimated start date for working on the defect")]
        public DateTime EstStart { get; set; }

        [DataMember(Name = "ExpectedResults")]
        [Description("Expected results of the software if it did not have this defect")]
        public string ExpectedResults { get; set; }

        /// <summary>
        /// FolderId and FolderName travel as a pair but are assigned separately. With FolderId at
        /// 0, FolderName may be null or any string the filler chose.
        /// </summary>
        [DataMember(Name = "FolderId")]
        [Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
        public int FolderId { get; set; }

        [DataMember(Name = "FolderName")]
        [Description("The name of the folder containing the defect")]
        public string FolderName { get; set; }

        [DataMember(Name = "FunctionalAreaCode")]
        [Description("The functional area where the defect was found")]
        public string FunctionalAreaCode { get; set; }

        [DataMember(Name = "HowFoundCode")]
        [Description("How the defect was found")]
        public string HowFoundCode { get; set; }

        /// <summary>
        /// ImportId and OriginalId (below) are ints that default to 0. A record that was not
        /// imported therefore cannot be told apart by type from one with a key of 0.
        /// </summary>
        [DataMember(Name = "ImportId")]
        [Description("For importing: the import batch number")]
        public int ImportId { get; set; }

        [DataMember(Name = "IssueCode")]
        [Description("The defect type based on a choice list")]
        public string IssueCode { get; set; }

        [DataMember(Name = "LastEscalationRule")]
        [Description("The last escalation rule")]
        public string LastEscalationRule { get; set; }

        [DataMember(Name = "ModuleCode")]
        [Description("The module where the defect was found")]
        public string ModuleCode { get; set; }

        /// <summary>
        /// NbrEscalations and the Nbr counts that follow are plain ints holding totals only. The
        /// events, files, notes and tasks themselves are not part of this type, and nothing stops a
        /// count from being negative.
        /// </summary>
        [DataMember(Name = "NbrEscalations")]
        [Description("The number of escalations")]
        public int NbrEscalations { get; set; }

        [DataMember(Name = "NbrEvents")]
        [Description("The number of calendar events attached to the defect")]
        public int NbrEvents { get; set; }

        [DataMember(Name = "NbrFiles")]
        [Description("The number of files attached to the defect")]
        public int NbrFiles { get; set; }

        [DataMember(Name = "NbrNotes")]
        [Description("The number of notes attached to the defect")]
        public int NbrNotes { get; set; }

        [DataMember(Name = "NbrTasks")]
        [Description("The number of tasks attached to the defect")]
        public int NbrTasks { get; set; }

        /// <summary>
        /// NotesDescription is a single string even when NbrNotes is greater than 1, so at most one
        /// note's text travels in this response.
        /// </summary>
        [DataMember(Name = "NotesDescription")]
        [Description("The latest note attached to the defect")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// OpenedBy is a user ID, while OpenedByCompany, OpenedByEmail and OpenedByName are
        /// separate strings. They are not derived from the ID here, so each must be filled on its
        /// own.
        /// </summary>
        [DataMember(Name = "OpenedBy")]
        [Description("The ID of the user who created the defect")]
        public int OpenedBy { get; set; }

        [DataMember(Name = "OpenedByCompany")]
        [Description("The company name of the user who created the defect")]
        public String OpenedByCompany { get; set; }

        [DataMember(Name = "OpenedByEmail")]
        [Description("The email address of the user, who created the defect")]
        public String OpenedByEmail { get; set; }

        [DataMember(Name = "OpenedByName")]
        [Description("The name of the user who created the defect, in the Lastname, Firstname format")]
        public String OpenedByName { get; set; }

        [DataMember(Name = "OriginalId")]
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId { get; set; }

        [DataMember(Name = "OriginCode")]
        [Description("Reserved")]
        public string OriginCode { get; set; }

        [DataMember(Name = "OwnerName")]
        [Description("The name of the user who created the defect, in the Lastname, Firstname format")]
        public String OwnerName { get; set; }

        /// <summary>
        /// OwnerUserId is a separate int from OpenedBy and AssigneeUserId, so all three can name
        /// different users.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        [Description("The ID of the user who owns the defect")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// PctComplete holds whole percentages as an int and is not clamped. Values like 150 or -5
        /// are accepted. A fractional figure such as 33.7 must be converted before assignment, for
        /// example to 33 by truncation or 34 by rounding.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        [Description("Percentage complete of defect fixing")]
        public int PctComplete { get; set; }

        [DataMember(Name = "PriorityCode")]
        [Description("The defect priority")]
        public string PriorityCode { get; set; }

        /// <summary>
        /// ProjectId defaults to 0, like the other int IDs. A response with no project assigned
        /// reports 0 rather than null.
        /// </summary>
        [DataMember(Name = "ProjectId")]
        [Description("Id of the project the defect belongs to")]
        public int ProjectId { get; set; }

        [DataMember(Name = "Resolution")]
        [Description("The defect's resolution details")]
        public string Resolution { get; set; }

        /// <summary>
        /// ResolutionCode holds a code value, while Resolution above holds free text. They are set
        /// independently, so one can be filled while the other stays null.
        /// </summary>
        [DataMember(Name = "ResolutionCode")]
        [Description("The defect's resolution status based on a choice list")]
        public string ResolutionCode { get; set; }

        /// <summary>
        /// ResolvedBy pairs with ResolvedByName and DateResolved. As with ClosedBy, a 0 here leaves
        /// DateResolved at whatever was assigned, DateTime.MinValue by default.
        /// </summary>
        [DataMember(Name = "ResolvedBy")]
        [Description("The ID of the user who marked the defect as resolved")]
        public int ResolvedBy { get; set; }

        [DataMember(Name = "ResolvedByName")]
        [Description("The name of the user who marked the defect as resolved, in the Lastname, Firstname format")]
        public String ResolvedByName { get; set; }

        [DataMember(Name = "SeverityCode")]
        [Description("The defect severity")]
        public string SeverityCode { get; set; }

        [DataMember(Name = "SoftwareVersionCode")]
        [Description("The project version that the defect affects")]
        public string SoftwareVersionCode { get; set; }

        [DataMember(Name = "StepsToRepro")]
        [Description("Steps to reproduce the defect")]
        public string StepsToRepro { get; set; }

        /// <summary>
        /// UpdateUserId and UserName describe the last updater. Note that the field carrying that
        /// user's name is called UserName, not UpdateUserName, so renaming it would change the
        /// serialized name.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        [Description("The ID of the user who last updated the defect")]
        public int UpdateUserId { get; set; }

        [DataMember(Name = "UserName")]
        [Description("The name of the user who last updated the defect, in the Lastname, Firstname format")]
        public String UserName { get; set; }

        #region IIntegrationKeysDto

        /// <summary>
        /// IntegrationKeys and SynchedIds are single strings rather than collections. Several keys
        /// or IDs must therefore be packed into one string by whoever sets them; this class defines
        /// no format for that packing.
        /// </summary>
        [DataMember(Name = "IntegrationKeys")]
        [Description("Integration keys")]
        public string IntegrationKeys { get; set; }
        [DataMember(Name = "SynchedIds")]
        [Description("Integration Ids")]
        public string SynchedIds { get; set; }

        #endregion

        #region ICustomDto

        /// <summary>
        /// List of custom properties
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }
        /// <summary>
        /// Custom1 through Custom90 are fixed, individually named string slots, each serialized
        /// under its own name. Every custom value travels as text, whatever kind of field it
        /// represents, so numbers or dates arrive as strings for the consumer to parse. Nothing
        /// iterates these slots generically here, so each slot is read or written by its property
        /// name.
        /// </summary>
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
        /// Custom90 is the last slot, so a response always carries exactly ninety custom members,
        /// with unused ones left null. Adding another slot means adding another property with a
        /// matching DataMember name.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }

        #endregion

        #region ILinkedItemsDto

        /// <summary>
        /// The config for Linked Items
        /// </summary>
        [DataMember(Name = "LinkedItems")]
        public Dictionary<String, int> LinkedItems { get; set; }

        /// <summary>
        /// LinkedItemsFromTest is a list of LinkedItemResponse objects, while LinkedItems above
        /// maps string keys to int values. Neither has an initializer, so both are null until
        /// assigned, and enumerating them without a null check throws NullReferenceException. On
        /// the dictionary, Add throws ArgumentException for a duplicate key, whereas the indexer
        /// silently overwrites the existing value. LinkedItemId is an int? and can also be null.
        /// </summary>
        [DataMember(Name = "LinkedItemsFromTest")]
        public List<LinkedItemResponse> LinkedItemsFromTest { get; set; }

        /// <summary>
        /// The id of one particular linked item
        /// </summary>
        [DataMember(Name = "LinkedItemId")]
        public int? LinkedItemId { get; set; }




        #endregion

        /// <summary>
        /// DataTruncated is a bool that defaults to false, and nothing in this class sets it. It is
        /// a flag carried to the client, and unlike most members it has no Description attribute.
        /// </summary>
        [DataMember(Name = "DataTruncated")]
        public bool DataTruncated { get; set; }


    } // end of DefectDataResponse class

} // end of ralbeRio.Service.Entity.UI.Defect namespace
