/*
 * Describes the PUT call that replaces the fields of the test set item at position Seq and returns
 * the updated item. All writable fields are auto-properties. An omitted field therefore reaches
 * the handler as its default (false, 0 or null) instead of being skipped, as it would be in the
 * PATCH request.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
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
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items/{Seq}", "PUT",
		Summary = "Updates a test set item at the specified position in a test set",
		Notes =
@"The authenticating user must have the <i>Update</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemBySeqPut : IRequestDto, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestSetItemSingle>, IRequestTestSetItemWrite
	{
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test that contains the item you need to update", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Seq", Description = "The ordinal number of the test set item you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Seq { get; set; }

		/// <summary>
		/// IgnoreDataMember keeps TestId out of serialization, so a test ID sent in the body is not
		/// bound. It stays 0 unless server code assigns it.
		/// </summary>
		[IgnoreDataMember]
		[Description("The ID of the test to which the test set item corresponds")]
		public int TestId { get; set; }

		/// <summary>
		/// Nullable, so unlike IsStoppedOnFail an omitted value stays null.
		/// </summary>
		[Description("Specifies whether the test set item is enabled (active)")]
		public bool? IsActive { get; set; }

		[Description("Specifies whether the test set run will stop when the item fails")]
		public bool IsStoppedOnFail { get; set; }

		[Description("The ID of the user to whom the item is assigned")]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// Non-nullable, so leaving it out yields 0.
		/// </summary>
		[Description("The ID of the host to which the item is assigned")]
		public int DefaultHostId { get; set; }

		[Description("Represents a dictionary of parameter's values accessed by names")]
		public TestParamsDto[] TestSetItemParams { get; set; }
	}
}
