/*
 * Carries the route values for deleting a single link from a project task with an HTTP DELETE. All
 * three identifiers come from the path: ProjectId and Id locate the task, and LinkId selects the
 * link. IReturnVoid means typed clients expect no response body. It is the one-link counterpart of
 * the batch removal request, which takes an array of link IDs in a POST instead.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/linkeditems/{LinkId}", "DELETE", Summary = "Deletes the link by Id", Notes = "The project with the specified ID must exist. The project task with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTasks to which the link will be added")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, ISequentialDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project task belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the project task whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "LinkId", IsRequired = true)]
        [ApiMember(Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true)]
        public int LinkId { get; set; }

        /// <summary>
        /// Optional query flag required by ISequentialDto; a bool left out of the query string
        /// stays false.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }
    }
}
