/*
 * A release node in the linking response whose Items list holds children of the same type, so
 * releases can nest to any depth.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Release
{
    [DataContract]
    [Api]
    public class ReleasesForLinkingResponse : ElementsForLinkingResponse, IResponseDto
    {
        [DataMember(Name = "Items")]
        public List<ReleasesForLinkingResponse> Items { get; set; }

        /// <summary>
        /// ParentId and SeqNum have no DataMember, so under data-contract rules they are not
        /// serialized.
        /// </summary>
        public int? ParentId { get; set; }

        public int SeqNum { get; set; }
    }
}
