/*
 * Declares the PATCH request that updates one defect filter. It adds only ProjectId to the members
 * inherited from BaseFilterPatchRequest. Binding for the {Id} route segment and the reply type
 * therefore come from that base type, not from this class.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

// ReSharper disable once CheckNamespace
#endregion

namespace ralbeRio.Service.Entity.UI.Filter.Defect
{
	// REQUEST

	[DataContract]
	[ApiAttribute(Description = "Filter service")]
	[RouteAttribute(
		"/ui/projects/{ProjectId}/bugs/filters/{Id}", "PATCH",
		Summary = "Updates the filter by Id",
		Notes =
		"The project with the specified ID must exist. The authenticating user must have the Update privilege for Defects."
	)]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFilterPatchRequest :
		BaseFilterPatchRequest, IProjectSpecificDto
	{
		/// <summary>
		/// Path-bound project id. With it, this class adds IProjectSpecificDto to the interfaces of
		/// its base type.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IProjectSpecificRequestDto

		public int ProjectId { get; set; }

		#endregion
	}
}
