/*
 * Declares the GET request that returns a project's defect filters as combo box entries in a
 * ComboboxResponse. ProjectId comes from the path and an optional Filter string comes from the
 * query.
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
		"/ui/projects/{ProjectId}/bugs/filters/combobox", "GET",
		Summary = "Returns a list of filters of the defect",
		Notes =
		"The project with the specified ID must exist. The authenticating user must have the Read privilege for Defects."
	)]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectFiltersComboboxGetRequest :
		IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
	{
		#region REQUEST PROPERTIES

		/// <summary>
		/// Required path value, bound the same way as in the other defect filter requests.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMemberAttribute(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path",
			IsRequired = true)]
			#region Implementation of IProjectSpecificRequestDto

		public int ProjectId { get; set; }

		#endregion

		/// <summary>
		/// Optional free-text query value, null when omitted. The class gives it no format or
		/// meaning.
		/// </summary>
		[DataMember(Name = "Filter")]
		[ApiMemberAttribute(Name = "Filter", Description = "Filters description", ParameterType = "query")]
		public string Filter { get; set; }

		#endregion
	}
}
