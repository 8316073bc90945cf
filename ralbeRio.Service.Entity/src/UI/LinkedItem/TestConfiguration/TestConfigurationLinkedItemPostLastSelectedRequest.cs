/*
 * Stores the last-selected linked-item settings for test configurations in a project and replies
 * with a LastSelectedLinkedItemResponse. Only ProjectId is bound from the route; the selections
 * have no route placeholders, so they are not bound from the path. The members match the
 * requirement variant, differing in route and entity code.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.TestConfiguration
{
    /// <summary>
    /// No {Id} in the route, so the settings apply at project level, not to one test configuration.
    /// </summary>
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/testconfigurations/lastselectedlinkeditem", "POST")]
    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
    public class TestConfigurationLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The ID of the project to which the test configuration belongs", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Type, Folder and LinkAs each hold one LastSelectedLinkedItemValueCaption selection.
        /// </summary>
        [DataMember(Name = DataMemberName.Type, IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }
        [DataMember(Name = DataMemberName.Folder, IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// An array, so it can hold several selected titles where the other selections hold one.
        /// </summary>
        [DataMember(Name = DataMemberName.Title, IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = DataMemberName.LinkAs, IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        /// <summary>
        /// Required by contract, but as a bool it is false when unset.
        /// </summary>
        [DataMember(Name = DataMemberName.ShowInactive, IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
