/*
 * Request DTO for listing a project's users with a GET. Its only input is the project ID from the
 * path, and its typed reply is a ResponseUserCollection.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.Users
{
    [ApiAttribute]
    [DataContract]
    [Route("/projects/{ProjectId}/users", "GET", Summary = "Get all users from specified project", Notes = "The project with the specified ID must exist.")]
    public class UserGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseUserCollection>
    {
        /// <summary>
        /// Implements IProjectSpecificDto, so this is the only value that scopes the user list.
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of project")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
