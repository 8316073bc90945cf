/*
 * DELETE request for one requirement. Both ids come from the route path, and the request is typed
 * to return no response body.
 */
#region "Usings"

using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Xml.Serialization;

#endregion

namespace ralbeRio.Service.Entity.UI.Requirement
{
	#region "RequirementDeleteRequest"

	[DataContract]
	[ServiceStack.ServiceHost.Api(Description = "Requirement service")]
	[Route("/ui/projects/{ProjectId}/functionalspecs/{Id}", "DELETE", Summary = "Delete requirement", Notes = "*Requirement service notes*")]
	[EntityCodeSpecificRequest(EntityCode.Requirement)]
	public class RequirementDeleteRequest : IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturnVoid, IRelatedTo<ZALNETIA.Common.Domain.Requirement>, IRequestDelete<int>, IRequestById<int>, IRequestDto, ISequentialDto
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Optional query flag that deserializes to false when absent.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }
	}

	#endregion
}
