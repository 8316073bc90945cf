/*
 * Describes the PUT call for test host grid fields, sharing its path and body with the PATCH
 * request and differing in verb and Summary. Unlike the PATCH Notes, its Notes also require the
 * project to exist, and no response body is returned.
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
	[Route("/ui/projects/{ProjectId}/testhosts/gridfields", "PUT",
		Summary = "Updates the fields",
		Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for Test Hosts.")]
	[EntityCodeSpecificRequest(EntityCode.TestHost)]
	public class TestHostFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Bound from the {ProjectId} path segment.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Null when the body leaves Fields out.
		/// </summary>
		[DataMember(Name = "Fields")]
		[Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }
	}
}
