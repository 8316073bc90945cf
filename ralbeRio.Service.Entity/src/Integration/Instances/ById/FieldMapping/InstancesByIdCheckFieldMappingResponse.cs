/*
 * Result shared by the existing-mapping and updated-mapping checks: a HasErrors flag and an array
 * of error message strings.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    public class InstancesByIdCheckFieldMappingResponse: IResponseDto
    {
        [DataMember(Name = "HasErrors")]
        [System.ComponentModel.Description("HasErrors")]
        public bool HasErrors { get; set; }

        /// <summary>
        /// Plain message strings with no per-field structure; when the member is omitted it stays
        /// null.
        /// </summary>
        [DataMember(Name = "Errors")]
        [System.ComponentModel.Description("Errors")]
        public string[] Errors { get; set; }
    }
}
