/*
 * Describes a GET on the titlesetup path of a list manager within a project. The two path segments
 * are bound to ProjectId and ListManagerId, and a typed client sending it expects a
 * ListTitleSetupResponse. It has no body members, so the route values are all it carries, and the
 * Notes text only documents the Read privilege rather than checking it.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

using Domain = ZALNETIA.Common.Domain;
using UiAttributes = ralbeRio.Service.Entity.Common.Attributes;
using UiInterface = ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.List.TitleSetup
{
    [DataContract]
    [Api(Description = "List service")]
	[Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/titlesetup", "GET", Summary = "Get List Title Setup", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
	[UiAttributes.EntityCodeSpecificRequestAttribute(EntityCode.List)]
	
    public class ListTitleSetupGetRequest : UiInterface.IRequestDto, UiInterface.IProjectSpecificDto, UiInterface.IListManagerIdDto, IReturn<ListTitleSetupResponse>, UiInterface.IRelatedTo<Domain.List>
	{
		/// <summary>
		/// Filled from the path like ListManagerId below. As ints, both read 0 if never set.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		[DataMember(Name = "ListManagerId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
		public int ListManagerId { get; set; }
	}
}
