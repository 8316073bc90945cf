/*
 * Lists projects as ProjectBaseDTO items, without the issue types, components and versions that
 * ProjectFullDTO adds.
 */
namespace evsaRio.Jira.DTO.JiraRest.Requests
{
    using System;
    using System.Collections.Generic;
    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
    using evsaRio.JIRA.DTO.Responses;
    using ServiceStack.ServiceHost;

    [Route("/rest/api/{Version}/project", "GET")]
    public class GetProjectsRequest : RequestBase, IReturn<IEnumerable<ProjectBaseDTO>>
    {
    }
}
