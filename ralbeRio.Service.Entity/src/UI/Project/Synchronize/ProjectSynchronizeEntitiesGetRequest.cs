/*
 * GET on /ui/syncprojects/entities that returns a ProjectSynchronizeEntityResponseCollection for
 * one source project and a set of destination projects. Both values come from the query string and
 * are marked IsRequired in the data contract and in the API metadata.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    [Route("/ui/syncprojects/entities", "GET")]
    [Api("... related to sync projects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectSynchronizeEntitiesGetRequest : IRequestDto, ISecurityAdminDto, IReturn<ProjectSynchronizeEntityResponseCollection>
    {
        [DataMember(Name = "SourceProjectId", IsRequired = true)]
        [ApiMember(Name = "SourceProjectId", Description = "The ID of the source project", ParameterType = "query", IsRequired = true)]
        public int SourceProjectId { get; set; }
        /// <summary>
        /// An int array bound from the query. Being required is only declared by the attributes, so
        /// this type itself rejects neither an empty array nor duplicate ids.
        /// </summary>
        [DataMember(Name = "DestinationProjectsIds", IsRequired = true)]
        [ApiMember(Name = "DestinationProjectsIds", Description = "The IDs of the destination projects", ParameterType = "query", IsRequired = true)]
        public int[] DestinationProjectsIds { get; set; }
    }
}
