using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// Work hour history. Both IDs are required path values, and the project scope comes from
	/// IProjectSpecificDto through ProjectId.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/workhours/{Id}/audits", "GET", Summary = "History of changes",
		Notes = "The project with the specified ID must exist. The work hour with the specified ID must exist.")]
	[EntityCodeSpecificRequest(EntityCode.WorkHour)]
	public class WorkHourAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     Id of the project the work hour belongs to
		/// </summary>
		/// <value>
		///     Project ID the work hour to get belongs to
		/// </value>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the defect belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		///     The ID of the work hour to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the work hour to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
