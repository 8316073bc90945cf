/*
 * Deletes one test filter. ServiceStack binds ProjectId and Id from the DELETE URL, and the
 * response has no body. The EntityCodeSpecificRequest attribute tags the request with the Test
 * entity code.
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
    [Route("/ui/projects/{ProjectId}/tests/filters/{Id}", "DELETE", Summary = "Deletes a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Tests.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// TestFilterGetByIdRequest is bound to the same path with GET, so only the HTTP verb
        /// decides between delete and read.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
