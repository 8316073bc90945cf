/*
 * Stores the last-selected linked-item settings for requirements in a project: the chosen type,
 * folder, titles, link kind and whether inactive items are shown. The route carries only
 * {ProjectId}; every other member has no placeholder and so is not bound from the path. The reply
 * is a LastSelectedLinkedItemResponse, the same type the matching GET returns.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.Requirement
{
    [DataContract, Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/functionalspecs/lastselectedlinkeditem", "POST")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequirementLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = DataMemberName.ProjectId, IsRequired = true), ApiMember(ParameterType = "path", Name = DataMemberName.ProjectId, Description = "The ID of the project to which the defect belongs", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Type, Folder and LinkAs all use LastSelectedLinkedItemValueCaption, so each holds a
        /// single selection.
        /// </summary>
        [DataMember(Name = DataMemberName.Type, IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }
        [DataMember(Name = DataMemberName.Folder, IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// Unlike the other selections, Title is an array, so several titles can be stored at once.
        /// </summary>
        [DataMember(Name = DataMemberName.Title, IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = DataMemberName.LinkAs, IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        /// <summary>
        /// Marked IsRequired, though as a bool it holds false whenever no value is set.
        /// </summary>
        [DataMember(Name = DataMemberName.ShowInactive, IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
