/*
 * Declares the GET request that fetches one defect filter by id inside a project, answered with a
 * FilterResponse. Both values come from the route path, so the URL alone specifies the request and
 * there is no query or body content.
 */
#region

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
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
		"/ui/projects/{ProjectId}/bugs/filters/{Id}", "GET",
		Summary = "Returns a filter by Id",
		Notes =
		"The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects."
	)]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFilterGetByIdRequest :
		IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<FilterResponse>
	{
		#region REQUEST PROPERTIES

		/// <summary>
		/// Same path binding and wire name as the ProjectId of the other defect filter requests in
		/// this namespace.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IProjectSpecificRequestDto

		public int ProjectId { get; set; }

		#endregion

		/// <summary>
		/// Shares the /bugs/filters/{Id} route with the DELETE and PATCH requests; only the HTTP
		/// verb selects this type.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMemberAttribute(Name = "Id", Description = "The ID of the filter to get", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IEntityIdSpecificDto

		public int Id { get; set; }

		#endregion

		#endregion
	}
}
