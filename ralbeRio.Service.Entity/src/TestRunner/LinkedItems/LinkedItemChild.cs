using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.LinkedItems
{
	/// <summary>
	/// One linked item under a link group in LinkedItemResponse.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class LinkedItemChild
    {
		/// <summary>
		/// Gets or sets the ID of the linked item
		/// </summary>
		[DataMember(Name = "Id")]
		[System.ComponentModel.Description("The ID of the linked item")]
        public int Id { get; set; }

		/// <summary>
		/// Gets or sets the title of the linked item
		/// </summary>
		[DataMember(Name = "Title")]
		[System.ComponentModel.Description("The title of the linked item")]
        public string Title { get; set; }

		/// <summary>
		/// Gets or sets whether the link is enabled or disabled
		/// </summary>
		[DataMember(Name = "IsActive")]
		[System.ComponentModel.Description("Specifies whether the link is enabled (active)")]
        public bool IsActive { get; set; }

		/// <summary>
		/// Gets or sets the link type of the linked item
		/// </summary>
		[DataMember(Name = "LinkType")]
		[System.ComponentModel.Description("The link type of the linked item")]
		public string LinkType { get; set; }

		/// <summary>
		/// Gets or sets the status of the linked item
		/// </summary>
		[DataMember(Name = "Status")]
		[System.ComponentModel.Description("The status of the linked item")]
        public string Status { get; set; }
    }
}
