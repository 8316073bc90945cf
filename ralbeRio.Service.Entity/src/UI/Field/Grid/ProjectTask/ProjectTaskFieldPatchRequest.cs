/*
 * Carries a PATCH of project task grid fields for one project. ProjectId is bound from the route
 * path and the Fields list from the request, and IReturnVoid declares that no typed response comes
 * back.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.ProjectTask
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/gridfields", "PATCH", Summary = "Updates the specified fields", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for ProjectTasks.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Not marked required and not initialized, so omitting it in the body leaves the list
        /// null.
        /// </summary>
        [DataMember(Name = "Fields")]
        [Description("A list of fields")]
        public List<UpdateFieldItem> Fields { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }

    #endregion API model
}
