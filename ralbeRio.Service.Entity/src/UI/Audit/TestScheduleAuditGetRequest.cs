using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Audit
{
	/// <summary>
	/// Test schedule history, tagged with the TestSchedule entity code; both IDs are required path
	/// values.
	/// </summary>
	[DataContract]
	[Api(Description = "Audit service")]
	[Route("/ui/projects/{ProjectId}/testschedules/{Id}/audits", "GET", Summary = "History of changes",
		Notes = "The project with the specified ID must exist. The test schedule with the specified ID must exist. The authenticating user must have the Read privilege for TestSchedules.")]
	[EntityCodeSpecificRequest(EntityCode.TestSchedule)]
	public class TestScheduleAuditGetRequest : IRequestDto, IReturn<ResponseAuditCollection>, IProjectSpecificDto, IEntityIdSpecificDto<int>
	{
		/// <summary>
		///     Id of the project the test schedule belongs to
		/// </summary>
		/// <value>
		///     Project ID the test schedule to get belongs to
		/// </value>
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test schedule belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		///     The ID of the test schedule to get
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the test schedule to get", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
		public int Id { get; set; }
	}
}
