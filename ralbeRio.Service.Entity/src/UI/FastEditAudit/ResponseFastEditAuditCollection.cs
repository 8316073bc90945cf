using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.FastEditAudit
{
    /// <summary>
    /// Container wrapper for the collection of Fast Edit Audit records
    /// </summary>
    [DataContract]
    [Api]
    public class ResponseFastEditAuditCollection : IResponseDto
    {
        /// <summary>
        /// The container for headers
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// The collection of Fast Edit Audit results
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of changes")]
        public List<FastEditAuditResponse> Results { get; set; }
    }
}
