using System.Runtime.Serialization;
using System.ComponentModel;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
namespace ralbeRio.Service.Entity.ExploratoryTesting.Test
{
    /// <summary>
    /// Test service
    /// </summary>
    [DataContract]
    [ServiceStack.ServiceHost.Api("Test service")]    
    [Route("/ui/projects/{ProjectId}/exploratorytests", "POST", Summary = "Add test", Notes = "*test service notes*")]     
    [EntityCodeSpecificRequest(EntityCode.ExploratoryTest)]
    public class ExploratoryTestPostRequest : IRequestPost, IReturn<ExploratoryTestResponseSingle>, IRelatedTo<ExploratoryTest>, IProjectSpecificDto
    {
        /// <summary>
        /// ProjectId
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true) ]
        [DataMember(Name="ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The title of the new exploratory test. It is not marked IsRequired, so the data contract
        /// accepts a request without it, and any check for an empty or missing title is left to the
        /// handler. It is sent in the request body, unlike ProjectId, which is bound from the route
        /// path.
        /// </summary>
        [DataMember(Name="Title")] 
        public string Title { get; set; }
        /// <summary>
        /// A status given as a code string rather than a numeric ID. The contract does not restrict
        /// which codes are accepted; the handler must resolve the code against the statuses the
        /// project defines. When it is left out, the value arrives as null.
        /// </summary>
        [DataMember(Name="StatusCode")] 
        public string StatusCode { get; set; }

        /// <summary>
        /// The ID of the test this exploratory test is based on. It is nullable, so "no source
        /// test" is sent as null rather than zero. A client that sends 0 sends a real value that
        /// the handler sees as an ID, not as an absent field. Keep the type nullable so the two
        /// cases stay distinct on the wire.
        /// </summary>
        [DataMember(Name="SourceTestId")] 
        public int? SourceTestId { get; set; }
        /// <summary>
        /// The ID of the test configuration to attach. Like SourceTestId, it is nullable so an
        /// omitted value deserializes to null, not to 0. Changing it to a plain int would make "not
        /// given" and "ID 0" indistinguishable to the handler.
        /// </summary>
        [DataMember(Name="TestConfigId")] 
        public int? TestConfigId { get; set; }

        /// <summary>
        /// Custom1 field value
        /// </summary>
        [DataMember(Name="Custom1")] 
        [Description("Custom1 field value")]
        public string Custom1 { get; set; } 
        /// <summary>
        /// Custom2 field value
        /// </summary>
        [DataMember(Name="Custom2")] 
        [Description("Custom2 field value")]
        public string Custom2 { get; set; } 
        /// <summary>
        /// Custom3 field value
        /// </summary>
        [DataMember(Name="Custom3")] 
        [Description("Custom3 field value")]
        public string Custom3 { get; set; } 
        /// <summary>
        /// Custom4 field value
        /// </summary>
        [DataMember(Name="Custom4")] 
        [Description("Custom4 field value")]
        public string Custom4 { get; set; } 
        /// <summary>
        /// Custom5 field value
        /// </summary>
        [DataMember(Name="Custom5")] 
        [Description("Custom5 field value")]
        public string Custom5 { get; set; } 
        /// <summary>
        /// Custom6 field value
        /// </summary>
        [DataMember(Name="Custom6")] 
        [Description("Custom6 field value")]
        public string Custom6 { get; set; } 
        /// <summary>
        /// Custom7 field value
        /// </summary>
        [DataMember(Name="Custom7")] 
        [Description("Custom7 field value")]
        public string Custom7 { get; set; } 
        /// <summary>
        /// Custom8 field value
        /// </summary>
        [DataMember(Name="Custom8")] 
        [Description("Custom8 field value")]
        public string Custom8 { get; set; } 
        /// <summary>
        /// Custom9 field value
        /// </summary>
        [DataMember(Name="Custom9")] 
        [Description("Custom9 field value")]
        public string Custom9 { get; set; } 
        /// <summary>
        /// Custom10 field value
        /// </summary>
        [DataMember(Name="Custom10")] 
        [Description("Custom10 field value")]
        public string Custom10 { get; set; } 
        /// <summary>
        /// Custom11 field value
        /// </summary>
        [DataMember(Name="Custom11")] 
        [Description("Custom11 field value")]
        public string Custom11 { get; set; } 
        /// <summary>
        /// Custom12 field value
        /// </summary>
        [DataMember(Name="Custom12")] 
        [Description("Custom12 field value")]
        public string Custom12 { get; set; } 
        /// <summary>
        /// Custom13 field value
        /// </summary>
        [DataMember(Name="Custom13")] 
        [Description("Custom13 field value")]
        public string Custom13 { get; set; } 
        /// <summary>
        /// Custom14 field value
        /// </summary>
        [DataMember(Name="Custom14")] 
        [Description("Custom14 field value")]
        public string Custom14 { get; set; } 
        /// <summary>
        /// Custom15 field value
        /// </summary>
        [DataMember(Name="Custom15")] 
        [Description("Custom15 field value")]
        public string Custom15 { get; set; } 
        /// <summary>
        /// Custom16 field value
        /// </summary>
        [DataMember(Name="Custom16")] 
        [Description("Custom16 field value")]
        public string Custom16 { get; set; } 
        /// <summary>
        /// Custom17 field value
        /// </summary>
        [DataMember(Name="Custom17")] 
        [Description("Custom17 field value")]
        public string Custom17 { get; set; } 
        /// <summary>
        /// Custom18 field value
        /// </summary>
        [DataMember(Name="Custom18")] 
        [Description("Custom18 field value")]
        public string Custom18 { get; set; } 
        /// <summary>
        /// Custom19 field value
        /// </summary>
        [DataMember(Name="Custom19")] 
        [Description("Custom19 field value")]
        public string Custom19 { get; set; } 
        /// <summary>
        /// Custom20 field value
        /// </summary>
        [DataMember(Name="Custom20")] 
        [Description("Custom20 field value")]
        public string Custom20 { get; set; } 
        /// <summary>
        /// Custom21 field value
        /// </summary>
        [DataMember(Name="Custom21")] 
        [Description("Custom21 field value")]
        public string Custom21 { get; set; } 
        /// <summary>
        /// Custom22 field value
        /// </summary>
        [DataMember(Name="Custom22")] 
        [Description("Custom22 field value")]
        public string Custom22 { get; set; } 
        /// <summary>
        /// Custom23 field value
        /// </summary>
        [DataMember(Name="Custom23")] 
        [Description("Custom23 field value")]
        public string Custom23 { get; set; } 
        /// <summary>
        /// Custom24 field value
        /// </summary>
        [DataMember(Name="Custom24")] 
        [Description("Custom24 field value")]
        public string Custom24 { get; set; } 
        /// <summary>
        /// Custom25 field value
        /// </summary>
        [DataMember(Name="Custom25")] 
        [Description("Custom25 field value")]
        public string Custom25 { get; set; } 
        /// <summary>
        /// Custom26 field value
        /// </summary>
        [DataMember(Name="Custom26")] 
        [Description("Custom26 field value")]
        public string Custom26 { get; set; } 
        /// <summary>
        /// Custom27 field value
        /// </summary>
        [DataMember(Name="Custom27")] 
        [Description("Custom27 field value")]
        public string Custom27 { get; set; } 
        /// <summary>
        /// Custom28 field value
        /// </summary>
        [DataMember(Name="Custom28")] 
        [Description("Custom28 field value")]
        public string Custom28 { get; set; } 
        /// <summary>
        /// Custom29 field value
        /// </summary>
        [DataMember(Name="Custom29")] 
        [Description("Custom29 field value")]
        public string Custom29 { get; set; } 
        /// <summary>
        /// Custom30 field value
        /// </summary>
        [DataMember(Name="Custom30")] 
        [Description("Custom30 field value")]
        public string Custom30 { get; set; } 
        /// <summary>
        /// Custom31 field value
        /// </summary>
        [DataMember(Name="Custom31")] 
        [Description("Custom31 field value")]
        public string Custom31 { get; set; } 
        /// <summary>
        /// Custom32 field value
        /// </summary>
        [DataMember(Name="Custom32")] 
        [Description("Custom32 field value")]
        public string Custom32 { get; set; } 
        /// <summary>
        /// Custom33 field value
        /// </summary>
        [DataMember(Name="Custom33")] 
        [Description("Custom33 field value")]
        public string Custom33 { get; set; } 
        /// <summary>
        /// Custom34 field value
        /// </summary>
        [DataMember(Name="Custom34")] 
        [Description("Custom34 field value")]
        public string Custom34 { get; set; } 
        /// <summary>
        /// Custom35 field value
        /// </summary>
        [DataMember(Name="Custom35")] 
        [Description("Custom35 field value")]
        public string Custom35 { get; set; } 
        /// <summary>
        /// Custom36 field value
        /// </summary>
        [DataMember(Name="Custom36")] 
        [Description("Custom36 field value")]
        public string Custom36 { get; set; } 
        /// <summary>
        /// Custom37 field value
        /// </summary>
        [DataMember(Name="Custom37")] 
        [Description("Custom37 field value")]
        public string Custom37 { get; set; } 
        /// <summary>
        /// Custom38 field value
        /// </summary>
        [DataMember(Name="Custom38")] 
        [Description("Custom38 field value")]
        public string Custom38 { get; set; } 
        /// <summary>
        /// Custom39 field value
        /// </summary>
        [DataMember(Name="Custom39")] 
        [Description("Custom39 field value")]
        public string Custom39 { get; set; } 
        /// <summary>
        /// Custom40 field value
        /// </summary>
        [DataMember(Name="Custom40")] 
        [Description("Custom40 field value")]
        public string Custom40 { get; set; } 
        /// <summary>
        /// Custom41 field value
        /// </summary>
        [DataMember(Name="Custom41")] 
        [Description("Custom41 field value")]
        public string Custom41 { get; set; } 
        /// <summary>
        /// Custom42 field value
        /// </summary>
        [DataMember(Name="Custom42")] 
        [Description("Custom42 field value")]
        public string Custom42 { get; set; } 
        /// <summary>
        /// Custom43 field value
        /// </summary>
        [DataMember(Name="Custom43")] 
        [Description("Custom43 field value")]
        public string Custom43 { get; set; } 
        /// <summary>
        /// Custom44 field value
        /// </summary>
        [DataMember(Name="Custom44")] 
        [Description("Custom44 field value")]
        public string Custom44 { get; set; } 
        /// <summary>
        /// Custom45 field value
        /// </summary>
        [DataMember(Name="Custom45")] 
        [Description("Custom45 field value")]
        public string Custom45 { get; set; } 
        /// <summary>
        /// Custom46 field value
        /// </summary>
        [DataMember(Name="Custom46")] 
        [Description("Custom46 field value")]
        public string Custom46 { get; set; } 
        /// <summary>
        /// Custom47 field value
        /// </summary>
        [DataMember(Name="Custom47")] 
        [Description("Custom47 field value")]
        public string Custom47 { get; set; } 
        /// <summary>
        /// Custom48 field value
        /// </summary>
        [DataMember(Name="Custom48")] 
        [Description("Custom48 field value")]
        public string Custom48 { get; set; } 
        /// <summary>
        /// Custom49 field value
        /// </summary>
        [DataMember(Name="Custom49")] 
        [Description("Custom49 field value")]
        public string Custom49 { get; set; } 
        /// <summary>
        /// Custom50 field value
        /// </summary>
        [DataMember(Name="Custom50")] 
        [Description("Custom50 field value")]
        public string Custom50 { get; set; } 
        /// <summary>
        /// Custom51 field value
        /// </summary>
        [DataMember(Name="Custom51")] 
        [Description("Custom51 field value")]
        public string Custom51 { get; set; } 
        /// <summary>
        /// Custom52 field value
        /// </summary>
        [DataMember(Name="Custom52")] 
        [Description("Custom52 field value")]
        public string Custom52 { get; set; } 
        /// <summary>
        /// Custom53 field value
        /// </summary>
        [DataMember(Name="Custom53")] 
        [Description("Custom53 field value")]
        public string Custom53 { get; set; } 
        /// <summary>
        /// Custom54 field value
        /// </summary>
        [DataMember(Name="Custom54")] 
        [Description("Custom54 field value")]
        public string Custom54 { get; set; } 
        /// <summary>
        /// Custom55 field value
        /// </summary>
        [DataMember(Name="Custom55")] 
        [Description("Custom55 field value")]
        public string Custom55 { get; set; } 
        /// <summary>
        /// Custom56 field value
        /// </summary>
        [DataMember(Name="Custom56")] 
        [Description("Custom56 field value")]
        public string Custom56 { get; set; } 
        /// <summary>
        /// Custom57 field value
        /// </summary>
        [DataMember(Name="Custom57")] 
        [Description("Custom57 field value")]
        public string Custom57 { get; set; } 
        /// <summary>
        /// Custom58 field value
        /// </summary>
        [DataMember(Name="Custom58")] 
        [Description("Custom58 field value")]
        public string Custom58 { get; set; } 
        /// <summary>
        /// Custom59 field value
        /// </summary>
        [DataMember(Name="Custom59")] 
        [Description("Custom59 field value")]
        public string Custom59 { get; set; } 
        /// <summary>
        /// Custom60 field value
        /// </summary>
        [DataMember(Name="Custom60")] 
        [Description("Custom60 field value")]
        public string Custom60 { get; set; } 
        /// <summary>
        /// Custom61 field value
        /// </summary>
        [DataMember(Name="Custom61")] 
        [Description("Custom61 field value")]
        public string Custom61 { get; set; } 
        /// <summary>
        /// Custom62 field value
        /// </summary>
        [DataMember(Name="Custom62")] 
        [Description("Custom62 field value")]
        public string Custom62 { get; set; } 
        /// <summary>
        /// Custom63 field value
        /// </summary>
        [DataMember(Name="Custom63")] 
        [Description("Custom63 field value")]
        public string Custom63 { get; set; } 
        /// <summary>
        /// Custom64 field value
        /// </summary>
        [DataMember(Name="Custom64")] 
        [Description("Custom64 field value")]
        public string Custom64 { get; set; } 
        /// <summary>
        /// Custom65 field value
        /// </summary>
        [DataMember(Name="Custom65")] 
        [Description("Custom65 field value")]
        public string Custom65 { get; set; } 
        /// <summary>
        /// Custom66 field value
        /// </summary>
        [DataMember(Name="Custom66")] 
        [Description("Custom66 field value")]
        public string Custom66 { get; set; } 
        /// <summary>
        /// Custom67 field value
        /// </summary>
        [DataMember(Name="Custom67")] 
        [Description("Custom67 field value")]
        public string Custom67 { get; set; } 
        /// <summary>
        /// Custom68 field value
        /// </summary>
        [DataMember(Name="Custom68")] 
        [Description("Custom68 field value")]
        public string Custom68 { get; set; } 
        /// <summary>
        /// Custom69 field value
        /// </summary>
        [DataMember(Name="Custom69")] 
        [Description("Custom69 field value")]
        public string Custom69 { get; set; } 
        /// <summary>
        /// Custom70 field value
        /// </summary>
        [DataMember(Name="Custom70")] 
        [Description("Custom70 field value")]
        public string Custom70 { get; set; } 
        /// <summary>
        /// Custom71 field value
        /// </summary>
        [DataMember(Name="Custom71")] 
        [Description("Custom71 field value")]
        public string Custom71 { get; set; } 
        /// <summary>
        /// Custom72 field value
        /// </summary>
        [DataMember(Name="Custom72")] 
        [Description("Custom72 field value")]
        public string Custom72 { get; set; } 
        /// <summary>
        /// Custom73 field value
        /// </summary>
        [DataMember(Name="Custom73")] 
        [Description("Custom73 field value")]
        public string Custom73 { get; set; } 
        /// <summary>
        /// Custom74 field value
        /// </summary>
        [DataMember(Name="Custom74")] 
        [Description("Custom74 field value")]
        public string Custom74 { get; set; } 
        /// <summary>
        /// Custom75 field value
        /// </summary>
        [DataMember(Name="Custom75")] 
        [Description("Custom75 field value")]
        public string Custom75 { get; set; } 
        /// <summary>
        /// Custom76 field value
        /// </summary>
        [DataMember(Name="Custom76")] 
        [Description("Custom76 field value")]
        public string Custom76 { get; set; } 
        /// <summary>
        /// Custom77 field value
        /// </summary>
        [DataMember(Name="Custom77")] 
        [Description("Custom77 field value")]
        public string Custom77 { get; set; } 
        /// <summary>
        /// Custom78 field value
        /// </summary>
        [DataMember(Name="Custom78")] 
        [Description("Custom78 field value")]
        public string Custom78 { get; set; } 
        /// <summary>
        /// Custom79 field value
        /// </summary>
        [DataMember(Name="Custom79")] 
        [Description("Custom79 field value")]
        public string Custom79 { get; set; } 
        /// <summary>
        /// Custom80 field value
        /// </summary>
        [DataMember(Name="Custom80")] 
        [Description("Custom80 field value")]
        public string Custom80 { get; set; } 
        /// <summary>
        /// Custom81 field value
        /// </summary>
        [DataMember(Name="Custom81")] 
        [Description("Custom81 field value")]
        public string Custom81 { get; set; } 
        /// <summary>
        /// Custom82 field value
        /// </summary>
        [DataMember(Name="Custom82")] 
        [Description("Custom82 field value")]
        public string Custom82 { get; set; } 
        /// <summary>
        /// Custom83 field value
        /// </summary>
        [DataMember(Name="Custom83")] 
        [Description("Custom83 field value")]
        public string Custom83 { get; set; } 
        /// <summary>
        /// Custom84 field value
        /// </summary>
        [DataMember(Name="Custom84")] 
        [Description("Custom84 field value")]
        public string Custom84 { get; set; } 
        /// <summary>
        /// Custom85 field value
        /// </summary>
        [DataMember(Name="Custom85")] 
        [Description("Custom85 field value")]
        public string Custom85 { get; set; } 
        /// <summary>
        /// Custom86 field value
        /// </summary>
        [DataMember(Name="Custom86")] 
        [Description("Custom86 field value")]
        public string Custom86 { get; set; } 
        /// <summary>
        /// Custom87 field value
        /// </summary>
        [DataMember(Name="Custom87")] 
        [Description("Custom87 field value")]
        public string Custom87 { get; set; } 
        /// <summary>
        /// Custom88 field value
        /// </summary>
        [DataMember(Name="Custom88")] 
        [Description("Custom88 field value")]
        public string Custom88 { get; set; } 
        /// <summary>
        /// Custom89 field value
        /// </summary>
        [DataMember(Name="Custom89")] 
        [Description("Custom89 field value")]
        public string Custom89 { get; set; } 
        /// <summary>
        /// Custom90 field value
        /// </summary>
        [DataMember(Name="Custom90")] 
        [Description("Custom90 field value")]
        public string Custom90 { get; set; } 
    }
}
