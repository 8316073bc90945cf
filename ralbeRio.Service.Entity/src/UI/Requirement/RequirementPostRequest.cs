/*
 * Carries the data for a POST to /ui/projects/{ProjectId}/functionalspecs, whose route summary is
 * "Add requirement": text fields, estimate and actual hours and dates, user and folder ids, and
 * the string slots Custom1 to Custom90. The class has no logic of its own; ServiceStack fills one
 * instance per call from the route path, the query string and the body, and
 * IReturn<RequirementResponseSingle> fixes the response type that typed clients expect. Because
 * the class is a [DataContract], only [DataMember] properties travel on the wire, and each one
 * goes under its Name value, so a property can be renamed without changing the wire name as long
 * as Name stays the same. IsActive is the only nullable value, so it is the only one where leaving
 * a field out can be told apart from sending its default. Omitted decimal and int fields arrive as
 * 0, and omitted DateTime fields arrive as DateTime.MinValue.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.Requirement
{
    /// <summary>
    /// Requirement post request
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    [Api(Description = "Requirement service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs", "POST", Summary = "Add requirement", Notes = "*Requirement service notes*")]
    public class RequirementPostRequest : IProjectSpecificDto, IReturn<RequirementResponseSingle>, ISequentialDto, IRelatedTo<ZALNETIA.Common.Domain.Requirement>, IRequestPost, IRequestDto, ICustomSpecificDto
    {
        /// <summary>
        /// Title
        /// </summary>
        [DataMember(Name = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// IsActive specifies whether record is active, so that it shows up in all lists\reports in the system
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool? IsActive { get; set; }

        /// <summary>
        /// StatusCode
        /// </summary>
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// Keywords
        /// </summary>
        [DataMember(Name = "Keywords")]
        public string Keywords { get; set; }

        /// <summary>
        /// Grouping
        /// </summary>
        [DataMember(Name = "Grouping")]
        public string Grouping { get; set; }

        /// <summary>
        /// SubGrouping
        /// </summary>
        [DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        [DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// BusinessRule
        /// </summary>
        [DataMember(Name = "BusinessRule")]
        public string BusinessRule { get; set; }

        /// <summary>
        /// EstHrs
        /// </summary>
        [DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        /// <summary>
        /// EstStart
        /// </summary>
        [DataMember(Name = "EstStart")]
        public System.DateTime EstStart { get; set; }

        /// <summary>
        /// EstFinish
        /// </summary>
        [DataMember(Name = "EstFinish")]
        public System.DateTime EstFinish { get; set; }

        /// <summary>
        /// ActHrs
        /// </summary>
        [DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        /// <summary>
        /// ActStart
        /// </summary>
        [DataMember(Name = "ActStart")]
        public System.DateTime ActStart { get; set; }

        /// <summary>
        /// ActFinish
        /// </summary>
        [DataMember(Name = "ActFinish")]
        public System.DateTime ActFinish { get; set; }

        /// <summary>
        /// Comments
        /// </summary>
        [DataMember(Name = "Comments")]
        public string Comments { get; set; }

        /// <summary>
        /// OriginalId
        /// </summary>
        [DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        /// <summary>
        /// ImportId
        /// </summary>
        [DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        /// <summary>
        /// OwnerUserId
        /// </summary>
        [DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// AssigneeUserId
        /// </summary>
        [DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// FolderId
        /// </summary>
        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// PctComplete
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }

        /// <summary>
        /// EstHrsRemaining
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

        /// <summary>
        /// Custom1
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }

        /// <summary>
        /// Custom2
        /// </summary>
        [DataMember(Name = "Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }

        /// <summary>
        /// Custom3
        /// </summary>
        [DataMember(Name = "Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }

        /// <summary>
        /// Custom4
        /// </summary>
        [DataMember(Name = "Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }

        /// <summary>
        /// Custom5
        /// </summary>
        [DataMember(Name = "Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }

        /// <summary>
        /// Custom6
        /// </summary>
        [DataMember(Name = "Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }

        /// <summary>
        /// Custom7
        /// </summary>
        [DataMember(Name = "Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }

        /// <summary>
        /// Custom8
        /// </summary>
        [DataMember(Name = "Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }

        /// <summary>
        /// Custom9
        /// </summary>
        [DataMember(Name = "Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }

        /// <summary>
        /// Custom10
        /// </summary>
        [DataMember(Name = "Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }

        /// <summary>
        /// Custom11
        /// </summary>
        [DataMember(Name = "Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }

        /// <summary>
        /// Custom12
        /// </summary>
        [DataMember(Name = "Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }

        /// <summary>
        /// Custom13
        /// </summary>
        [DataMember(Name = "Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }

        /// <summary>
        /// Custom14
        /// </summary>
        [DataMember(Name = "Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }

        /// <summary>
        /// Custom15
        /// </summary>
        [DataMember(Name = "Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }

        /// <summary>
        /// Custom16
        /// </summary>
        [DataMember(Name = "Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }

        /// <summary>
        /// Custom17
        /// </summary>
        [DataMember(Name = "Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }

        /// <summary>
        /// Custom18
        /// </summary>
        [DataMember(Name = "Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }

        /// <summary>
        /// Custom19
        /// </summary>
        [DataMember(Name = "Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }

        /// <summary>
        /// Custom20
        /// </summary>
        [DataMember(Name = "Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }

        /// <summary>
        /// Custom21
        /// </summary>
        [DataMember(Name = "Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }

        /// <summary>
        /// Custom22
        /// </summary>
        [DataMember(Name = "Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }

        /// <summary>
        /// Custom23
        /// </summary>
        [DataMember(Name = "Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }

        /// <summary>
        /// Custom24
        /// </summary>
        [DataMember(Name = "Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }

        /// <summary>
        /// Custom25
        /// </summary>
        [DataMember(Name = "Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }

        /// <summary>
        /// Custom26
        /// </summary>
        [DataMember(Name = "Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }

        /// <summary>
        /// Custom27
        /// </summary>
        [DataMember(Name = "Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }

        /// <summary>
        /// Custom28
        /// </summary>
        [DataMember(Name = "Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }

        /// <summary>
        /// Custom29
        /// </summary>
        [DataMember(Name = "Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }

        /// <summary>
        /// Custom30
        /// </summary>
        [DataMember(Name = "Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }

        /// <summary>
        /// Custom31
        /// </summary>
        [DataMember(Name = "Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }

        /// <summary>
        /// Custom32
        /// </summary>
        [DataMember(Name = "Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }

        /// <summary>
        /// Custom33
        /// </summary>
        [DataMember(Name = "Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }

        /// <summary>
        /// Custom34
        /// </summary>
        [DataMember(Name = "Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }

        /// <summary>
        /// Custom35
        /// </summary>
        [DataMember(Name = "Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }

        /// <summary>
        /// Custom36
        /// </summary>
        [DataMember(Name = "Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }

        /// <summary>
        /// Custom37
        /// </summary>
        [DataMember(Name = "Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }

        /// <summary>
        /// Custom38
        /// </summary>
        [DataMember(Name = "Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }

        /// <summary>
        /// Custom39
        /// </summary>
        [DataMember(Name = "Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }

        /// <summary>
        /// Custom40
        /// </summary>
        [DataMember(Name = "Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }

        /// <summary>
        /// Custom41
        /// </summary>
        [DataMember(Name = "Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }

        /// <summary>
        /// Custom42
        /// </summary>
        [DataMember(Name = "Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }

        /// <summary>
        /// Custom43
        /// </summary>
        [DataMember(Name = "Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }

        /// <summary>
        /// Custom44
        /// </summary>
        [DataMember(Name = "Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }

        /// <summary>
        /// Custom45
        /// </summary>
        [DataMember(Name = "Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }

        /// <summary>
        /// Custom46
        /// </summary>
        [DataMember(Name = "Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }

        /// <summary>
        /// Custom47
        /// </summary>
        [DataMember(Name = "Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }

        /// <summary>
        /// Custom48
        /// </summary>
        [DataMember(Name = "Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }

        /// <summary>
        /// Custom49
        /// </summary>
        [DataMember(Name = "Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }

        /// <summary>
        /// Custom50
        /// </summary>
        [DataMember(Name = "Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }

        /// <summary>
        /// Custom51
        /// </summary>
        [DataMember(Name = "Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }

        /// <summary>
        /// Custom52
        /// </summary>
        [DataMember(Name = "Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }

        /// <summary>
        /// Custom53
        /// </summary>
        [DataMember(Name = "Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }

        /// <summary>
        /// Custom54
        /// </summary>
        [DataMember(Name = "Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }

        /// <summary>
        /// Custom55
        /// </summary>
        [DataMember(Name = "Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }

        /// <summary>
        /// Custom56
        /// </summary>
        [DataMember(Name = "Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }

        /// <summary>
        /// Custom57
        /// </summary>
        [DataMember(Name = "Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }

        /// <summary>
        /// Custom58
        /// </summary>
        [DataMember(Name = "Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }

        /// <summary>
        /// Custom59
        /// </summary>
        [DataMember(Name = "Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }

        /// <summary>
        /// Custom60
        /// </summary>
        [DataMember(Name = "Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }

        /// <summary>
        /// Custom61
        /// </summary>
        [DataMember(Name = "Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }

        /// <summary>
        /// Custom62
        /// </summary>
        [DataMember(Name = "Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }

        /// <summary>
        /// Custom63
        /// </summary>
        [DataMember(Name = "Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }

        /// <summary>
        /// Custom64
        /// </summary>
        [DataMember(Name = "Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }

        /// <summary>
        /// Custom65
        /// </summary>
        [DataMember(Name = "Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }

        /// <summary>
        /// Custom66
        /// </summary>
        [DataMember(Name = "Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }

        /// <summary>
        /// Custom67
        /// </summary>
        [DataMember(Name = "Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }

        /// <summary>
        /// Custom68
        /// </summary>
        [DataMember(Name = "Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }

        /// <summary>
        /// Custom69
        /// </summary>
        [DataMember(Name = "Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }

        /// <summary>
        /// Custom70
        /// </summary>
        [DataMember(Name = "Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }

        /// <summary>
        /// Custom71
        /// </summary>
        [DataMember(Name = "Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }

        /// <summary>
        /// Custom72
        /// </summary>
        [DataMember(Name = "Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }

        /// <summary>
        /// Custom73
        /// </summary>
        [DataMember(Name = "Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }

        /// <summary>
        /// Custom74
        /// </summary>
        [DataMember(Name = "Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }

        /// <summary>
        /// Custom75
        /// </summary>
        [DataMember(Name = "Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }

        /// <summary>
        /// Custom76
        /// </summary>
        [DataMember(Name = "Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }

        /// <summary>
        /// Custom77
        /// </summary>
        [DataMember(Name = "Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }

        /// <summary>
        /// Custom78
        /// </summary>
        [DataMember(Name = "Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }

        /// <summary>
        /// Custom79
        /// </summary>
        [DataMember(Name = "Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }

        /// <summary>
        /// Custom80
        /// </summary>
        [DataMember(Name = "Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }

        /// <summary>
        /// Custom81
        /// </summary>
        [DataMember(Name = "Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }

        /// <summary>
        /// Custom82
        /// </summary>
        [DataMember(Name = "Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }

        /// <summary>
        /// Custom83
        /// </summary>
        [DataMember(Name = "Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }

        /// <summary>
        /// Custom84
        /// </summary>
        [DataMember(Name = "Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }

        /// <summary>
        /// Custom85
        /// </summary>
        [DataMember(Name = "Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }

        /// <summary>
        /// Custom86
        /// </summary>
        [DataMember(Name = "Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }

        /// <summary>
        /// Custom87
        /// </summary>
        [DataMember(Name = "Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }

        /// <summary>
        /// Custom88
        /// </summary>
        [DataMember(Name = "Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }

        /// <summary>
        /// Custom89
        /// </summary>
        [DataMember(Name = "Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }

        /// <summary>
        /// Custom90
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }

        /// <summary>
        /// Bound from the {ProjectId} segment of the route template; ApiMember's ParameterType
        /// "path" records that in the API metadata. The route placeholder, the property name and
        /// both Name values must stay identical, or the segment will no longer reach this property.
        /// Both attributes mark it as required, yet the int cannot be null, so a caller that never
        /// supplies it leaves 0 here rather than an empty value.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Read from the query string, for example "?IsSequentialRequest=true", since it is not
        /// part of the route template. A plain bool, so it is false whenever the parameter is left
        /// out.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
