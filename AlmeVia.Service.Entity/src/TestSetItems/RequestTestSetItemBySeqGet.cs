/*
 * Describes the GET call that fetches one test set item by its position Seq and returns it as
 * ResponseTestSetItemSingle. The caller needs the Read privilege.
 */
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSetItems
{
	/* Request DTO */
	[Api("TestSetItem Service")]
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items/{Seq}", "GET",
		Summary = "Returns a test set item by its ordinal number in a test set",
		Notes =
@"The authenticating user must have the <i>Read</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemBySeqGet : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestSetItemSingle>
	{
		/// <summary>
		/// Test set ID. Together with ProjectId and Seq it locates the single item.
		/// </summary>
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set that contains the item you need to get", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// An ordinal position within the set, not an item ID. This same path segment addresses the
		/// slot for DELETE, POST, PUT and PATCH.
		/// </summary>
		[ApiMember(Name = "Seq", Description = "The ordinal number of the item in the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }
	}
}
