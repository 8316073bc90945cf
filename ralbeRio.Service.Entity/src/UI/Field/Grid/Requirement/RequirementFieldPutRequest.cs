/*
 * Describes the PUT call for requirement grid fields. Its route, body and attributes match the
 * PATCH request, so only the HTTP verb separates them, and the call returns no response body.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Field.Grid.Requirement
{
	[DataContract]
	[Api(Description = "Grid field service")]
	[Route("/ui/projects/{ProjectId}/functionalspecs/gridfields", "PUT")]
	[EntityCodeSpecificRequest(EntityCode.Requirement)]
	public class RequirementFieldPutRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Null when the request body omits it, since the property has no initializer.
		/// </summary>
		[DataMember(Name = "Fields")]
		[Description("A list of fields")]
		public List<UpdateFieldItem> Fields { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
