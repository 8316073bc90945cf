/*
 * Describes the DELETE call that removes one item, found by its position Seq, from a test set. As
 * IReturnVoid marks, it returns no body, and it needs the Update privilege rather than Read.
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
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items/{Seq}", "DELETE",
		Summary = "Deletes a test set item from the specified position in a test set",
		Notes =
@"The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemBySeqDelete : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturnVoid
	{
		/// <summary>
		/// Identifies the test set, not the item; Seq picks the item inside it.
		/// </summary>
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set that contains the item you need to delete", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// An ordinal position, not an item ID. The GET, POST, PUT and PATCH requests use the same
		/// route shape.
		/// </summary>
		[ApiMember(Name = "Seq", Description = "The ordinal number of the test set item you need to delete", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }
	}
}
