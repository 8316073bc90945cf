/*
 * Response body for the report field list: it pairs the shared collection metadata with the
 * Value/Caption entries that the fields request returns.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports.FieldValues
{
    [DataContract]
    [Api]
    public class ReportFieldCollectionResponse : IResponseDto
    {
        [DataMember(Name="Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Each entry is a ReportFieldDto. The list stays null unless the handler assigns one.
        /// </summary>
        [DataMember(Name="Results")]
        [Description("A list of field values")]
        public List<ReportFieldDto> Results { get; set; }
    }
}
