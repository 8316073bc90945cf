/*
 * Maps one internal entity to one external entity inside a ProjectMapping, with a flag for initial
 * synchronization and the FieldMapping that governs its fields.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Api]
    public class ProjectSaveMappingEntity
    {
        [DataMember(Name = "InternalEntityId")]
        [Description("The unique identifier of the internal entity")]
        public string InternalEntityId { get; set; }

        /// <summary>
        /// Both ids are strings here, while ResynchronizationPostRequest reads the external entity
        /// id as an int.
        /// </summary>
        [DataMember(Name = "ExternalEntityId")]
        [Description("The unique identifier of the external entity")]
        public string ExternalEntityId { get; set; }

        [DataMember(Name = "InitialSynchronization")]
        [Description("Specifies whether the synchronization is initial")]
        public bool InitialSynchronization { get; set; }

        [DataMember(Name = "FieldMapping")]
        public FieldMapping FieldMapping { get; set; }
    }
}
