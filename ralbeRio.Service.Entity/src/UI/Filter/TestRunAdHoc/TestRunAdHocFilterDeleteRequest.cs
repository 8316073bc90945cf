namespace ralbeRio.Service.Entity.UI.Filter.TestRunAdHoc
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Delete Request for Filter object
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testrunsadhoc/filters/{Id}", "DELETE", Summary = "Deletes a filter by Id", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for TestRuns.")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRunAdHocFilterDeleteRequest : IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IEntityIdSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Gets or sets the project Id tieing to delete Filter object
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the Id of the Filter to Delete
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
