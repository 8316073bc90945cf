/*
 * Describes the POST request that adds an array of link bodies to one project task in a single
 * call, binding the project and task IDs from the path, a sequential flag from the query and the
 * link items from the body. The EntityCode.ProjectTask attribute ties it to project tasks, and the
 * caller gets a LinkedItemResponse back.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{
    /// <summary>
    /// Adds several links to a project task in one call. The route notes require the Update
    /// privilege on ProjectTasks.
    /// </summary>
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/{Id}/linkeditems/batch", "POST", Summary = "Creates a new link", Notes = "The project with the specified ID must exist. The project task with the specified ID must exist. The authenticating user must have the Update privilege for the ProjectTasks to which the link will be added")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskLinkedItemPostArrayRequest : IRequestDto, ISequentialDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>
    {
        /// <summary>
        /// ProjectId binds from the {ProjectId} path segment and names the project that must hold
        /// the task.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project task belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Id binds from the {Id} segment and names the project task that receives every item in
        /// Items.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the project task whose links you want to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// IsSequentialRequest is a plain bool read from the query, so it stays false when the
        /// query leaves it out.
        /// </summary>
        [DataMember(Name = "IsSequentialRequest")]
        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Items is not marked required and is read from the request body.
        /// </summary>
        [DataMember(Name = "Items")]
        public LinkedItemPostBody[] Items { get; set; }
    }
}
