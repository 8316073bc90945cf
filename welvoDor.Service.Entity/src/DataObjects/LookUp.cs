/*
 * A data contract naming a lookup type, with a description and the values that travel as an
 * ArrayOfString.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;
using welvoDor.Service.Entity.Common.DTO.Types;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class LookUp : ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "Type")]
        public string Type { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Description")]
        public string Description { get; set; }

        /// <summary>
        /// Null unless it is set, so callers reading it have to allow for a missing list.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "Values")]
        public ArrayOfString Values { get; set; }

    }
}
