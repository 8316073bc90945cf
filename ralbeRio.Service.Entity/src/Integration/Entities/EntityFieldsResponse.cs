/*
 * Describes one field of an entity inside ResponseEntitiesFieldsCollection. It holds the field's
 * name and caption, its type as a string, whether it is required, and a list of value and caption
 * pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.Integration.Entities
{
    [DataContract]
    [Api]
    public class EntityFieldsResponse : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("The name of the field")]
        public string Name { get; set; }

        [DataMember(Name = "Caption")]
        [Description("The caption of the field")]
        public string Caption { get; set; }

        /// <summary>
        /// A string, not an enum, so the set of type names is fixed by whoever fills it.
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("The type of the field")]
        public string Type { get; set; }

        [DataMember(Name = "IsRequired")]
        [Description("Specifies whether the field is required")]
        public bool IsRequired { get; set; }

        /// <summary>
        /// Not marked IsRequired, so it may be absent from a payload and then read as null rather
        /// than empty.
        /// </summary>
        [DataMember(Name = "Values")]
        [Description("An array of values")]
        public List<EntityFieldValue> Values { get; set; }
    }   
}
