/*
 * Holds a Value/Caption pair for one report field. The field list response, returned report
 * definitions and save requests all use it.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class ReportFieldDto
    {
        [DataMember(Name="Value")]
        public string Value { get; set; }

        [DataMember(Name="Caption")]
        public string Caption { get; set; }
    }
}
