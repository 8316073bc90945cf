/*
 * Describes a POST to a list manager's lastselectedlinkeditem route, tagged with EntityCode.List
 * and answered with a LastSelectedLinkedItemResponse. It carries the chosen type, folder, titles,
 * link type and inactive flag, and takes no list Id, only the project and list manager.
 */
using System;
using System.Runtime.Serialization;

using ZALNETIA.Common.Constants;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem.Common;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.List
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route(
        "/ui/projects/{ProjectId}/lists/{ListManagerId}/lastselectedlinkeditem", "POST")]
    [EntityCodeSpecificRequest(EntityCode.List)]

    public class ListLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto,
        IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the list belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "The ID of the list manager entity", ParameterType = "path",
            IsRequired = true)]
        public int ListManagerId { get; set; }
        /// <summary>
        /// Type, Folder and LinkAs each hold one value and caption pair, while Title below is an
        /// array of entries.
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
        /// Plain bool rather than bool?, so the request always carries a definite true or false.
        /// </summary>
        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
