/*
 * Describes the PATCH call that sends UpdateFieldItem entries for a project's test configuration
 * grid fields. Its route Notes require the Update privilege, and IReturnVoid marks that no
 * response body comes back.
 */
using System.Collections.Generic;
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
	[Route("/ui/projects/{ProjectId}/testconfigurations/gridfields", "PATCH",
		Summary = "Updates the specified fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Test Configurations.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	public class TestConfigurationFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Read from the body, and since the property has no initializer it is null when Fields is
		/// absent.
		/// </summary>
		[DataMember(Name = "Fields")]
		[Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		/// <summary>
		/// Bound from the {ProjectId} path segment, not from the body.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
