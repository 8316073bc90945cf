/*
 * Pairs a string Value with a string Caption, and is sent as a response DTO under explicit member
 * names.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Common
{
    [DataContract]
    [Api]
    public class ValueCaption : IResponseDto
    {
        [DataMember(Name = "Value")]
        public string Value { get; set; }

        [DataMember(Name = "Caption")]
        public string Caption { get; set; }
    }
}
