/*
 * Request DTO for a person's change history, replying with a ResponseAuditCollection. Its route
 * has no project segment, so it carries only Id.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// Implements ISecurityAdminDto in place of IProjectSpecificDto, which sets it apart from the
	/// project-scoped audit requests in this folder.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/persons/{Id}/audits", "GET", Summary = "History of changes")]
    [EntityCodeSpecificRequest(EntityCode.Person)]
    public class DeptPersonAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, ISecurityAdminDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     The ID of the Person to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the Person to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
