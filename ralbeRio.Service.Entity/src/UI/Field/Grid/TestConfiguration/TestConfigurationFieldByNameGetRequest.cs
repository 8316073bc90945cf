/*
 * Describes the GET call that fetches one grid field of a project's test configurations by name,
 * with the reply typed as GridFieldResponse. The route Notes require the project to exist and the
 * caller to hold the Read privilege for Test Configurations.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestConfiguration
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/gridfields/{Name}", "GET",
		Summary = "Returns the field of the test configuration for grid by field's name",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Test Configurations.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	public class TestConfigurationFieldByNameGetRequest : IRequestDto, IProjectSpecificDto, IReturn<GridFieldResponse>
	{
		/// <summary>
		/// Bound from {ProjectId} in the route path.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Taken from the {Name} segment, which must follow gridfields for this route to match
		/// rather than the list route.
		/// </summary>
		[DataMember(Name = "Name", IsRequired = true)]
		[ApiMember(Name = "Name", Description = "The name of the field", ParameterType = "path", IsRequired = true)]
		public string Name { get; set; }
	}
}
