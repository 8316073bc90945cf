/*
 * Stores the last-selected linked item state for test hosts in a project. A POST to
 * /ui/projects/{ProjectId}/testhosts/lastselectedlinkeditem takes ProjectId from the path and the
 * other members from the body. Its reply type matches that of the GET request on the same route.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestHost
{
    /// <summary>
    /// DTO for saving test host's last selected linked item.
    /// </summary>
    [DataContract]
    [Api("LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testhosts/lastselectedlinkeditem", Verbs = "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestHost)]
    public class TestHostLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        /// <summary>
        /// Id of the project to which the test host belongs
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test host belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Marked required in the data contract, like every member below it.
        /// </summary>
        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        /// <summary>
        /// Uses the same value-caption type as Type and LinkAs.
        /// </summary>
        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// An array of titles, unlike the single value-caption used by Type, Folder and LinkAs.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        /// <summary>
        /// Sent in the body, whereas ShowInactive on the to-be-linked request is read from the
        /// query string.
        /// </summary>
        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
