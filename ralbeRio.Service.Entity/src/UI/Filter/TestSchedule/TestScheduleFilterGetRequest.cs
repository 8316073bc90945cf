namespace ralbeRio.Service.Entity.UI.Filter.TestSchedule
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// Get request for Filter model 
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testschedules/filters", "GET", Summary = "Returns filter for test schedules", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedules)]
    public class TestScheduleFilterGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
    {
        /// <summary>
        /// Gets or sets the project id to get Filters by
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
