/*
 * Describes the GET call that fetches one grid field of a project's defects by its name.
 * ServiceStack binds both route segments onto the properties, and IReturn<GridFieldResponse> ties
 * the request to that response type for typed clients.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.Defect
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/bugs/gridfields/{Name}", "GET",
		Summary = "Returns the field of the defect for grid by field's name",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
	{
		/// <summary>
		/// Filled from the {ProjectId} path segment, and the DataMember name matches that route
		/// token.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Bound from the segment after gridfields, so a request to the bare gridfields path
		/// matches DefectFieldGetRequest instead of this one.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true)]
		[ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
	}
}
