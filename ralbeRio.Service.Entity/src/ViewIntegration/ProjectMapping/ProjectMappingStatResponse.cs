/*
 * Describes the state of one project mapping as returned by the statistics call. It gives the
 * internal and external projects and entity types that the mapping links, when it was last synced
 * and updated, whether it is active, and a statistics value.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ViewIntegration.ProjectMapping
{
    [DataContract]
    [Api]
    public class ProjectMappingStatResponse : IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the project mapping")]
        public Guid Id { get; set; }

        /// <summary>
        /// The internal project ID is an int while the external one is a string, so external IDs
        /// need not be numeric.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "InternalProjectName")]
        [Description("The internal project name")]
        public string InternalProjectName { get; set; }

        [DataMember(Name = "InternalEntityTypeName")]
        [Description("The internal entity type name")]
        public string InternalEntityTypeName { get; set; }

        [DataMember(Name = "ExternalEntityTypeId")]
        [Description("The external entity type id")]
        public string ExternalEntityTypeId { get; set; }

        [DataMember(Name = "ExternalEntityTypeName")]
        [Description("The external entity type name")]
        public string ExternalEntityTypeName { get; set; }

        /// <summary>
        /// LastSyncTime is nullable and carries an offset, so it can be null when no sync time is
        /// known. DateUpdated is a plain DateTime that cannot be null.
        /// </summary>
        [DataMember(Name = "LastSyncTime")]
        [Description("Last synchronized item synchronization time")]
        public DateTimeOffset? LastSyncTime { get; set; }

        [DataMember(Name = "DateUpdated")]
        [Description("Last mapping update time")]
        public DateTime DateUpdated { get; set; }

        [DataMember(Name = "IsActive")]
        [Description("Is this project synchronization mapping active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Statistics comes back as a single string rather than as typed fields, and this class
        /// does not define its format.
        /// </summary>
        [DataMember(Name = "Statistics")]
        [Description("Synchronization statistics")]
        public string Statistics { get; set; }
    }
}
