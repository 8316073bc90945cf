/*
 * ServiceStack binds this request DTO for GET /ui/reports/{EntityCode}/projects/combobox. The
 * route has no project segment, so unlike its neighbours it does not implement IProjectSpecificDto
 * and carries only the entity code and one option.
 */
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Reports.FieldValues
{
    [DataContract]
    [Api(Description = @"Report service")]
    [Route("/ui/reports/{EntityCode}/projects/combobox", "GET", Summary = @"Get list of projects for a report")]
    public class ReportProjectsRequest : IRequestDto, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "EntityCode", IsRequired = true)]
        [ApiMember(Name = "EntityCode", ParameterType = "path", IsRequired = true)]
        public string EntityCode { get; set; }

        /// <summary>
        /// The flag is nullable, so an omitted query value stays null instead of becoming false. A
        /// handler can therefore tell an absent flag from one that is explicitly false.
        /// </summary>
        [DataMember(Name = "SkipAllProjects", IsRequired = false)]
        [ApiMember(Name = "SkipAllProjects", ParameterType = "query", IsRequired = false)]
        public bool? SkipAllProjects { get; set; }
    }
}
