/*
 * Holds the values a client sends to create a test schedule in one project, as a ServiceStack
 * request with no logic of its own. The route fills ProjectId from the URL and IsSequentialRequest
 * comes from the query string. Every other member maps to a wire field of the same name through
 * its DataMember attribute. Typed clients sending this request get a TestScheduleResponseSingle
 * back, as declared by IReturn. The attributes and marker interfaces on the class let other code
 * pick out the request by project, entity code and related domain type. No value is checked in
 * this class.
 */
using System;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.TestSchedule
{
    /// <summary>
    /// Only members marked DataMember are serialized under a data contract, so a new property added
    /// without that attribute never reaches or leaves the wire.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules", "POST")]
	[EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    public class TestSchedulePostRequest : IProjectSpecificDto, IRequestPost, IReturn<TestScheduleResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestSchedule>, ISequentialDto, ICustomSpecificDto
    {
        /// <summary>
        /// With IsRequired, a data-contract deserializer fails when ProjectId is absent. Because
        /// int cannot be null, a serializer that skips that check would leave it at 0 rather than
        /// signal the omission.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Nullable, so an omitted host stays null instead of being read as id 0. ReleaseId and
        /// TestConfigId follow the same pattern.
        /// </summary>
        [DataMember(Name = "HostId")]
        public int? HostId { get; set; }

        /// <summary>
        /// Plain string with no format rule in this class, so any text, including empty,
        /// deserializes as sent.
        /// </summary>
        [DataMember(Name = "Agents")]
        public string Agents { get; set; }

        /// <summary>
        /// Kept as free text here; nothing in this class checks which day values it contains or how
        /// they are separated.
        /// </summary>
        [DataMember(Name = "DaysRun")]
        public string DaysRun { get; set; }

        /// <summary>
        /// DateBegin and DateEnd are both optional. This class does not require DateBegin to come
        /// before DateEnd, nor either to be present.
        /// </summary>
        [DataMember(Name = "DateBegin")]
        public DateTime? DateBegin { get; set; }

        [DataMember(Name = "DateEnd")]
        public DateTime? DateEnd { get; set; }

        /// <summary>
        /// A string rather than a TimeSpan, so any text deserializes without error, and parsing it
        /// into a time of day happens elsewhere.
        /// </summary>
        [DataMember(Name = "TimeRun")]
        public string TimeRun { get; set; }

        /// <summary>
        /// Non-nullable bool: a request that leaves out IsActive arrives as false, meaning the new
        /// schedule is inactive, and there is no way to tell "omitted" from "false".
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }

        [DataMember(Name = "TestConfigId")]
        public int? TestConfigId { get; set; }

        /// <summary>
        /// Accepted from the client like any other field, even though this is a create request;
        /// when omitted it stays null.
        /// </summary>
        [DataMember(Name = "LastScheduleDate")]
        public DateTime? LastScheduleDate { get; set; }

        /// <summary>
        /// Not marked IsRequired, so a request without a title deserializes with Title set to null.
        /// </summary>
        [DataMember(Name = "Title")]
        public System.String Title { get; set; }

        /// <summary>
        /// Custom1 through Custom90 are ninety string slots, each with a wire name equal to its
        /// property name. A client may send any subset, and unsent slots stay null. Adding a slot
        /// needs both the property and a matching DataMember.
        /// </summary>
        [DataMember(Name = "Custom1")]
        public System.String Custom1 { get; set; }

        [DataMember(Name = "Custom2")]
        public System.String Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        public System.String Custom3 { get; set; }

        [DataMember(Name = "Custom4")]
        public System.String Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        public System.String Custom5 { get; set; }

        [DataMember(Name = "Custom6")]
        public System.String Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        public System.String Custom7 { get; set; }

        [DataMember(Name = "Custom8")]
        public System.String Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        public System.String Custom9 { get; set; }

        [DataMember(Name = "Custom10")]
        public System.String Custom10 { get; set; }

        [DataMember(Name = "Custom11")]
        public System.String Custom11 { get; set; }

        [DataMember(Name = "Custom12")]
        public System.String Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        public System.String Custom13 { get; set; }

        [DataMember(Name = "Custom14")]
        public System.String Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        public System.String Custom15 { get; set; }

        [DataMember(Name = "Custom16")]
        public System.String Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        public System.String Custom17 { get; set; }

        [DataMember(Name = "Custom18")]
        public System.String Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        public System.String Custom19 { get; set; }

        [DataMember(Name = "Custom20")]
        public System.String Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        public System.String Custom21 { get; set; }

        [DataMember(Name = "Custom22")]
        public System.String Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        public System.String Custom23 { get; set; }

        [DataMember(Name = "Custom24")]
        public System.String Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        public System.String Custom25 { get; set; }

        [DataMember(Name = "Custom26")]
        public System.String Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        public System.String Custom27 { get; set; }

        [DataMember(Name = "Custom28")]
        public System.String Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        public System.String Custom29 { get; set; }

        [DataMember(Name = "Custom30")]
        public System.String Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        public System.String Custom31 { get; set; }

        [DataMember(Name = "Custom32")]
        public System.String Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        public System.String Custom33 { get; set; }

        [DataMember(Name = "Custom34")]
        public System.String Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        public System.String Custom35 { get; set; }

        [DataMember(Name = "Custom36")]
        public System.String Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        public System.String Custom37 { get; set; }

        [DataMember(Name = "Custom38")]
        public System.String Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        public System.String Custom39 { get; set; }

        [DataMember(Name = "Custom40")]
        public System.String Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        public System.String Custom41 { get; set; }

        [DataMember(Name = "Custom42")]
        public System.String Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        public System.String Custom43 { get; set; }

        [DataMember(Name = "Custom44")]
        public System.String Custom44 { get; set; }

        [DataMember(Name = "Custom45")]
        public System.String Custom45 { get; set; }

        [DataMember(Name = "Custom46")]
        public System.String Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        public System.String Custom47 { get; set; }

        [DataMember(Name = "Custom48")]
        public System.String Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        public System.String Custom49 { get; set; }

        [DataMember(Name = "Custom50")]
        public System.String Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        public System.String Custom51 { get; set; }

        [DataMember(Name = "Custom52")]
        public System.String Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        public System.String Custom53 { get; set; }

        [DataMember(Name = "Custom54")]
        public System.String Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        public System.String Custom55 { get; set; }

        [DataMember(Name = "Custom56")]
        public System.String Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        public System.String Custom57 { get; set; }

        [DataMember(Name = "Custom58")]
        public System.String Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        public System.String Custom59 { get; set; }

        [DataMember(Name = "Custom60")]
        public System.String Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        public System.String Custom61 { get; set; }

        [DataMember(Name = "Custom62")]
        public System.String Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        public System.String Custom63 { get; set; }

        [DataMember(Name = "Custom64")]
        public System.String Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        public System.String Custom65 { get; set; }

        [DataMember(Name = "Custom66")]
        public System.String Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        public System.String Custom67 { get; set; }

        [DataMember(Name = "Custom68")]
        public System.String Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        public System.String Custom69 { get; set; }

        [DataMember(Name = "Custom70")]
        public System.String Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        public System.String Custom71 { get; set; }

        [DataMember(Name = "Custom72")]
        public System.String Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        public System.String Custom73 { get; set; }

        [DataMember(Name = "Custom74")]
        public System.String Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        public System.String Custom75 { get; set; }

        [DataMember(Name = "Custom76")]
        public System.String Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        public System.String Custom77 { get; set; }

        [DataMember(Name = "Custom78")]
        public System.String Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        public System.String Custom79 { get; set; }

        [DataMember(Name = "Custom80")]
        public System.String Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        public System.String Custom81 { get; set; }

        [DataMember(Name = "Custom82")]
        public System.String Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        public System.String Custom83 { get; set; }

        [DataMember(Name = "Custom84")]
        public System.String Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        public System.String Custom85 { get; set; }

        [DataMember(Name = "Custom86")]
        public System.String Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        public System.String Custom87 { get; set; }

        [DataMember(Name = "Custom88")]
        public System.String Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        public System.String Custom89 { get; set; }

        [DataMember(Name = "Custom90")]
        public System.String Custom90 { get; set; }

        /// <summary>
        /// Read from the query string, for example "?IsSequentialRequest=true". When absent it
        /// defaults to false. The class exposes it through ISequentialDto.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
