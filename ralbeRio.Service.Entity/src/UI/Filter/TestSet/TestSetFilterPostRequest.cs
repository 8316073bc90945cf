namespace ralbeRio.Service.Entity.UI.Filter.TestSet
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// New Filter object to be created
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testsets/filters", "POST", Summary = "Creates a new filter", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestSets.")]
    [EntityCodeSpecificRequest(EntityCode.TestSets)]
    public class TestSetFilterPostRequest : BaseFilterPostRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the project Id are being tying to create Filter
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
