namespace ralbeRio.Service.Entity.UI.Filter.TestRun
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Patch object with new properties for existing Filter
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testruns/filters/{Id}", "PATCH", Summary = "Updates the filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunFilterPatchRequest : BaseFilterPatchRequest, IProjectSpecificDto
    {
        /// <summary>
        /// Gets or sets the project Id are being tying to patch Filter object
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
