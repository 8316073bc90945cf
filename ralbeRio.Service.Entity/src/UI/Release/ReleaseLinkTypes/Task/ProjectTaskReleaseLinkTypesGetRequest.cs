/*
 * Defines the GET request that lists release link types for project tasks. ServiceStack binds the
 * {ProjectId} path segment to ProjectId, the entity-code attribute marks the request as
 * project-task specific, and typed clients expect a ComboboxResponse.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Task
{
	[DataContract, Api("Release service")]
	[Route("/ui/projects/{ProjectId}/projecttasks/releaselinktypes", "GET")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class ProjectTaskReleaseLinkTypesGetRequest : IProjectSpecificDto, IReturn<ComboboxResponse>, IRequestDto
	{
		[DataMember(Name = "ProjectId", IsRequired = true), ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
