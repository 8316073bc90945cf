using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.LinkedItems
{
	/// <summary>
	/// One group of links by entity type. Its Children hold the individual items. ListManagerId is
	/// nullable, so it may be absent.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class LinkedItemResponse : IResponseDto
	{
		/// <summary>
		/// Gets or sets the title of the linked item
		/// </summary>
		[DataMember(Name = "Title")]
		[System.ComponentModel.Description("The title of the linked item")]
        public string Title { get; set; }

		/// <summary>
		/// Gets or sets the code of the entity to which the linked item belongs
		/// </summary>
		[DataMember(Name = "EntityCode")]
		[System.ComponentModel.Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string EntityCode { get; set; }

		/// <summary>
		/// Gets or sets the list manager entity's ID
		/// </summary>
		[DataMember(Name = "ListManagerId")]
		[System.ComponentModel.Description("The ID of list manager entity")]
        public int? ListManagerId { get; set; }

		/// <summary>
		/// Gets or sets the child linked items
		/// </summary>
		[DataMember(Name = "Children")]
		[System.ComponentModel.Description("An array of link's childs")]
        public List<LinkedItemChild> Children { get; set; }
    }
}
