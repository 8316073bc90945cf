/*
 * Defines the GET request for release link types of tests. The {ProjectId} route segment fills
 * ProjectId, the attribute ties the request to the test entity code, and IReturn tells typed
 * ServiceStack clients to expect a ComboboxResponse.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release.ReleaseLinkTypes.Test
{
	[DataContract, Api("Release service")]
	[Route("/ui/projects/{ProjectId}/tests/releaselinktypes", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Test)]
	public class TestReleaseLinkTypesGetRequest : IProjectSpecificDto, IReturn<ComboboxResponse>, IRequestDto
	{
		[DataMember(Name = "ProjectId", IsRequired = true), ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
