/*
 * Holds a Value/Caption pair for one linked item on a report. ReportResponseSingle returns these,
 * while ReportSaveRequest sends the same selections as plain strings.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class ReportLinkedItemDto
    {
        [DataMember(Name="Value")]
        public string Value { get; set; }

        [DataMember(Name="Caption")]
        public string Caption { get; set; }
    }
}
