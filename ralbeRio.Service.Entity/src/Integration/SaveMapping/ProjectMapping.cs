/*
 * Pairs an internal project, keyed by int, with an external project, keyed by string, and lists
 * the entity mappings within that pair; SaveMappingPatchRequest sends a list of these.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Api]
    public class ProjectMapping
    {
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "Entities")]
        [Description("An array of project entities")]
        public List<ProjectSaveMappingEntity> Entities { get; set; }
    }
}
