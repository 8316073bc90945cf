/*
 * Describes one link entry for batch creation: the entity code and integer id of the item being
 * linked, plus a link type. These are the same three fields that the single-link POST requests
 * carry at top level.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Common
{
	#region request
	
	public class LinkedItemPostBody : IRequestDto
	{
		[DataMember(Name = "LinkedEntityCode")]
		[Description("The type of the item (Defect, Release and so on), to which the link belongs")]
		public string LinkedEntityCode { get; set; }
		
		[DataMember(Name = "LinkedEntityId")]
		[Description("The identifier of the entity (item), to which the link belongs")]
		public int LinkedEntityId { get; set; }
		
		[DataMember(Name = "LinkType")]
		public string LinkType { get; set; }
	}
	#endregion
}
