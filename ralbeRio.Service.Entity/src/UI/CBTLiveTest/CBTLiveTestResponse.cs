/*
 * Carries the reply to a live test POST back to the caller: the live test's Id, its Active flag,
 * its State text and a LaunchLiveTestUrl. Each member is serialized under its DataMember name.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.UI.CBTLiveTest
{
    [Api(Description = "CBTLiveTest service")]
    [DataContract]
    public class CBTLiveTestResponse : IEntityIdSpecificDto<int>, IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the Live Test")]
        public int Id { get; set; }
        
        [DataMember(Name = "Active")]
        [Description("")]
        public bool Active { get; set; }

        [DataMember(Name = "State")]
        [Description("")]
        public string State { get; set; }

        [DataMember(Name = "LaunchLiveTestUrl")]
        [Description("")]
        public string LaunchLiveTestUrl { get; set; }
    }
}
