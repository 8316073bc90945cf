/*
 * Extends Data with a list of required property names and three extension members serialized as
 * x-interfaces, x-assembly and x-attributes. Header derives from it. ToData<Schema> copies only
 * Data's members, so these four stay null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Swagger2.Common.DTO
{
    [DataContract]
    public class Schema : Data
    {
        /// <summary>
        /// required
        /// </summary>
        [DataMember]
        public List<String> Required { get; set; }

        /// <summary>
        /// x-interfaces
        /// </summary>
        [DataMember(Name = "x-interfaces")]
        public List<String> Interfaces { get; set; }

        /// <summary>
        /// x-assembly
        /// </summary>
        [DataMember(Name = "x-assembly")]
        public string Assembly { get; set; }

        /// <summary>
        /// x-attributes
        /// </summary>
        [DataMember(Name = "x-attributes")]
        public List<AttributeDTO> Attributes { get; set; }
    }
}
