/*
 * Response wrapper for the sync entities GET: a CollectionResponseMetadata block plus the list of
 * ProjectSynchronizeEntityResponse rows. The data contract marks both members IsRequired, so a
 * payload is expected to carry both keys.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    [Api("... related to sync projects")]
    public class ProjectSynchronizeEntityResponseCollection : IResponseDto
    {
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }
        [DataMember(Name = "Results", IsRequired = true)]
        public List<ProjectSynchronizeEntityResponse> Results { get; set; }
    }
}
