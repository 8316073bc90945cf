/*
 * Describes the GET call that returns a project's task filters as a ComboboxResponse. The project
 * comes from the path, and an optional query value may narrow the results.
 */
namespace ralbeRio.Service.Entity.UI.Filter.ProjectTask
{
    using System.Runtime.Serialization;
    using ServiceStack.ServiceHost;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ZALNETIA.Common.Constants;

    /// <summary>
    /// The literal combobox segment sits where the single-filter routes place {Id}.
    /// </summary>
    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/filters/combobox", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class ProjectTaskFiltersComboboxGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Optional query parameter; if the query string omits it, the property stays null.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
