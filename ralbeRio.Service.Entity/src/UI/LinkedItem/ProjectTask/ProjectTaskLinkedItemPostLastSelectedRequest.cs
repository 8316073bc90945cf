/*
 * Sends, per project, the linked-item selections made for project tasks: type, folder, titles,
 * link kind and the inactive-items toggle. It shares its route path with the GET last-selected
 * request and, like it, returns LastSelectedLinkedItemResponse. Only ProjectId comes from the
 * path; the other members come from the POST body.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.LinkedItem.ProjectTask
{
    [DataContract]
    [Api(Description = "LinkedItem service")]
    [Route("/ui/projects/{ProjectId}/projecttasks/lastselectedlinkeditem", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.ProjectTask)]
    public class ProjectTaskLinkedItemPostLastSelectedRequest : IRequestDto, IProjectSpecificDto, IReturn<LastSelectedLinkedItemResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the project task belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "Type", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Type { get; set; }

        [DataMember(Name = "Folder", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption Folder { get; set; }

        /// <summary>
        /// An array, unlike the single-valued Type, Folder and LinkAs members, so more than one
        /// title can be sent.
        /// </summary>
        [DataMember(Name = "Title", IsRequired = true)]
        public LastSelectedLinkedItemTitle[] Title { get; set; }

        [DataMember(Name = "LinkAs", IsRequired = true)]
        public LastSelectedLinkedItemValueCaption LinkAs { get; set; }

        [DataMember(Name = "ShowInactive", IsRequired = true)]
        public bool ShowInactive { get; set; }
    }
}
