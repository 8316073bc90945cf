/*
 * One project-pair group in the project mapping list response, holding both project ids and the
 * ProjectMappingEntity rows between them.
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
    public class InstancesByIdProjectMappingResponse : IResponseDto
    {
        /// <summary>
        /// This id is a string here, whereas ProjectMappingItem sends the same id as an int, so
        /// moving values between the two needs a conversion.
        /// </summary>
        [DataMember(Name = "InternalProjectId")]
        [Description("The unique identifier of the internal project")]
        public string InternalProjectId { get; set; }

        [DataMember(Name = "ExternalProjectId")]
        [Description("The unique identifier of the external project")]
        public string ExternalProjectId { get; set; }

        [DataMember(Name = "Entities")]
        [Description("An array of entities")]
        public List<ProjectMappingEntity> Entities { get; set; }
    }
}
