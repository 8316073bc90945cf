/*
 * Carries one row of the linked-entity list: the item's identity and project, its folder
 * placement, title, status and two flags. Each value is serialized under an explicit DataMember
 * name, so the wire names stay fixed even if a property is renamed.
 */
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.EntityLinkedToTest
{
    [DataContract]
    [Api]
    public class EntityLinkedToTestResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IRelatedTo<ZALNETIA.Common.Domain.TestStep>
    {
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Entity and Section are free-form strings, and this type enforces no set of allowed
        /// values for them.
        /// </summary>
        [DataMember(Name = "Entity")]
        public string Entity { get; set; }

        [DataMember(Name = "Section")]
        public string Section { get; set; }

        [DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [DataMember(Name = "Title")]
        public string Title { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        /// <summary>
        /// IsActive and HasAccess are not nullable, so they come out false when the producer leaves
        /// them unset.
        /// </summary>
        [DataMember(Name = "IsActive")]
        public bool IsActive { get; set; }

        [DataMember(Name = "HasAccess")]
        public bool HasAccess { get; set; }
    }
}
