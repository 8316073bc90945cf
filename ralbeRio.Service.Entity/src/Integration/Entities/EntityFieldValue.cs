/*
 * Value and caption pair listed in EntityFieldsResponse.Values. Unlike most DTOs here, it
 * implements no request or response interface and only travels nested inside another response.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    public class EntityFieldValue
    {
        [DataMember(Name = "Value")]
        [Description("The value of the field")]
        public string Value { get; set; }

        [DataMember(Name = "Caption")]
        [Description("The caption of the value")]
        public string Caption { get; set; }
    }
}
