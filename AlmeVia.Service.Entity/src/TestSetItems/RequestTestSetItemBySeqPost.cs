/*
 * Describes the POST call that inserts a new item into a test set at position Seq and returns the
 * created item. Unlike the PATCH request, its fields are plain auto-properties, so every field has
 * a value whether or not the caller sent it. TestId, which names the test being added, is read
 * from the body here.
 */
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestParams;

namespace AlmeVia.Service.Entity.TestSetItems
{
	/* Request DTO */
	[Api("TestSetItem Service")]
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items/{Seq}", "POST",
		Summary = "Inserts a test set item to the specified position in a test set",
		Notes =
@"The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemBySeqPost : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestSetItemSingle>, IRequestTestSetItemWrite
	{
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set you need to add an item to", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Target position for the insertion, taken from the path.
		/// </summary>
		[ApiMember(Name = "Seq", Description = "The position in the test you need to add the test set item to", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }

		[Description("The ID of the test to which the test set item corresponds")]
		public int TestId { get; set; }

		/// <summary>
		/// The only nullable writable field, so an omitted value stays null. The bool and int
		/// fields instead fall back to false and 0.
		/// </summary>
		[Description("Specifies whether the test set item is enabled (active)")]
		public bool? IsActive { get; set; }

		[Description("Specifies whether the test set run will stop when the item fails")]
		public bool IsStoppedOnFail { get; set; }

		[Description("The ID of the user to whom the item is assigned")]
		public int AssigneeUserId { get; set; }

		[Description("The ID of the host to which the item is assigned")]
		public int DefaultHostId { get; set; }

		/// <summary>
		/// Null when the body carries no parameter array.
		/// </summary>
		[Description("Represents a dictionary of parameter's values accessed by names")]
		public TestParamsDto[] TestSetItemParams { get; set; }
	}
}
