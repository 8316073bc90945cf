/*
 * Holds the plugin version of an instance as free text; this type neither parses nor checks its
 * format.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.PluginVersion
{
    [DataContract]
    [Api]
    public class PluginVersionResponse : IResponseDto
    {
        [DataMember(Name = "Version")]
        [Description("The version of the plugin")]
        public string Version { get; set; }
    }
}
