namespace ralbeRio.Service.Entity.UI.Filter.TestSet
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Request to Get Filter by Filter Id and Project Id
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testsets/filters/{Id}", "GET", Summary = "Returns a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSets)]
    public class TestSetFilterGetByIdRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturn<FilterResponse>
    {
        /// <summary>
        /// Gets or sets the project id to get Filters by
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the Id of the Filter to Get
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
