/*
 * Declares the request contracts for links attached to a contact, all under
 * /ui/projects/{ProjectId}/contacts/{Id}/linkeditems and tagged with the Contact entity code.
 * Except for the listing request, whose members come from its base class, each one binds the
 * project and contact ids from the path and implements IProjectSpecificDto and
 * IEntityIdSpecificDto<int>. Links can be read as a paged, filtered list or as a listing. They can
 * be created singly or as a batch of LinkedItemPostBody entries, and deleted singly by LinkId or
 * in bulk through an array of link ids.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Contact
{
	#region request

	/// <summary>
	/// Bulk delete uses POST on a literal removebatch segment, with the ids to remove carried in
	/// LinkIds rather than in the path. It returns no body.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/contacts/{Id}/linkeditems/removebatch", "POST")]
	[EntityCodeSpecificRequest(EntityCode.Contact)]
	public class ContactLinkedItemDeleteArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturnVoid
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region contact

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the contact whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }

		#endregion

		/// <summary>
		/// Has no ApiMember, so it is not described as a path or query parameter. It is marked
		/// required alongside the two path ids.
		/// </summary>
		[DataMember(Name = "LinkIds", IsRequired = true)]
		public int[] LinkIds { get; set; }
		
	}
	
	/// <summary>
	/// Single delete addresses the link by its own id rather than by the linked entity. The DELETE
	/// verb keeps this {LinkId} route apart from the GET and POST routes that share the linkeditems
	/// prefix.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/contacts/{Id}/linkeditems/{LinkId}", "DELETE"
		, Summary = "Deletes the link by Id"
		, Notes = "The project with the specified ID must exist. The contact with the specified ID must exist. " +
		          "The authenticating user must have the Update privilege for the contacts to which the link will be added")]
	[EntityCodeSpecificRequest(EntityCode.Contact)]
	public class ContactLinkedItemDeleteRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturnVoid
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region contact

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the contact whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		#endregion

		[DataMember(Name = "LinkId", IsRequired = true)]
		[ApiMember(Name = "LinkId", Description = "The ID of the link to delete", ParameterType = "path", IsRequired = true)]
		public int LinkId { get; set; }
	}

	/// <summary>
	/// Paged read that returns ResponseLinkedItemCollection. Offset, Limit and Filter are optional
	/// query parameters.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/contacts/{Id}/linkeditems", "GET"
		, Summary = "Returns the list of links of the contact"
		, Notes = "The project with the specified ID must exist. The contact with the specified ID must exist.")]
	[EntityCodeSpecificRequest(EntityCode.Contact)]
	public class ContactLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<ResponseLinkedItemCollection>
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region contact

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the contact whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		
		#endregion
		#region pagination

		/// <summary>
		/// Nullable, so a request without this query parameter leaves null here rather than 0, and
		/// an omitted offset can be told apart from an explicit zero.
		/// </summary>
		[DataMember(Name = "Offset")]
		[ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", ParameterType = "query")]
		public int? Offset { get; set; }
		
		/// <summary>
		/// Nullable for the same reason. For example, ?Offset=20&amp;Limit=10 asks for at most ten
		/// links after skipping twenty.
		/// </summary>
		[DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
		public int? Limit { get; set; }

		#endregion
		#region filter

		/// <summary>
		/// A free-form string whose format this contract does not define.
		/// </summary>
		[DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
		public string Filter { get; set; }

		#endregion
	}
	
	/// <summary>
	/// Batch create: the literal batch segment separates this from the single-link POST on
	/// /linkeditems. It declares the same LinkedItemResponse return type as the single create.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/contacts/{Id}/linkeditems/batch", "POST"
		, Summary = "Creates a new link"
		, Notes = "The project with the specified ID must exist. The contact with the specified ID must exist. " +
		          "The authenticating user must have the Update privilege for the contacts to which the link will be added")]
	[EntityCodeSpecificRequest(EntityCode.Contact)]
	public class ContactLinkedItemPostArrayRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region contact

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the contact whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		#endregion

		/// <summary>
		/// Not marked required. Each element carries its own entity code, entity id and link type,
		/// while the project and contact for all of them come from the path.
		/// </summary>
		[DataMember(Name = "Items")]
		public LinkedItemPostBody[] Items { get; set; }
	}
	
	/// <summary>
	/// Single create, with the link fields placed directly on the request instead of wrapped in
	/// LinkedItemPostBody. Unlike the defect counterpart, it does not implement ISequentialDto.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/contacts/{Id}/linkeditems", "POST"
		, Summary = "Creates a new link"
		, Notes = "The project with the specified ID must exist. The contact with the specified ID must exist. " +
		          "The authenticating user must have the Update privilege for the contacts to which the link will be added")]
	[EntityCodeSpecificRequest(EntityCode.Contact)]
	public class ContactLinkedItemPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>
	{
		[DataMember(Name = "LinkedEntityCode")]
		[Description("The type of the item (Defect, Release and so on), to which the link belongs")]
		public string LinkedEntityCode { get; set; }
		
		/// <summary>
		/// An int, so the linked item is addressed by integer id, the same as in
		/// LinkedItemPostBody.
		/// </summary>
		[DataMember(Name = "LinkedEntityId")]
		[Description("The identifier of the entity (item), to which the link belongs")]
		public int LinkedEntityId { get; set; }

		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the contact belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region contact

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the contact whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		#endregion

		[DataMember(Name = "LinkType")]
		public string LinkType { get; set; }
	}
	
	/// <summary>
	/// Adds only the route and the Contact entity code. Every field and the response type come from
	/// LinkedItemsListingBaseGetRequest.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/contacts/{Id}/linkeditems/listing", "GET")]
	[EntityCodeSpecificRequest(EntityCode.Contact)]
	public class ContactLinkedItemListingGetRequest : LinkedItemsListingBaseGetRequest
	{
	}
	#endregion
}
