/*
 * Lists the filters of a project's tests. Only ProjectId is taken from the path, with no paging or
 * query parameters, and the reply is a ResponseFilterCollection.
 */
namespace ralbeRio.Service.Entity.UI.Filter.Test
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.Runtime.Serialization;

    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/tests/filters", "GET", Summary = "Returns filter for tests", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFilterGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
    {
        /// <summary>
        /// Bound from the {ProjectId} segment of the route.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
