/*
 * Describes one link between an item and another entity in UI responses: the link's own ID, the
 * linked entity's code and ID, its title, status and link type, and two permission flags.
 * ResponseLinkedItemCollection lists these, and the single and batch link post requests declare it
 * as their result.
 */
using ServiceStack;
using ServiceStack.ServiceHost;

using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.LinkedItem
{
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    public class LinkedItemResponse : IResponseDto
    {
        [DataMember(Name = "LinkId", IsRequired = true)]
        [Description("The link’s identifier")]
        public int LinkId { get; set; }

        [DataMember(Name = "LinkedEntityCode", IsRequired = true)]
        [Description("The type of the item (Defect, Release and so on), to which the link belongs")]
        public string LinkedEntityCode { get; set; }

        /// <summary>
        /// Pairs with LinkedEntityCode: the code names the kind of entity and this value identifies
        /// which one of that kind.
        /// </summary>
        [DataMember(Name = "LinkedFKId", IsRequired = true)]
        [Description("The identifier of the entity (item), to which the link belongs")]
        public int LinkedFKId { get; set; }

        [DataMember(Name = "Title", IsRequired = true)]
        [Description("The title of the linked item")]
        public string Title { get; set; }

        [DataMember(Name = "Status", IsRequired = true)]
        [Description("The status of the linked item")]
        public string Status { get; set; }

        [DataMember(Name = "LinkType", IsRequired = true)]
        [Description("")]
        public string LinkType { get; set; }

        /// <summary>
        /// AllowEdit and AllowDelete are the only members not marked required; as plain bools they
        /// read false when absent.
        /// </summary>
        [DataMember(Name = "AllowEdit")]
        [Description("")]
        public bool AllowEdit { get; set; }

        [DataMember(Name = "AllowDelete")]
        [Description("")]
        public bool AllowDelete { get; set; }
    }
}
