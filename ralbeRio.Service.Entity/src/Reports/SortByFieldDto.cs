/*
 * Holds one sort entry: Value names the field, and Desc flags descending order. Desc reads false
 * when it is omitted.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Reports
{
    [DataContract]
    [Api]
    public class SortByFieldDto
    {
        [DataMember(Name="Value")]
        public string Value { get; set; }

        [DataMember(Name="Desc")]
        public bool Desc { get; set; }
    }
}
