/*
 * Describes the PATCH call that sends UpdateFieldItem entries for a project's test host grid
 * fields. The route Notes ask for the Update privilege on Test Hosts, and IReturnVoid marks an
 * empty response.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.TestHost
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/testhosts/gridfields", "PATCH",
		Summary = "Updates the specified fields",
		Notes = "The authenticating user must have the Update privilege for Test Hosts.")]
	[EntityCodeSpecificRequest(EntityCode.TestHost)]
	public class TestHostFieldPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Comes from the body, and with no initializer it is null when the body omits Fields.
		/// </summary>
		[DataMember(Name = "Fields")]
		[Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}
}
