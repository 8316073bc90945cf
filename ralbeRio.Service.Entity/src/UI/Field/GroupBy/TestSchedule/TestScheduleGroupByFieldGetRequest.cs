namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestSchedule
{
    using System.Runtime.Serialization;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ZALNETIA.Common.Constants;
    using ServiceStack.ServiceHost;

    /// <summary>
    /// The testSchedule group by fields request
    /// </summary>
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/groupfields", "GET", Summary = "Returns a list of fields of the test schedule for group by operation", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestSchedule)]
    public class TestScheduleGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Gets or sets the Id of the project to get a list of groug by fields
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
