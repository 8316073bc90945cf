/*
 * POST on /ui/syncprojects that returns no body through IReturnVoid. It carries a source project
 * id, the destination ids, an array of UserRequest items, and one ProjectSynchronizeEntityPostItem
 * per entity. Each item names an entity code, three configuration kinds as booleans, and an int
 * array for custom fields.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    [Route("/ui/syncprojects", "POST")]
    [Api("... related to sync projects")]
    [EntityCodeSpecificRequest(EntityCode.Project)]
    public class ProjectSynchronizePostRequest : IRequestDto, ISecurityAdminDto, IReturnVoid
    {
        /// <summary>
        /// Unlike in the entities GET request, none of these members is marked IsRequired, so an
        /// omitted SourceProjectId deserializes to 0 and omitted arrays to null.
        /// </summary>
        [DataMember(Name = "SourceProjectId")]
        public int SourceProjectId { get; set; }
        [DataMember(Name = "DestinationProjectsIds")]
        public int[] DestinationProjectsIds { get; set; }
        [DataMember(Name = "Users")]
        public UserRequest[] Users { get; set; }
        [DataMember(Name = "Entities")]
        public ProjectSynchronizeEntityPostItem[] Entities { get; set; }
    }
    [DataContract]
    public class ProjectSynchronizeEntityPostItem : IRequestDto
    {
        [DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }
        [DataMember(Name = "Workflows")]
        public bool Workflows { get; set; }
        [DataMember(Name = "Folders")]
        public bool Folders { get; set; }
        [DataMember(Name = "ChoiceLists")]
        public bool ChoiceLists { get; set; }
        /// <summary>
        /// The same key, CustomFields, is an int array here but a bool in
        /// ProjectSynchronizeEntityResponse, so the JSON shape under that key differs between the
        /// GET response and this POST body.
        /// </summary>
        [DataMember(Name = "CustomFields")]
        public int[] CustomFields { get; set; }
    }
}
