/*
 * Carries the linked-item choices last stored for the UI back to the client: type, folder, titles,
 * link-as value and the inactive-items toggle. Each is serialized under a name equal to its
 * property name.
 */
using System;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.LinkedItem
{
    [DataContract]
    [ApiAttribute(Description = @"LinkedItem service")]
    public class LastSelectedLinkedItemResponse : IResponseDto
    {
        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// An array, so several titles can come back at once, while the other choices are single
        /// value-caption pairs.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
