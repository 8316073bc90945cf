/*
 * Declares the DELETE request for one saved defect filter in a project, addressed by the
 * {ProjectId} and {Id} route segments. IReturnVoid tells typed clients the call has no response
 * body. The Notes text only documents the Update privilege; nothing in this class checks it.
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
		"/ui/projects/{ProjectId}/bugs/filters/{Id}", "DELETE",
		Summary = "Deletes a filter by Id",
		Notes =
		"The project with the specified ID must exist. The authenticating user must have the Update privilege for Defects."
	)]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFilterDeleteRequest :
		IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturnVoid
	{
		#region REQUEST PROPERTIES

		/// <summary>
		/// Bound from the {ProjectId} route segment. The #region line between the attributes and
		/// the property does not detach the attributes.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IProjectSpecificRequestDto

		public int ProjectId { get; set; }

		#endregion

		/// <summary>
		/// Filter key taken from the {Id} segment. Because it is a non-nullable int, a non-numeric
		/// segment cannot bind to it.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMemberAttribute(Name = "Id", Description = "The ID of the filter to delete", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IEntityIdSpecificDto

		public int Id { get; set; }

		#endregion

		#endregion
	}
}
