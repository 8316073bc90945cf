/*
 * Response DTO that carries one Url string, serialized under the name Url.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class ReportRunResponse : IResponseDto
    {
        [DataMember(Name="Url")]
        public string Url { get; set; }
    }
}
