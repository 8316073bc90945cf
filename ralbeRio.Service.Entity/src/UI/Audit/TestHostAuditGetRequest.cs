/*
 * Request DTO for a test host's change history. The testhosts route binds {ProjectId} and {Id}
 * into the properties below, and the declared reply is a ResponseAuditCollection.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/testhosts/{Id}/audits", "GET")]
	[EntityCodeSpecificRequest(EntityCode.TestHost)]
	public class TestHostAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		/// Bound from {ProjectId}; gives the request its project scope.
		/// </summary>
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The test host whose history is returned, bound from {Id}.
		/// </summary>
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
