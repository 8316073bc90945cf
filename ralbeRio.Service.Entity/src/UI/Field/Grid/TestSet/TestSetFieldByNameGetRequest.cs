/*
 * Describes a GET for one test set grid field by name within a project, answered with a
 * GridFieldResponse; ProjectId and Name are both read from path segments of the route.
 */
namespace ralbeRio.Service.Entity.UI.Field.Grid.TestSet
{
    using System.Runtime.Serialization;
    using Common.Attributes;
    using Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;
    using Service.Entity.UI.TestSet;

    #region API model

    [DataContract]
    [Api(Description = "Grid field service")]
    [Route("/ui/projects/{ProjectId}/testsets/gridfields/{Name}", "GET", Summary = "Returns the field of the test set for grid by field's name", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Sets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The last path segment, after testsets/gridfields; the route shape matches the other
        /// by-name requests apart from the entity segment.
        /// </summary>
        [DataMember(Name = "Name", IsRequired = true)]
        [ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
        public string Name { get; set; }
    }

    #endregion API model
}
