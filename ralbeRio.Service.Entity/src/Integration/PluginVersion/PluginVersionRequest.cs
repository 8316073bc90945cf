/*
 * Asks for the plugin version of one instance via GET /integration/instances/{Id}/pluginversion,
 * binding Id from the path. The reply is PluginVersionResponse, which holds a single Version
 * string.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.PluginVersion
{
    [DataContract]
    [Route("/integration/instances/{Id}/pluginversion", HttpMethods.Get,
        Summary = "Returns a version of plugin of the specified instance",
        Notes = "The instance with the specified ID must exist. The authenticating user must have the Read " +
                "privilege for the instance")]
    [Api]
    public class PluginVersionRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<PluginVersionResponse>
    {
        /// <summary>
        /// Shares the Guid Id shape through IEntityIdSpecificDto&lt;Guid&gt;, like the other
        /// per-instance requests under /integration/instances.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(
            Name = "Id",
            Description = "The unique identifier of the instance",
            ParameterType = RouteParameterType.Path,
            IsRequired = true)]
        public Guid Id { get; set; }
    }
}
