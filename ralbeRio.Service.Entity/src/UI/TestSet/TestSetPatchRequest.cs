/*
 * Carries the data for an HTTP PATCH on one test set within a project, bound by ServiceStack and
 * serialized through data-contract attributes. The route template fills Id and ProjectId, the
 * query string fills IsSequentialRequest, and the request body fills the other members. Every
 * editable field is nullable or a reference type, so a member left out of the payload arrives as
 * null rather than as 0, false or a default date. A typed ServiceStack client that sends this
 * object expects a TestSetResponseSingle back. The class holds no logic of its own.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using TestSetDomain = ZALNETIA.Common.Domain.TestSet;

namespace ralbeRio.Service.Entity.UI.TestSet
{
    /// <summary>
    /// With DataContract, only members marked DataMember take part in data-contract serialization.
    /// Each one here sets an explicit Name equal to its property name, so renaming a C# property
    /// keeps its wire name as long as the Name string is kept. The domain type is reached through
    /// the TestSetDomain alias because inside this namespace the bare name TestSet would resolve to
    /// the enclosing namespace segment, not the domain class.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testsets/{Id}", "PATCH")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetPatchRequest : IRequestPatch<int>, IReturn<TestSetResponseSingle>, IProjectSpecificDto, IFolderIdDto, ICustomSpecificDto, IRelatedTo<TestSetDomain>, ISequentialDto
    {
        /// <summary>
        /// Integer references like this one and those that follow are nullable, so an omitted
        /// member stays null and can be told apart from an explicit 0.
        /// </summary>
        [DataMember(Name = "FolderId")] 
        public int? FolderId { get; set; }

        [DataMember(Name = "OriginalId")] 
        public int? OriginalId { get; set; }

        [DataMember(Name = "ImportId")] 
        public int? ImportId { get; set; }

        [DataMember(Name = "OwnerUserId")] 
        public int? OwnerUserId { get; set; }

        [DataMember(Name = "AssigneeUserId")] 
        public int? AssigneeUserId { get; set; }

        /// <summary>
        /// Text fields are plain strings, so a missing member and a JSON null both arrive as null,
        /// while an empty string is a distinct non-null value.
        /// </summary>
        [DataMember(Name = "Title")] 
        public string Title { get; set; }

        /// <summary>
        /// IsActive and IsSequential are bool? rather than bool, which keeps "not sent" (null)
        /// separate from an explicit false.
        /// </summary>
        [DataMember(Name = "IsActive")] 
        public bool? IsActive { get; set; }

        /// <summary>
        /// This body field belongs to the test set itself and is separate from the
        /// IsSequentialRequest query flag at the end of the class; nothing here links the two
        /// values.
        /// </summary>
        [DataMember(Name = "IsSequential")] 
        public bool? IsSequential { get; set; }

        /// <summary>
        /// StatusCode, PriorityCode and ExecutionType are carried as strings, and this class does
        /// not check them against any list of allowed codes.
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
        /// Estimated and actual start and finish dates are separate nullable DateTime values, and
        /// this class does not require a finish to come after its start.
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
        /// Percent complete and the hour figures are nullable decimals with no range limits here,
        /// so a value such as 150 or -2 deserializes unchanged.
        /// </summary>
        [DataMember(Name = "PctComplete")] 
        public decimal? PctComplete { get; set; }

        [DataMember(Name = "EstHrs")] 
        public decimal? EstHrs { get; set; }

        [DataMember(Name = "ActHrs")] 
        public decimal? ActHrs { get; set; }

        [DataMember(Name = "EstHrsRemaining")] 
        public decimal? EstHrsRemaining { get; set; }

        /// <summary>
        /// The System.ComponentModel Description attribute attaches this text to the property,
        /// where it can be read through reflection.
        /// </summary>
        [DataMember(Name = "DefaultHostId")] 
        [Description("The ID of the default host")]
        public int? DefaultHostId { get; set; }

        /// <summary>
        /// Custom1 through Custom90 are ninety free-form string slots that are all handled the same
        /// way; each is sent under its own name and is null when omitted.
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
        /// Custom90 is the last slot; adding another means declaring a new property with its own
        /// DataMember name, because nothing here maps slots by index.
        /// </summary>
        [DataMember(Name = "Custom90")] 
        public string Custom90 { get; set; }

        #region Base Level

        /// <summary>
        /// Id and ProjectId are non-nullable ints marked required and documented as path
        /// parameters, so they are filled from the {Id} and {ProjectId} placeholders in the route;
        /// an int left unset would read as 0.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// Together with Id, this value pins the request to one test set under the project named in
        /// the route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// This is documented as a query-string parameter, and because it is a plain bool it is
        /// false whenever the query leaves it out.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
        #endregion
    }
}
