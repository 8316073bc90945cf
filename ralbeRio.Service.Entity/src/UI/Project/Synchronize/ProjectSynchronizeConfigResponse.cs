/*
 * Response listing the field descriptions for sync configuration; the single Fields list may be
 * null or empty, and each entry can nest child fields through its own Controls array.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.UI.Project.Synchronize
{
    [DataContract]
    [Api("... related to sync projects")]
    public class ProjectSynchronizeConfigResponse : IResponseDto
    {
        [DataMember(Name = "Fields")]
        [Description("An array of fields")]
        public List<ProjectSynchronizeFieldResponse> Fields { get; set; }
    }
}
