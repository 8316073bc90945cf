/*
 * Defines the body of a POST that creates a project task under a project-scoped route, with every
 * task column carried as an optional member beside the required project ID. ServiceStack binds the
 * {ProjectId} path segment and the IsSequentialRequest query value onto the same object that
 * receives the request body. IReturn<TaskResponseSingle> fixes the reply type for typed clients.
 * Only members marked DataMember are serialized, each under the name it gives. Every member except
 * IsSequentialRequest and ProjectId is nullable or a string, so a handler can tell an omitted
 * field from one set to zero. The class holds no code, so the constraints in its Description
 * attributes are documentation only, and nothing here checks them.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;
using System.ComponentModel;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Task
{
    /// <summary>
    /// The Route attribute maps POST on the project-scoped path to this type, and ServiceStack
    /// fills ProjectId from the {ProjectId} segment. EntityCodeSpecificRequest ties the request to
    /// EntityCode.ProjectTask. The existence and privilege checks named in Notes are not performed
    /// by this class, which has no code.
    /// </summary>
    [DataContract]
    [Api]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    [Route("/ui/projects/{ProjectId}/projecttasks", "POST", Summary = "Add new project task", Notes = "The project with the specified ID must exist. The authenticating user must have the Add privilege for ProjectTask.")]
    public class TaskPostRequest : IRequestPost, IRequestDto, IProjectSpecificDto, IReturn<TaskResponseSingle>, ISequentialDto, IRelatedTo<ProjectTask>, ICustomSpecificDto
    {
        /// <summary>
        /// A plain bool, so an absent value deserializes as false rather than null. ApiMember
        /// documents it as a query-string parameter, not part of the body.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
        /// <summary>
        /// This is a non-nullable int, so an unbound value would read as 0, not null. IsRequired
        /// makes the DataContractSerializer fail when the member is missing from a payload it
        /// reads.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect will be added", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// String members stay null when omitted, so any check for a non-empty Title must treat
        /// null and zero-length values alike.
        /// </summary>
        [Description("The defect title (subject). Cannot be empty")]
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "MLSId")]
        public int? MLSId { get; set; }

        /// <summary>
        /// DateBegin, DateEnd and DateDue are independent nullable dates. No ordering between them
        /// is imposed here, so whatever combination the client sends passes through unchanged.
        /// </summary>
        [DataMember(Name = "DateBegin")]
        public DateTime? DateBegin { get; set; }

        [DataMember(Name = "DateEnd")]
        public DateTime? DateEnd { get; set; }

        [DataMember(Name = "DateDue")]
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// Null means not supplied, while 0 is an explicit zero percent. The byte type itself holds
        /// 0 to 255.
        /// </summary>
        [Description("Percentage of the project task completed")]
        [DataMember(Name = "PctComplete")]
        public byte? PctComplete { get; set; }

        /// <summary>
        /// Hours and costs use decimal? so values such as 2.5 hours or 199.99 keep exact base-10
        /// digits instead of binary floating-point rounding. Null means no value was sent.
        /// </summary>
        [Description("Estimated hours to complete work on the project task")]
        [DataMember(Name = "EstHrs")]
        public decimal? EstHrs { get; set; }

        [Description("Actual hours spent working on the project task")]
        [DataMember(Name = "ActualHrs")]
        public decimal? ActualHrs { get; set; }

        [Description("Estimated cost of all work on the project task")]
        [DataMember(Name = "EstCost")]
        public decimal? EstCost { get; set; }

        [Description("Actual cost of all work on the project task")]
        [DataMember(Name = "ActualCost")]
        public decimal? ActualCost { get; set; }

        [DataMember(Name = "RequestedBy")]
        public string RequestedBy { get; set; }

        /// <summary>
        /// The user ID is nullable, so omitting OwnerUserId yields null rather than a user ID of 0.
        /// </summary>
        [Description("The ID of the user who owns the project task")]
        [DataMember(Name = "OwnerUserId")]
        public int? OwnerUserId { get; set; }
        
        /// <summary>
        /// This member has three states: null when not sent, 0 which the Description defines as
        /// unassigned, and any other user ID. Turning null into 0 changes the meaning from "not
        /// supplied" to "unassigned".
        /// </summary>
        [Description("The ID of the user to whom the project task is assigned. 0 if the project task is not assigned to anyone")]
        [DataMember(Name = "AssigneeUserId")]
        public int? AssigneeUserId { get; set; }

        /// <summary>
        /// PriorityCode and StatusCode are plain strings, not enums. Which codes are valid is not
        /// checked here, so any text, including null, deserializes.
        /// </summary>
        [Description("The project task priority")]
        [DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }

        [Description("The project task status based on a choice list. Cannot be empty")]
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Grouping and SubGrouping are independent strings. Nothing here requires one to be set
        /// when the other is.
        /// </summary>
        [DataMember(Name = "Grouping")]
        public string Grouping { get; set; }

        [DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }

        [DataMember(Name = "Keywords")]
        public string Keywords { get; set; }
        
        /// <summary>
        /// Null leaves the order unspecified. Any int, including a negative one, is accepted as
        /// sent.
        /// </summary>
        [DataMember(Name = "SortOrder")]
        public int? SortOrder { get; set; }

        /// <summary>
        /// A single string rather than a list, so any separator between several addresses is a
        /// convention of the consumer, not of this type.
        /// </summary>
        [DataMember(Name = "OtherReminderEmails")]
        public string OtherReminderEmails { get; set; }

        /// <summary>
        /// Linked to OtherReminderEmails by name only. The class does not require one to be set
        /// when the other is.
        /// </summary>
        [DataMember(Name = "DateOtherReminder")]
        public DateTime? DateOtherReminder { get; set; }

        /// <summary>
        /// Passed through as raw text. HTML in it is neither parsed nor escaped here, so whatever
        /// renders the value decides how markup is treated.
        /// </summary>
        [Description("Long description of the project task. Can include HTML markup")]
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        
        #region Custom fields

        /// <summary>
        /// Custom1 through Custom10 sit in this region, and Custom11 through Custom90 follow later
        /// with the same shape. Each is an independent optional string whose wire name equals its
        /// property name.
        /// </summary>
        [Description("Custom1 field value")]
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }

        [Description("Custom2 field value")]
        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }

        [Description("Custom3 field value")]
        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }

        [Description("Custom4 field value")]
        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }

        [Description("Custom5 field value")]
        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }

        [Description("Custom6 field value")]
        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }

        [Description("Custom7 field value")]
        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }

        [Description("Custom8 field value")]
        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }

        [Description("Custom9 field value")]
        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }

        [Description("Custom10 field value")]
        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }

        #endregion

        /// <summary>
        /// Like IsRecurring and IsMeeting, this flag is a string rather than a bool. Its accepted
        /// values are whatever the consumer compares against, and null means not supplied.
        /// </summary>
        [DataMember(Name = "IsOnActivityRpt")]
        public string IsOnActivityRpt { get; set; }

        /// <summary>
        /// OriginalId and ImportId are both nullable and stay null on a request that carries no
        /// import data.
        /// </summary>
        [Description("For importing: to retain the original key that was imported")]
        [DataMember(Name = "OriginalId")]
        public int? OriginalId { get; set; }

        [Description("For importing: the import batch number")]
        [DataMember(Name = "ImportId")]
        public int? ImportId { get; set; }

        /// <summary>
        /// TaskUnits is numeric while TaskDuration is free text. No conversion links the two here,
        /// so they can disagree.
        /// </summary>
        [DataMember(Name = "TaskUnits")]
        public int? TaskUnits { get; set; }

        [DataMember(Name = "TaskDuration")]
        public string TaskDuration { get; set; }

        [DataMember(Name = "ShowTimeAs")]
        public string ShowTimeAs { get; set; }

        /// <summary>
        /// Carried as a string, so no boolean parsing happens during deserialization. The text is
        /// handed on exactly as sent.
        /// </summary>
        [DataMember(Name = "IsRecurring")]
        public string IsRecurring { get; set; }

        [DataMember(Name = "IsMeeting")]
        public string IsMeeting { get; set; }

        /// <summary>
        /// These are nullable task IDs. Nothing here ties them to IsRecurring or IsMeeting, so
        /// keeping a flag and its ID consistent is left to the handler.
        /// </summary>
        [DataMember(Name = "FirstRecurTaskId")]
        public int? FirstRecurTaskId { get; set; }

        [DataMember(Name = "FirstMeetingTaskId")]
        public int? FirstMeetingTaskId { get; set; }

        /// <summary>
        /// As with AssigneeUserId, null (not sent) differs from 0, which the Description gives as
        /// the no-folder value.
        /// </summary>
        [Description("The ID of the folder containing the project task, or 0 if the defect is not in any folder")]
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }

        [DataMember(Name = "OutlookId")]
        public string OutlookId { get; set; }

        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are four independent nullable dates
        /// alongside DateBegin and DateEnd. None is derived from another; for example, EstFinish is
        /// not computed from EstStart plus EstHrs.
        /// </summary>
        [Description("Estimated start date for the project task")]
        [DataMember(Name = "EstStart")]
        public DateTime? EstStart { get; set; }

        [Description("Estimated finish date for the project task")]
        [DataMember(Name = "EstFinish")]
        public DateTime? EstFinish { get; set; }

        [Description("Actual date the work on the project task started")]
        [DataMember(Name = "ActStart")]
        public DateTime? ActStart { get; set; }

        [Description("Actual date the work on the project task was finished")]
        [DataMember(Name = "ActFinish")]
        public DateTime? ActFinish { get; set; }

        /// <summary>
        /// Stored as sent rather than computed. With EstHrs 10 and ActHrs 4 a client might send 6,
        /// but nothing here derives or checks that value.
        /// </summary>
        [Description("Estimated remaining hours to complete the project task")]
        [DataMember(Name = "EstHrsRemaining")]
        public decimal? EstHrsRemaining { get; set; }

        /// <summary>
        /// This member is separate from ActualHrs and has its own wire name. Setting one in a
        /// payload leaves the other null.
        /// </summary>
        [Description("Actual hours spent to complete the project task")]
        [DataMember(Name = "ActHrs")]
        public decimal? ActHrs { get; set; }

        /// <summary>
        /// Custom11 onward continue the numbered custom fields outside the region. Position in the
        /// class does not affect the wire name, which comes from each DataMember Name.
        /// </summary>
        [Description("Custom11 field value")]
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }

        [Description("Custom12 field value")]
        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }

        [Description("Custom13 field value")]
        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }

        [Description("Custom14 field value")]
        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }

        [Description("Custom15 field value")]
        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }

        [Description("Custom16 field value")]
        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }

        [Description("Custom17 field value")]
        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }

        [Description("Custom18 field value")]
        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }

        [Description("Custom19 field value")]
        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }

        [Description("Custom20 field value")]
        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }

        /// <summary>
        /// Every numbered custom field is typed as string regardless of what it holds. Numbers or
        /// dates placed here arrive as text, and converting them is left to the consumer.
        /// </summary>
        [Description("Custom21 field value")]
        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }

        [Description("Custom22 field value")]
        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }

        [Description("Custom23 field value")]
        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }

        [Description("Custom24 field value")]
        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }

        [Description("Custom25 field value")]
        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }

        [Description("Custom26 field value")]
        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }

        [Description("Custom27 field value")]
        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }

        [Description("Custom28 field value")]
        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }

        [Description("Custom29 field value")]
        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }

        [Description("Custom30 field value")]
        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }

        [Description("Custom31 field value")]
        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }

        [Description("Custom32 field value")]
        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }

        [Description("Custom33 field value")]
        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }

        [Description("Custom34 field value")]
        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }

        [Description("Custom35 field value")]
        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }

        [Description("Custom36 field value")]
        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }

        [Description("Custom37 field value")]
        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }

        [Description("Custom38 field value")]
        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }

        [Description("Custom39 field value")]
        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }

        [Description("Custom40 field value")]
        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }

        [Description("Custom41 field value")]
        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }

        [Description("Custom42 field value")]
        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }

        [Description("Custom43 field value")]
        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }

        [Description("Custom44 field value")]
        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }

        [Description("Custom45 field value")]
        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }

        [Description("Custom46 field value")]
        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }

        [Description("Custom47 field value")]
        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }

        [Description("Custom48 field value")]
        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }

        [Description("Custom49 field value")]
        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }

        [Description("Custom50 field value")]
        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }

        [Description("Custom51 field value")]
        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }

        [Description("Custom52 field value")]
        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }

        [Description("Custom53 field value")]
        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }

        [Description("Custom54 field value")]
        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }

        [Description("Custom55 field value")]
        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }

        [Description("Custom56 field value")]
        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }

        [Description("Custom57 field value")]
        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }

        [Description("Custom58 field value")]
        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }

        [Description("Custom59 field value")]
        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }

        [Description("Custom60 field value")]
        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }

        [Description("Custom61 field value")]
        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }

        [Description("Custom62 field value")]
        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }

        [Description("Custom63 field value")]
        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }

        [Description("Custom64 field value")]
        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }

        [Description("Custom65 field value")]
        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }

        [Description("Custom66 field value")]
        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }

        [Description("Custom67 field value")]
        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }

        [Description("Custom68 field value")]
        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }

        [Description("Custom69 field value")]
        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }

        [Description("Custom70 field value")]
        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }

        [Description("Custom71 field value")]
        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }

        [Description("Custom72 field value")]
        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }

        [Description("Custom73 field value")]
        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }

        [Description("Custom74 field value")]
        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }

        [Description("Custom75 field value")]
        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }

        [Description("Custom76 field value")]
        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }

        [Description("Custom77 field value")]
        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }

        [Description("Custom78 field value")]
        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }

        [Description("Custom79 field value")]
        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }

        [Description("Custom80 field value")]
        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }

        [Description("Custom81 field value")]
        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }

        [Description("Custom82 field value")]
        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }

        [Description("Custom83 field value")]
        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }

        [Description("Custom84 field value")]
        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }

        [Description("Custom85 field value")]
        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }

        [Description("Custom86 field value")]
        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }

        [Description("Custom87 field value")]
        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }

        [Description("Custom88 field value")]
        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }

        [Description("Custom89 field value")]
        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90 is the highest-numbered custom field on this request. A payload member named
        /// Custom91 has no property to bind to.
        /// </summary>
        [Description("Custom90 field value")]
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }
    }
}
