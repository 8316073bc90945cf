/*
 * Result of checking one project mapping. It holds the internal and external project names and
 * entity type names, plus HasErrors and an Errors array. The class links nothing between HasErrors
 * and Errors, so whoever builds it must set both.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    public class ProjectMappingCheckResult
    {
        [DataMember(Name = "InternalProjectName")]
        [Description("InternalProjectName")]
        public string InternalProjectName { get; set; }

        [DataMember(Name = "ExternalProjectName")]
        [Description("ExternalProjectName")]
        public string ExternalProjectName { get; set; }

        [DataMember(Name = "InternalEntityTypeName")]
        [Description("InternalEntityTypeName")]
        public string InternalEntityTypeName { get; set; }

        [DataMember(Name = "ExternalEntityTypeName")]
        [Description("ExternalEntityTypeName")]
        public string ExternalEntityTypeName { get; set; }

        /// <summary>
        /// Set on its own, not computed from Errors. A result can have HasErrors true with a null
        /// or empty array, or the reverse.
        /// </summary>
        [DataMember(Name = "HasErrors")]
        [Description("HasErrors")]
        public bool HasErrors { get; set; }

        [DataMember(Name = "Errors")]
        [Description("Errors")]
        public string[] Errors { get; set; }
    }
}
