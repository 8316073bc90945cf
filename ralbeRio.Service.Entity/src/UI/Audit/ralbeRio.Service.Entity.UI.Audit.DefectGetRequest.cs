using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// Defect history; the route lives under /bugs/, matching the defect choice-list routes, not a
	/// defects path.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/bugs/{Id}/audits", "GET", Summary = "History of changes",
		Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. The authenticating user must have the Read privilege for Defects.")]
    [EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     Id of the project the defect belongs to
		/// </summary>
		/// <value>
		///     Project ID the defect to get belongs to
		/// </value>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		///     The ID of the defect to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the defect to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
