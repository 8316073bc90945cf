/*
 * Reads one test filter by Id within a project. Both ids come from the URL path, and the reply is
 * a FilterResponse summary, as IReturn<FilterResponse> tells typed clients.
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
    [Route("/ui/projects/{ProjectId}/tests/filters/{Id}", "GET", Summary = "Returns a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
    {
        /// <summary>
        /// The route's Notes require the project to exist and the caller to hold the Read privilege
        /// for Tests; nothing in this type checks either.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
