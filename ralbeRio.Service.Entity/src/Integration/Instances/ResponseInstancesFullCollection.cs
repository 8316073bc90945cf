/*
 * Envelope for the instance list returned by GET /integration/instances.
 */
#region Using

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances
{
    /// <summary>
    /// Metadata and Results are both marked IsRequired. Results is a List of InstancesResponseFull,
    /// so each listed entry carries the same fields as a single-instance reply.
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseInstancesFullCollection : IResponseDto
    {
        /// <summary>
        /// Metadata
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Results
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of intances")]
        public List<InstancesResponseFull> Results { get; set; }
    }
}
