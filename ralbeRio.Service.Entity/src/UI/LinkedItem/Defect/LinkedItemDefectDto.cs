/*
 * Declares the request contracts for links on defects, routed under /ui/projects/{ProjectId}/bugs
 * and tagged with the Defect entity code. The read and create requests mirror the contact ones and
 * bind project and defect ids from the path. The create request also implements ISequentialDto
 * through a query flag. Two project-level requests have no defect id: one posts a set of
 * last-selected values, and one returns a combobox of entities that can be linked.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Defect
{
	#region request

	/// <summary>
	/// Project-scoped only, with no IEntityIdSpecificDto, so the values it carries are tied to a
	/// project and not to a particular defect.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/bugs/lastselectedlinkeditem", "POST")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion

		/// <summary>
		/// Type, Folder and LinkAs share the value/caption type, while Title is an array of its own
		/// element type. All five members are marked required.
		/// </summary>
		[DataMember(Name = "Type", IsRequired = true)]
		public LastSelectedLinkedItemValueCaption Type { get; set; }

		[DataMember(Name = "Folder", IsRequired = true)]
		public LastSelectedLinkedItemValueCaption Folder { get; set; }

		[DataMember(Name = "Title", IsRequired = true)]
		public LastSelectedLinkedItemTitle[] Title { get; set; }

		[DataMember(Name = "LinkAs", IsRequired = true)]
		public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

		/// <summary>
		/// A plain bool, so it always serialises as true or false.
		/// </summary>
		[DataMember(Name = "ShowInactive", IsRequired = true)]
		public bool ShowInactive { get; set; }
	}

	/// <summary>
	/// Same shape as the contact GET: path ids plus optional paging and filter, returning
	/// ResponseLinkedItemCollection.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/bugs/{Id}/linkeditems", "GET"
		, Summary = "Returns the list of links of the specified defect"
		, Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. " +
		          "The authenticating user must have the Read privilege for the Defects that contains the link.")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectLinkedItemGetRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<ResponseLinkedItemCollection>
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region defect

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the defect whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		
		#endregion
		#region pagination

		/// <summary>
		/// Nullable, so an omitted query parameter stays null instead of becoming 0.
		/// </summary>
		[DataMember(Name = "Offset")]
		[ApiMember(Name = "Offset", Description = "The number of links to skip before counting the links to return", ParameterType = "query")]
		public int? Offset { get; set; }
		
		[DataMember(Name = "Limit")]
		[ApiMember(Name = "Limit", Description = "The maximum number of links to return", ParameterType = "query")]
		public int? Limit { get; set; }

		#endregion
		#region filter

		[DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", Description = "Filters description", ParameterType = "query")]
		public string Filter { get; set; }

		#endregion
	}
	
	/// <summary>
	/// Besides the link fields and path ids, it implements ISequentialDto, whose flag arrives as
	/// the IsSequentialRequest query parameter.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/bugs/{Id}/linkeditems", "POST"
		, Summary = "Creates a new link"
		, Notes = "The project with the specified ID must exist. The defect with the specified ID must exist. " +
		          "The authenticating user must have the Update privilege for the defects to which the link will be added")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectLinkedItemPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<LinkedItemResponse>, ISequentialDto
	{
		[DataMember(Name = "LinkedEntityCode")]
		[Description("The type of the item (Defect, Release and so on), to which the link belongs")]
		public string LinkedEntityCode { get; set; }
		
		[DataMember(Name = "LinkedEntityId")]
		[Description("The identifier of the entity (item), to which the link belongs")]
		public int LinkedEntityId { get; set; }
		
		/// <summary>
		/// An optional link type string, sent alongside the entity code and id and carrying no
		/// required flag.
		/// </summary>
		[DataMember(Name = "LinkType")]
		public string LinkType { get; set; }

		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The ID of the project to which the defect belongs", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }

		#endregion
		#region defect

		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the defect whose links you want to get", ParameterType = "path", IsRequired = true)]
		public int Id { get; set; }
		
		#endregion
		#region sequential

		/// <summary>
		/// A plain bool, so when the query parameter is absent it keeps the default value false.
		/// </summary>
		[DataMember(Name = "IsSequentialRequest")]
		[ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
		public bool IsSequentialRequest { get; set; }

		#endregion
	}

	/// <summary>
	/// The literal tobelinked segment sits where a defect id would otherwise go, so this list is
	/// per project and returns a ComboboxResponse rather than links.
	/// </summary>
	[DataContract]
	[Api(Description = "LinkedItem service")]
	[Route("/ui/projects/{ProjectId}/bugs/tobelinked/combobox", "GET", Summary = "Returns the list of available entities to be linked to defect", Notes = "The project with the specified ID must exist.")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	public class DefectToBeLinkedGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ComboboxResponse>
	{
		#region project

		[DataMember(Name = "ProjectId", IsRequired = true)]
		[ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
		public int ProjectId { get; set; }
		#endregion

		/// <summary>
		/// Optional free-form query text whose format is not set here.
		/// </summary>
		[DataMember(Name = "Filter")]
		[ApiMember(Name = "Filter", Description = "Filter description", ParameterType = "query")]
		public string Filter { get; set; }

		/// <summary>
		/// Non-nullable, unlike Offset and Limit on the GET requests, so an absent query parameter
		/// reads as false.
		/// </summary>
		[DataMember(Name = "ShowInactive")]
		[ApiMember(Name = "ShowInactive", Description = "Show inactive", ParameterType = "query")]
		public bool ShowInactive { get; set; }
	}
	#endregion
}
