/*
 * Entity-level mapping row. It is reused by the project mapping list response and the PUT payload,
 * and InstancesByIdProjectMappingByIdResponse inherits it.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping
{
    [DataContract]
    [Api]
    public class ProjectMappingEntity
    {
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the mapping")]
        public Guid Id { get; set; }

        /// <summary>
        /// Entity ids are strings on both the internal and the external side.
        /// </summary>
        [DataMember(Name = "InternalEntityId")]
        [Description("The unique identifier of the internal entity")]
        public string InternalEntityId { get; set; }

        [DataMember(Name = "ExternalEntityId")]
        [Description("The unique identifier of the external entity")]
        public string ExternalEntityId { get; set; }

        /// <summary>
        /// Mapped and ResyncEnabled are independent flags, and nothing in this type ties one to the
        /// other.
        /// </summary>
        [DataMember(Name = "Mapped")]
        [Description("Specifies whether the project is mapped")]
        public bool Mapped { get; set; }

        [DataMember(Name = "ResyncEnabled")]
        [Description("Specifies whether the re-synchronization is enabled")]
        public bool ResyncEnabled { get; set; }
    }
}
