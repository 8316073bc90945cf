/*
 * Fetches one project by key as ProjectFullDTO, the same type nested in create-metadata, so
 * components and versions can be read from it.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/project/{projectKey}", "GET")]
    public class GetProjectRequest : RequestBase, IReturn<ProjectFullDTO>
    {
        public string projectKey { get; set; }
    }
}
