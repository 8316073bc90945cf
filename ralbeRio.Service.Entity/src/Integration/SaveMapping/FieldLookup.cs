/*
 * Pairs an internal field value with its external counterpart; a FieldMappingItem holds a list of
 * these to translate lookup values between the two sides.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Api]
    public class FieldLookup
    {
        [DataMember(Name = "InternalValue")]
        [Description("The internal value of field lookup")]
        public string InternalValue { get; set; }

        [DataMember(Name = "ExternalValue")]
        [Description("The external value of field lookup")]
        public string ExternalValue { get; set; }
    }
}
