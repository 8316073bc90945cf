/*
 * Describes one sync detail record: the paired internal and external item identifiers, whether
 * each item exists, a sub-entity code and the last synchronization time.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ViewIntegration.Details
{
    [DataContract]
    [Api]
    public class ProjectMappingDetailsResponse : IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("The unique identifier of the sync detail record")]
        public Guid Id { get; set; }

        /// <summary>
        /// Both item identifiers are strings, so IDs of any format fit. The two Exists flags report
        /// each side separately, so either one can be false while the other is true.
        /// </summary>
        [DataMember(Name = "InternalId")]
        [Description("The identifier of the internal item")]
        public string InternalId { get; set; }

        [DataMember(Name = "InternalItemExists")]
        [Description("Does internal item really exist")]
        public bool InternalItemExists { get; set; }

        [DataMember(Name = "ExternalId")]
        [Description("The identifier of the external item")]
        public string ExternalId { get; set; }

        [DataMember(Name = "ExternalItemExists")]
        [Description("Does external item really exist")]
        public bool ExternalItemExists { get; set; }

        [DataMember(Name = "SubEntityCode")]
        [Description("SubEntityCode")]
        public string SubEntityCode { get; set; }

        /// <summary>
        /// LastSyncTime is text here, while ProjectMappingStatResponse uses DateTimeOffset?, so
        /// code that compares the two must parse this one.
        /// </summary>
        [DataMember(Name = "LastSyncTime")]
        [Description("Last synchronization time")]
        public string LastSyncTime { get; set; }
    }
}
