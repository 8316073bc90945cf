/*
 * Defines the request for a GET of one defect's sync items within a project. ServiceStack fills
 * ProjectId and Id from the route path, and the IReturn marker makes SyncItemsReponseCollection
 * the typed response.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Defect
{
	//GET
	[DataContract]
	[Api(Description = "Defect service")]
	[Route("/ui/projects/{ProjectId}/bugs/{Id}/syncitems", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectSyncItemsGetRequest : IRequestSyncItems, IRequestDto, IProjectSpecificDto, IEntityIdSpecificDto<int>, IReturn<SyncItemsReponseCollection>, IRelatedTo<ZALNETIA.Common.Domain.Defect>
	{
		/// <summary>
		/// Filled from the {ProjectId} route segment. It is marked required in both the data
		/// contract and the API metadata.
		/// </summary>
		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Filled from the {Id} route segment and identifies the defect.
		/// </summary>
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
	}
}
