/*
 * Describes the GET that returns statistics for one project mapping, answered with
 * ProjectMappingStatResponse.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ViewIntegration.ProjectMapping
{
    [DataContract]
    [Api]
    [Route("/viewintegration/instances/{ProjectId}/statistics", "GET",
           Summary = "Returns a statistics info for project mapping",
           Notes = "The project with the specified ID must exist. The authenticating user must have " +
                   "the Read privilege for the project")]
    public class ProjectMappingStatGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ProjectMappingStatResponse>
    {
        /// <summary>
        /// Unlike ConnectId, this is not flagged IsRequired, yet it sits in the route path. A URL
        /// such as /viewintegration/instances/7/statistics?ConnectId=... still needs it to match.
        /// </summary>
        [DataMember(Name = "ProjectId")]
        [ApiMember(Name = "ProjectId", ParameterType = "path", Description = "The unique identifier of the internal project")]
        public int ProjectId { get; set; }

        [DataMember(Name = "ConnectId", IsRequired = true)]
        [ApiMember(Name = "ConnectId", ParameterType = "query", IsRequired = true, Description = "The unique identifier of the synchronization project mapping")]
        public Guid ConnectId { get; set; }
    }
}
