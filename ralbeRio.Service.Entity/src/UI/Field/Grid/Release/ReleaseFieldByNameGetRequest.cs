/*
 * Describes the GET call that fetches one grid field of a project's releases by name and returns
 * GridFieldResponse. It carries the same two path values as the defect by-name request, but its
 * route declares no Summary or Notes.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.Release
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/releases/gridfields/{Name}", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Release)]
	public class ReleaseFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Matched from {Name}, the segment after gridfields.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true)]
		[ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
	}
}
