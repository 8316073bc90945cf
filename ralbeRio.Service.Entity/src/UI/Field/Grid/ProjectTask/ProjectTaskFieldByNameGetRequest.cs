/*
 * Describes a GET for one project task grid field by name within a project, answered with a
 * GridFieldResponse. ProjectId and Name are both bound from path segments, and the class
 * implements IProjectSpecificDto so code working through that interface can read ProjectId.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.ProjectTask
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/gridfields/{Name}", "GET", Summary = "Returns the field of the projecttask for grid by field's name", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for ProjectTask.")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the final {Name} segment, which follows the fixed projecttasks/gridfields
        /// part of the path.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }
    }

    #endregion API model
}
