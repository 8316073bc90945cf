/*
 * A serializable pair of key and value strings. Grid uses a list of these as the choices it sends
 * in ListOfValues.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class KeyValueItem
    {
        [System.Runtime.Serialization.DataMember(Name = "Key")]
        public string Key { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Value")]
        public string Value { get; set; }

    }
}
