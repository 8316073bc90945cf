using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// List manager history is tagged with the ListGroup entity code, not GlobalList, which keeps
	/// it apart from per-list audits.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/listmanager/{Id}/audits", "GET")]
    [EntityCodeSpecificRequest(EntityCode.ListManager)]
	public class ListManagerAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     Id of the project the list manager belongs to
		/// </summary>
		/// <value>
		///     Project ID the list manager to get belongs to
		/// </value>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the list manager belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		///     The ID of the list manager to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the list manager to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
