using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// Per-list history needs three path keys: project, list manager and list. Every one must match
	/// a route token by name.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/{Id}/audits", "GET", Summary = "History of changes",
		Notes = "The project with the specified ID must exist. The list with the specified ID must exist. The authenticating user must have the Read privilege for Lists.")]
	[EntityCodeSpecificRequest(EntityCode.List)]
	public class ListAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IListManagerIdDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     Id of the project the list belongs to
		/// </summary>
		/// <value>
		///     Project ID the list to get belongs to
		/// </value>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the list belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		///     List Manager Id the current list belongs to
		/// </summary>
		[ApiMember(Name = "ListManagerId", Description = "List Manager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ListManagerId", IsRequired = true)]
		public int ListManagerId { get; set; }

		/// <summary>
		///     The ID of the list to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the list to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
