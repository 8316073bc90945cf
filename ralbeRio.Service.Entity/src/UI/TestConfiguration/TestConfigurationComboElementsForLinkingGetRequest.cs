/*
 * Describes the GET request whose path carries the project and whose query string narrows the
 * test-configuration elements returned. Through IReturn it is paired with
 * ElementsForLinkingResponseCollection, so a typed ServiceStack client knows the reply type. For
 * example, GET /ui/projects/7/testconfigurations/comboelementsforlinking?FolderId=3 yields
 * ProjectId 7, FolderId 3, DontShowClosed false and Search null.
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
	/// Dto used to GET a collection of element summary objects for a test configuration
	///  /ui/projects/1/testconfigurations/comboelementsforlinking
	/// </summary>
	[DataContract]
	[Api(Description = "Test configuration service")]
	[Route("/ui/projects/{ProjectId}/testconfigurations/comboelementsforlinking", "GET")]
	[EntityCodeSpecificRequest(EntityCode.TestConfiguration)]

	public class TestConfigurationComboElementsForLinkingGetRequest : IRequestComboForLinking, IReturn<ElementsForLinkingResponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.TestConfiguration>, IProjectSpecificDto
	{
		#region Properties
		/// <summary>
		/// Bound from the {ProjectId} segment of the route, so a request cannot match this route
		/// without it.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "Id of the project the test configuration belongs to", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		
		/// <summary>
		/// Nullable, so an omitted query value stays null rather than becoming folder 0.
		/// </summary>
		[DataMember(Name = "FolderId")]
		[ApiMember(Name="FolderId", Description = "The ID of the folder containing the test configuration", ParameterType = "query")]
		public int? FolderId { get; set; }
		
		/// <summary>
		/// Plain bool, so leaving it out of the query string gives false.
		/// </summary>
		[DataMember(Name = "DontShowClosed")]
		[ApiMember(Name="DontShowClosed", Description = "", ParameterType = "query")]
		public bool DontShowClosed { get; set; }
		
		/// <summary>
		/// Null when omitted, and the type itself does no trimming or checking of the text.
		/// </summary>
		[DataMember(Name = "Search")]
		[ApiMember(Name="Search", Description = "", ParameterType = "query")]
		public string Search { get; set; }
		#endregion

	}
}
