/*
 * Result of the check-all call: an overall error flag plus a list of ProjectMappingCheckResult
 * entries that make up the report.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Integration.Entities;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    public class InstancesByIdCheckAllFieldMappingsResponse: IResponseDto
    {
        /// <summary>
        /// HasErrors and Report are separate members, and nothing in this type keeps the flag in
        /// step with the report contents.
        /// </summary>
        [DataMember(Name = "HasErrors")]
        [System.ComponentModel.Description("HasErrors")]
        public bool HasErrors { get; set; }

        [DataMember(Name = "Report")]
        [System.ComponentModel.Description("Report")]
        public List<ProjectMappingCheckResult> Report { get; set; }
    }
}
