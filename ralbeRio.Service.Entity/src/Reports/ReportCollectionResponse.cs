/*
 * The public, saved and template report listings all return this response: collection metadata
 * plus a Results list of ReportResponseSingle entries.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class ReportCollectionResponse : IResponseDto
    {
        [DataMember(Name="Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// The list is null unless the handler assigns one.
        /// </summary>
        [DataMember(Name="Results")]
        [Description("A list of reports")]
        public List<ReportResponseSingle> Results { get; set; }
    }
}
