using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Defects
{
	using ServiceStack.ServiceHost;

	/// <summary>
	/// Returns the list of defects in a project.
	/// </summary>
	/// <remarks>
	/// The authenticating user must have the <i>Read</i> privilege for <i>Defects</i>.
	/// This method fully equivalent to GET method, but this one allows you to send large filter string.
	/// </remarks>
	[Api("Defect Service")]
	[Route("/api/v1/projects/{ProjectId}/defects/search", "POST", Summary = "Returns the list of defects in a project",
		 Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Defects</i>." + 
		 " This method fully equivalent to GET method, but this one allows you to send large filter string.")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class RequestDefectsAllPost : IRequestAll, IProjectSpecificDto, IReturn<ResponseDefectsCollection>
	{
		/// <summary>
		/// The ID of the project that contains defects
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains defects", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The number of defects to skip before counting the returned defects
		/// </summary>
		[ApiMember(Name = "Offset", Description = "The number of defects to skip before counting the returned defects", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		/// <summary>
		/// The maximum number of defects to return
		/// </summary>
		[ApiMember(Name = "Limit", Description = "The maximum number of defects to return", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }

		/// <summary>
		/// The filter expression to apply to the list of defects
		/// </summary>
		public string Filter { get; set; }
	}
}
