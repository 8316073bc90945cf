/*
 * Request DTO for a project's own change history, replying with a ResponseAuditCollection.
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
	/// Here {Id} is the project itself, so there is no separate ProjectId and IProjectSpecificDto
	/// is not implemented; only IEntityIdSpecificDto&lt;int&gt; marks the id.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{Id}/audits", "GET", Summary = "History of changes")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
	public class ProjectAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     The ID of the Project to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the Project to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
