/*
 * Request for a PATCH to a project's edit-paging-confirmation setting. It carries a project ID
 * from the route and a single boolean, and the call returns no typed response.
 */
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Config
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/editpagingconfirmation", "PATCH")]
    public class EditPagingConfirmationPatchRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
	{
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Defaults to false when the body omits it.
		/// </summary>
		[DataMember(Name = "Value")]
		public bool Value { get; set; }
	}
}
