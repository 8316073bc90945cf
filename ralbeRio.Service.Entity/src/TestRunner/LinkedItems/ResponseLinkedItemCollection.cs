/*
 * Reply envelope for the linked items GET. It holds collection metadata plus a list of
 * LinkedItemResponse groups, each with an entity code, an optional list manager ID and its child
 * links.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.LinkedItems
{
	/// <summary>
	/// Both members are required data members, so Results must be present even when the item has no
	/// links.
	/// </summary>
	[ApiAttribute]
	[DataContract]
	public class ResponseLinkedItemCollection : IResponseDto
	{
		/// <summary>
		/// An object containing collection information
		/// </summary>
		[DataMember(Name = "Metadata", IsRequired = true)]
		public CollectionResponseMetadata Metadata { get; set; }

		/// <summary>
		/// The list of linked items
		/// </summary>
		[DataMember(Name = "Results", IsRequired = true)]
        [System.ComponentModel.Description("An array of linked items")]
        public List<LinkedItemResponse> Results { get; set; }
    }
}
