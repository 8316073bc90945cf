/*
 * Holds the reply returned when an exploratory test's attachments are listed, pairing collection
 * metadata with a list of AttachmentResponse entries.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.ExploratoryTesting.Attachments
{
    /// <summary>
    /// Work unit attachment collection response
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseAttachmentCollection : IResponseDto
    {
        /// <summary>
        /// Metadata and Results are both flagged IsRequired, so under data contract rules a payload
        /// missing either member does not match this contract.
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }
        /// <summary>
        /// An array of attachments
        /// </summary>
        [DataMember(Name="Results", IsRequired = true)]
        [Description("An array of attachments")]
        public System.Collections.Generic.List<AttachmentResponse> Results { get; set; }
    }
}
