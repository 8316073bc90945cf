/*
 * Describes a GET for one work hour grid field by name within a project, answered with a
 * GridFieldResponse. ProjectId and Name both come from path segments, and the route gives Verbs by
 * name with no Summary or Notes.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.WorkHour
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.WorkHour;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/workhours/gridfields/{Name}", Verbs = "GET")]
    [EntityCodeSpecificRequest(EntityCode.WorkHour)]
    public class WorkHourFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the final {Name} segment after workhours/gridfields.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }
    }

    #endregion API model
}
