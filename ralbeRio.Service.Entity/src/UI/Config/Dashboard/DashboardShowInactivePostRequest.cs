/*
 * Describes the PATCH call that turns the display of inactive items on or off for a project's
 * dashboards. The new choice travels in ShowInactive, and the call returns no body.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config.Dashboard
{
	[DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/dashboards/showinactive", "PATCH",
       Summary = @"Show incative items for dashboards")]
	public class DashboardShowInactivePostRequest : IReturnVoid, IRequestDto, IProjectSpecificDto
	{
        /// <summary>
        /// Plain bool, so a body that omits the field arrives here as false.
        /// </summary>
        [DataMember(Name = "ShowInactive")]
        public bool ShowInactive { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
