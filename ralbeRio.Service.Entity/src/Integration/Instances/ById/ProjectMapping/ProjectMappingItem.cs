/*
 * Element of the project mapping PUT payload: an internal and external project pair with the
 * entity mappings sent for it.
 */
#region

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

#endregion

namespace ralbeRio.Service.Entity.Integration.Instances.ById.ProjectMapping
{
    [DataContract]
    [Api]
    public class ProjectMappingItem 
    {
        /// <summary>
        /// This id is an int in the request, while InstancesByIdProjectMappingResponse returns it
        /// as a string.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public int InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "Entities")]
        [Description("An array of project mapping entities")]
        public List<ProjectMappingEntity> Entities { get; set; }
    }
}
