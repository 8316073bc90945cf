/*
 * Collection response for the log endpoint, combining CollectionResponseMetadata with the list of
 * InstancesByIdLogsResponse records.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Logs
{
    [DataContract]
    [Api]
    public class ResponseInstancesByIdLogsCollection : IResponseDto
    {
        /// <summary>
        /// Marked IsRequired in the data contract, as Results is.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of logs")]
        public List<InstancesByIdLogsResponse> Results { get; set; }
    }
}
