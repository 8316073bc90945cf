/*
 * Describes the GET call that returns project-level filters shaped as a ComboboxResponse,
 * optionally narrowed by a query-string value.
 */
namespace ralbeRio.Service.Entity.UI.Filter.Project
{
    using System.Runtime.Serialization;
    using ServiceStack.ServiceHost;
    using ralbeRio.Service.Entity.Common;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ralbeRio.Service.Entity.Common.Attributes;
    using ZALNETIA.Common.Constants;

    [DataContract]
    [Api(Description = "Filter service")]
    [Route("/ui/projects/filters/combobox", "GET", Summary = "Returns a list of filters for the projects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectFiltersComboboxGetRequest : IRequestDto, IReturn<ComboboxResponse>
    {
        /// <summary>
        /// Optional query parameter with no IsRequired flag; when the query string omits it, the
        /// property stays null.
        /// </summary>
        [DataMember(Name = "Filter")]
        [ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
        public string Filter { get; set; }
    }
}
