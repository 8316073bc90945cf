/*
 * One connect in the connects list. It pairs an internal project and entity code with an external
 * project and issue type.
 */
using System;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.Connects
{
    /// <summary>
    /// This type has no DataContract or DataMember attributes, so each public property is
    /// serialized under its own name.
    /// </summary>
    public class InstancesByIdConnectsGetAllResponseItem : IResponseDto
    {
        public Guid ConnectId { get; set; }

        public bool IsActive { get; set; }

        /// <summary>
        /// This is an int, while the external side's project is a plain string.
        /// </summary>
        public int InternalProjectId { get; set; }

        public string InternalProjectName { get; set; }

        public string InternalEntityCode { get; set; }

        public string ExternalProject { get; set; }

        public string ExternalIssueType { get; set; }

        public string ExternalIssueTypeName { get; set; }
    }

}
