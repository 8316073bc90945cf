/*
 * Describes the DELETE request for one test configuration. It takes the project and the
 * configuration's Id from the path and an optional flag from the query string. For example, DELETE
 * /ui/projects/4/testconfigurations/12?IsSequentialRequest=true gives ProjectId 4, Id 12 and the
 * flag true.
 */
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.TestConfiguration
{
	/// <summary>
	/// Dto used to DELETE a test configuration
	/// /ui/projects/1/testconfigurations/1	DELETE
	/// </summary>
	[DataContract]
	[Api]
	[Route("/ui/projects/{ProjectId}/testconfigurations/{Id}", "DELETE")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

	public class TestConfigurationDeleteRequest : IRequestDelete<int>, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>, ISequentialDto, IEntityIdSpecificDto<int>
	{
		#region Properties
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Filled from the {Id} segment, and non-nullable like ProjectId; its int type matches the
		/// int that IRequestDelete and IEntityIdSpecificDto are declared with.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		
		/// <summary>
		/// Omitting the query value leaves this false.
		/// </summary>
		[DataMember(Name="IsSequentialRequest")]
		[ApiMember(Name="IsSequentialRequest",  ParameterType = "query")]
		public bool IsSequentialRequest		{ get; set; }
		#endregion

	}
}
