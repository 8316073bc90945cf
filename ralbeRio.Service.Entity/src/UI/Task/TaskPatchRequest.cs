/*
 * Defines the route bindings and body of a PATCH call that changes one task within one project,
 * and holds no logic of its own. ServiceStack fills ProjectId and Id from the URL template and
 * reads the other properties from the request under the name given in each DataMember attribute.
 * Nearly every body field is a nullable value type or a string. A field the client leaves out
 * therefore arrives as null instead of zero, false or DateTime.MinValue. IReturn declares
 * TaskResponseSingle as the typed response for ServiceStack clients.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Task
{
	/// <summary>
	/// With DataContract, only members marked DataMember take part in data-contract serialization,
	/// so a new property needs its own DataMember attribute to travel on the wire. The Route
	/// attribute registers this type only for the PATCH verb on the given template, and the
	/// {ProjectId} and {Id} placeholders must match property names exactly for the path values to
	/// bind.
	/// </summary>
	[DataContract]
	[Api]
	[Route("/ui/projects/{ProjectId}/projecttasks/{Id}", "PATCH")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class TaskPatchRequest : IRequestPatch<int>, IRequestById<int>, IRequestDto, IProjectSpecificDto, IReturn<TaskResponseSingle>, IEntityIdSpecificDto<int>, ISequentialDto, ICustomSpecificDto, IRelatedTo<ProjectTask>
	{
        /// <summary>
        /// ProjId is a body field separate from the path-bound ProjectId below. Both can arrive in
        /// one request with different values, and nothing in this type reconciles them.
        /// </summary>
        [DataMember(Name = "ProjId")]
		public int? ProjId { get; set; }

        [DataMember(Name = "Title")]
		public string Title { get; set; }

        [DataMember(Name = "MLSId")]
		public int? MLSId { get; set; }

        /// <summary>
        /// The date fields are nullable DateTime, so an omitted date deserializes to null rather
        /// than DateTime.MinValue, which lets a receiver tell a field that was not sent apart from
        /// a real value.
        /// </summary>
        [DataMember(Name = "DateBegin")]
		public DateTime? DateBegin { get; set; }

        [DataMember(Name = "DateEnd")]
		public DateTime? DateEnd { get; set; }

        [DataMember(Name = "DateDue")]
		public DateTime? DateDue { get; set; }

        /// <summary>
        /// PctComplete and the hour and cost fields are nullable decimals with no range enforced
        /// here, so values such as 150 or -5 pass through this type unchanged.
        /// </summary>
        [DataMember(Name = "PctComplete")]
		public decimal? PctComplete { get; set; }

        [DataMember(Name = "EstHrs")]
		public decimal? EstHrs { get; set; }

        [DataMember(Name = "ActualHrs")]
		public decimal? ActualHrs { get; set; }

        [DataMember(Name = "EstCost")]
		public decimal? EstCost { get; set; }

        [DataMember(Name = "ActualCost")]
		public decimal? ActualCost { get; set; }

        [DataMember(Name = "RequestedBy")]
		public string RequestedBy { get; set; }

        /// <summary>
        /// User ids are nullable ints: null means the field was absent, while 0 is a distinct value
        /// that arrives exactly as sent.
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
		public int? OwnerUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")]
		public int? AssigneeUserId { get; set; }

        /// <summary>
        /// The code fields are free strings with no validation on this type, so any check against
        /// allowed codes has to happen after binding.
        /// </summary>
        [DataMember(Name = "PriorityCode")]
		public string PriorityCode { get; set; }

        [DataMember(Name = "StatusCode")]
		public string StatusCode { get; set; }

        [DataMember(Name = "Grouping")]
		public string Grouping { get; set; }

        [DataMember(Name = "SubGrouping")]
		public string SubGrouping { get; set; }

        [DataMember(Name = "Keywords")]
		public string Keywords { get; set; }

        [DataMember(Name = "SortOrder")]
		public int? SortOrder { get; set; }

        [DataMember(Name = "OtherReminderEmails")]
		public string OtherReminderEmails { get; set; }

        [DataMember(Name = "DateOtherReminder")]
		public DateTime? DateOtherReminder { get; set; }

        [DataMember(Name = "Description")]
		public string Description { get; set; }

        /// <summary>
        /// Custom1 to Custom90 are plain strings bound one by one. Each DataMember Name equals its
        /// property name, so renaming a property without keeping the Name would change the wire
        /// field clients must send.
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
        /// IsOnActivityRpt, IsRecurring and IsMeeting are strings rather than bool. This type
        /// imposes no set of accepted values on them, and any text the client sends is kept as is.
        /// </summary>
        [DataMember(Name = "IsOnActivityRpt")]
		public string IsOnActivityRpt { get; set; }

        [DataMember(Name = "OriginalId")]
		public int? OriginalId { get; set; }

        [DataMember(Name = "ImportId")]
		public int? ImportId { get; set; }

        [DataMember(Name = "TaskUnits")]
		public int? TaskUnits { get; set; }

        [DataMember(Name = "TaskDuration")]
		public string TaskDuration { get; set; }

        [DataMember(Name = "ShowTimeAs")]
		public string ShowTimeAs { get; set; }

        [DataMember(Name = "IsRecurring")]
		public string IsRecurring { get; set; }

        [DataMember(Name = "IsMeeting")]
		public string IsMeeting { get; set; }

        [DataMember(Name = "FirstRecurTaskId")]
		public int? FirstRecurTaskId { get; set; }

        [DataMember(Name = "FirstMeetingTaskId")]
		public int? FirstMeetingTaskId { get; set; }

        [DataMember(Name = "FolderId")]
		public int? FolderId { get; set; }

        [DataMember(Name = "OutlookId")]
		public string OutlookId { get; set; }

        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are independent of DateBegin, DateEnd and
        /// DateDue above. Nothing here keeps a start before its finish or relates one group to the
        /// other.
        /// </summary>
        [DataMember(Name = "EstStart")]
		public DateTime? EstStart { get; set; }

        [DataMember(Name = "EstFinish")]
		public DateTime? EstFinish { get; set; }

        [DataMember(Name = "ActStart")]
		public DateTime? ActStart { get; set; }

        [DataMember(Name = "ActFinish")]
		public DateTime? ActFinish { get; set; }

        /// <summary>
        /// EstHrsRemaining and ActHrs are separate members from EstHrs and ActualHrs declared
        /// earlier, so a client can send both pairs in one body with unrelated values.
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
		public decimal? EstHrsRemaining { get; set; }

        [DataMember(Name = "ActHrs")]
		public decimal? ActHrs { get; set; }

        /// <summary>
        /// Custom11 onward continues the same series of string fields and binds in the same way as
        /// Custom1 to Custom10.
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

        [DataMember(Name = "Custom90")]
		public string Custom90 { get; set; }
        /// <summary>
        /// Id binds from the {Id} route segment and is a non-nullable int, so wherever it is left
        /// unset it reads as 0 rather than null. IsRequired on both attributes marks it as
        /// mandatory, and ApiMember lists it as a path parameter in the API metadata.
        /// </summary>
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		[DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }

        /// <summary>
        /// ProjectId binds from the {ProjectId} segment and is a plain int like Id, so a missing
        /// value reads as 0. IsSequentialRequest below is declared as a query parameter and is a
        /// plain bool, so it is false whenever the client omits it.
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// indicate whether this is a sequential request (for multiple request such as bulk update)
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
