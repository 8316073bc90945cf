/*
 * List response for user mappings, combining CollectionResponseMetadata with
 * InstancesByIdUserMappingResponse entries.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.UserMapping
{
    [DataContract]
    [Api]
    public class ResponseInstancesByIdUserMappingCollection : IResponseDto
    {
        #region Properties

        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Has the same Metadata and Results shape as the logs, projects and project mapping
        /// collections, so clients can read all of them the same way.
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of user mapping")]
        public List<InstancesByIdUserMappingResponse> Results { get; set; }

        #endregion
    }
}
