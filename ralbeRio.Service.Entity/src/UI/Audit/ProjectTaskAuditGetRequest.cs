using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// ProjectTask history, tagged with the ProjectTask entity code; both IDs are required path
	/// values.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/projecttasks/{Id}/audits", "GET", Summary = "History of changes",
		Notes = "The project with the specified ID must exist. The ProjectTask with the specified ID must exist. The authenticating user must have the Read privilege for ProjectTasks.")]
	[EntityCodeSpecificRequest(EntityCode.ProjectTask)]
	public class ProjectTaskAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     Id of the project the ProjectTask belongs to
		/// </summary>
		/// <value>
		///     Project ID the ProjectTask to get belongs to
		/// </value>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the ProjectTask belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		///     The ID of the ProjectTask to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the ProjectTask to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
