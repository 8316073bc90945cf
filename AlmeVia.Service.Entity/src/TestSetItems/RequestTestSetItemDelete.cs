/*
 * Describes the DELETE call that removes every item from a test set at once. It has no Seq in the
 * route and no response body, and like the single-item delete it needs the Update privilege.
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
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items", "DELETE",
		Summary = "Deletes all test set items (tests) from a test set",
		Notes =
@"The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemDelete : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Only the set's items are addressed by this route; the test set itself is the one named
		/// by this ID.
		/// </summary>
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set that contains the items you need to delete", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }
	}
}
