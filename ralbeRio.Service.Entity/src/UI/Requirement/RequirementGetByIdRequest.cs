/*
 * GET request for one requirement. Both ids come from the route path, and the request is typed to
 * return a RequirementResponseSingle.
 */
#region "Usings"
using System.Runtime.Serialization;

using System.Xml.Serialization;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;
#endregion

namespace ralbeRio.Service.Entity.UI.Requirement
{
	#region "RequirementGetByIdRequest"

	[DataContract]
	[ServiceStack.ServiceHost.Api(Description="Requirement service")]
	[Route("/ui/projects/{ProjectId}/functionalspecs/{Id}","GET", Summary = "Get requirement", Notes = "*Requirement service notes*")]
	[EntityCodeSpecificRequest(EntityCode.Requirement)]
	public class RequirementGetByIdRequest : IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<RequirementResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.Requirement>, IRequestById<int>, IRequestDto
	{
		/// <summary>
		/// Bound from the {Id} segment by matching name. Being a non-nullable int, it holds 0 if
		/// never set.
		/// </summary>
		[DataMember(Name="Id",IsRequired = true)] 
		[ApiMember(Name="Id", ParameterType="path", IsRequired = true)]
		public int Id{ get; set; } 

		[DataMember(Name="ProjectId",IsRequired = true)] 
		[ApiMember(Name="ProjectId", ParameterType="path", IsRequired = true)]
		public int ProjectId{ get; set; } 
	}

	#endregion
}
