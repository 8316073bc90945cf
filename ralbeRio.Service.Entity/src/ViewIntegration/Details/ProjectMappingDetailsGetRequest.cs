/*
 * Describes the GET that lists the items being synchronized for one mapping of a project, answered
 * with ProjectMappingDetailsCollectionResponse.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ViewIntegration.Details
{
    [DataContract]
    [Api]
    [Route("/viewintegration/projectmapping/{ProjectId}/details", "GET",
           Summary = "Returns a list of synchronizing items for the specified "+
           "synchronization connect",
           Notes = "The project with the specified ID must exist.")]
    public class ProjectMappingDetailsGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ProjectMappingDetailsCollectionResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The Id of project")]
        public int ProjectId { get; set; }

        /// <summary>
        /// The project comes from the path and the mapping from the query string as a Guid, as in
        /// /viewintegration/projectmapping/7/details?ConnectId= followed by a Guid. Both are
        /// required.
        /// </summary>
        [DataMember(Name = "ConnectId", IsRequired = true)]
        [ApiMemberAttribute(Name = "ConnectId", ParameterType = "query", IsRequired = true, Description = "The unique identifier of the synchronization project mapping")]
        public Guid ConnectId { get; set; }
    }
}
