/*
 * POST request that sets the order of items on a named dashboard in a project. It returns no body.
 * ProjectId comes from the path and the other members come from the request body.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard
{
    [DataContract]
    [Api(Description = "Dashboard service")]
    [Route("/ui/projects/{ProjectId}/dashboards/setorder", "POST")]
    public class DashboardSetOrderPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        
        [DataMember(Name = "DashboardName")]
        public string DashboardName { get; set; }

        /// <summary>
        /// Page item ids. This is null if the body omits the member.
        /// </summary>
        [DataMember(Name = "PageItems")]
        public int[] PageItems { get; set; }
    }
}
