/*
 * Maps one internal field name to one external field name, with a field type string and optional
 * lookup pairs for translating individual values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.Integration.SaveMapping
{
    [DataContract]
    [Api]
    public class FieldMappingItem
    {
        [DataMember(Name = "InternalField")]
        [Description("The name of internal field")]
        public string InternalField { get; set; }

        [DataMember(Name = "ExternalField")]
        [Description("The name of external field")]
        public string ExternalField { get; set; }

        /// <summary>
        /// FieldType is a plain string, not an enum, so this class enforces no set of allowed
        /// types.
        /// </summary>
        [DataMember(Name = "FieldType")]
        [Description("The type of field")]
        public string FieldType { get; set; }

        [DataMember(Name = "FieldLookups")]
        [Description("An array of field lookup")]
        public List<FieldLookup> FieldLookups { get; set; }
    }
}
