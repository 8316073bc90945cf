/*
 * Describes the GET call that lists the items of one test set, and the paged collection it
 * returns. The route fills ProjectId and Id from the path. Offset, Limit and Filter come from the
 * query string and may be left out. IReturn links the request type to
 * ResponseTestSetItemCollection, whose two overridden properties only add API documentation to
 * members inherited from CollectionResponseBase.
 */
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSetItems
{
	/* Request DTO */
	[Api("TestSetItem Service")]
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}/items", "GET",
		Summary = "Returns the list of test set items (tests)",
		Notes =
@"The authenticating user must have the <i>Read</i> privilege for the <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	public class RequestTestSetItemAll : IRequestDto, IRequestAll, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestSetItemCollection>
	{
		/* Mandatory */
		[ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set that contains items you need to get", IsRequired = true,
			ParameterType = "path")]
		public int Id { get; set; }

		/// <summary>
		/// Together with Id this selects the test set. Both are path segments, so any URL that
		/// matches the route supplies them.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/* Optional */
		[ApiMember(Name = "Offset", Description = "The number of test set items to skip before counting the returned test set items", ParameterType = "query",
			DataType = "int", IsRequired = false)]
		public int? Offset { get; set; }

		/// <summary>
		/// Nullable like Offset, so a missing query value stays null and can be told apart from an
		/// explicit 0.
		/// </summary>
		[ApiMember(Name = "Limit", Description = "The maximum number of test set items to return", ParameterType = "query", DataType = "int", IsRequired = false)]
		public int? Limit { get; set; }

		/// <summary>
		/// Passed through as a raw string. This class does not check its syntax.
		/// </summary>
		[ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test set items", ParameterType = "query", DataType = "string", IsRequired = false)]
		public string Filter { get; set; }
	}

	/* Response DTO */
	public class ResponseTestSetItemCollection : CollectionResponseBase<ResponseTestSetItemSingle>
	{
		/// <summary>
		/// Overrides the base member only to attach documentation attributes.
		/// </summary>
		[ApiMember(Name = "Metadata", Description = "Metadata about the list of test set items", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
		public override CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The element type is fixed by the generic argument ResponseTestSetItemSingle given to
		/// CollectionResponseBase.
		/// </summary>
		[ApiMember(Name = "Results", Description = "A list of test set items (tests)", ParameterType = "body", DataType = "List", IsRequired = true)]
		public override ResponseTestSetItemSingle[] Results { get; set; }
	}
}
