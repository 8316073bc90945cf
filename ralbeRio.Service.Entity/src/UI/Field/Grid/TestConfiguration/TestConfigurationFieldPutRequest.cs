/*
 * Describes the PUT call for test configuration grid fields. Its path, body and Notes equal those
 * of the PATCH request while the Summary differs, and the HTTP verb is what sends a call to one or
 * the other; no response body is returned.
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
	[Route("/ui/projects/{ProjectId}/testconfigurations/gridfields", "PUT",
		Summary = "Updates the fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Test Configurations.")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	public class TestConfigurationFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Null when the body does not include Fields.
		/// </summary>
		[DataMember(Name = "Fields")]
		[Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
