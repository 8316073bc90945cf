/*
 * Declares the GET request that lists a project's defect filters, returned as a
 * ResponseFilterCollection. The project id in the path is its only input, so it has no paging or
 * search options.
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
		"/ui/projects/{ProjectId}/bugs/filters", "GET",
		Summary = "Returns filter for defects",
		Notes =
		"The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects."
	)]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFilterGetRequest :
		IRequestDto, IProjectSpecificDto, IReturn<ResponseFilterCollection>
	{
		#region REQUEST PROPERTIES

		/// <summary>
		/// The route's only variable, marked required in both the data contract and the API
		/// metadata.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ProjectId", Description = "The ID of the project", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IProjectSpecificRequestDto

		public int ProjectId { get; set; }

		#endregion

		#endregion
	}
}
