/*
 * Sends the linked-item selections made for releases in one project: type, folder, titles, link
 * kind and whether inactive items are shown. Only ProjectId is read from the path and the rest
 * come from the POST body. The response type matches the GET last-selected request on the same
 * path.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Release
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/releases/lastselectedlinkeditem", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.Release)]
    public class ReleaseLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the release belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// Title is the only array member; the others each hold one value-and-caption.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        /// <summary>
        /// A non-nullable bool, so it deserializes as false when the value is absent.
        /// </summary>
        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
