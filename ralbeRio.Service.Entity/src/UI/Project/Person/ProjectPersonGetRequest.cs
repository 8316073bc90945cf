/*
 * Request DTO for GET /ui/projects/{ProjectId}/persons. ServiceStack fills ProjectId from the path
 * segment and ExcludeCurrent from the query string, and typed clients expect a
 * PersonResponseCollection back.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.Person;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Person
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/persons","GET",Summary="Get all persons from project")]
    public class ProjectPersonGetRequest : IProjectSpecificDto, IRequestDto, IRelatedTo<ZALNETIA.Common.Domain.Security.Person>, IReturn<PersonResponseCollection>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ExcludeCurrent is a plain bool, so leaving it out of the query gives false.
        /// </summary>
        [DataMember(Name = "ExcludeCurrent", IsRequired = false)]
        [ApiMember(Name = "ExcludeCurrent", ParameterType = "query", IsRequired = false)]
        public bool ExcludeCurrent { get; set; }
    }
}
