namespace ralbeRio.Service.Entity.UI.Filter.TestSchedule
{
    using System.Runtime.Serialization;

    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ralbeRio.Service.Entity.Common.Interfaces;

    using ZALNETIA.Common.Constants;

    using ServiceStack.ServiceHost;

    /// <summary>
    /// TestSchedules Filter combobox Get Request to Project
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/testschedules/filters/combobox", "GET", Summary = "Returns a list of filters of the test schedules", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedules)]
    public class TestScheduleFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// ServiceStack builds this request through its public parameterless constructor and then
        /// sets ProjectId from the route and Filter from the query. Keep this constructor even if
        /// others are added, since an overload alone would remove the implicit default one and
        /// break binding.
        /// </summary>
        public TestScheduleFiltersComboboxGetRequest()
        {
        }

        /// <summary>
        /// Gets or sets the project id for the comboboxes
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the contents of the GET Query string parameter Filter.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
